using UnityEngine;
using UnityEngine.SceneManagement;

public class backToMainMenu : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Cancel loads scene 1 and Restart loads scene 0, by build index.
        if (Input.GetButtonDown("Cancel"))
        {
            Time.timeScale = 1f;
            SceneManager.LoadScene(1);

        }

        if (Input.GetButtonDown("Restart"))
        {
            Time.timeScale = 1f;
            SceneManager.LoadScene(0);
        }

    }
}
