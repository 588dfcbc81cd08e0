/*
 * Loads a scene by its build index, replacing the scenes loaded now.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour
{

    public void LoadScene(int sc_number)
    {
        SceneManager.LoadScene(sc_number);
    }
}
