/*
 * UI button handlers. One closes the settings panel and sets time back to normal speed. The other
 * calls globalAdsStatus.Set_AdApp_UNInitialized when isAdWasShown is false, then loads scene index
 * 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_closeTab : MonoBehaviour
{
    public GameObject SettingsTab;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void CloseTab()
    {
        SettingsTab.SetActive(false);
        Time.timeScale = 1f;
    }

    public void BackToMainMenu()
    {
        if (globalAdsStatus.isAdWasShown == false)
        {
            globalAdsStatus.Set_AdApp_UNInitialized();
        }
        // Time.timeScale is global and carries over into the next scene, so it is reset before
        // loading to keep a paused game from staying frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }
}
