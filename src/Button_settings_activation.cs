/*
 * Pauses the game by setting Time.timeScale to 0 and shows the settings window.
 */
using UnityEngine;

public class Button_settings_activation : MonoBehaviour
{
    public GameObject settings_window;

    public void Button_activate_settings_window()
    {
        Time.timeScale = 0f;
        settings_window.SetActive(true);
    }
}
