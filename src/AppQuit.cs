/*
 * Quits the running application when QuitApp is called; in the Unity editor Application.Quit has
 * no effect.
 */
using UnityEngine;

public class AppQuit : MonoBehaviour
{
    public void QuitApp()
    {
        Application.Quit();
    }   
}
