/*
 * Holds one text string per scene button, from the menu and settings buttons to each spawn and
 * tool button.
 */
using UnityEngine;

struct TxtLocalization_scene02
{
    public string button_Menu;
    public string button_Settings;


    public string button_smallCrate;
    public string button_bigCrate;
    public string button_ragdoll;
    public string button_cart;
    public string button_smallRamp;
    public string button_bigRamp;
    public string button_bomb;
    public string button_push;
    public string button_landmine;
    public string button_delete;
}
