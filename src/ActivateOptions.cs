/*
 * Shows the settings menu object assigned in the Inspector when OpenSettings is called.
 */
using UnityEngine;

public class ActivateOptions : MonoBehaviour
{
    public GameObject settingsMenu;

    public void OpenSettings()
    {
        settingsMenu.SetActive(true);
    }
}
