using UnityEngine;
using UnityEngine.SceneManagement;

public class loadMainMenuFromIntro : MonoBehaviour
{
    public float timerVal = 10f;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Loads the menu once the intro time runs out. Scene 1 is the menu.
        timerVal -= Time.deltaTime;
        if (timerVal < 0f)
        {
            SceneManager.LoadScene(1);
        }
    }
}
