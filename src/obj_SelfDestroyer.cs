using UnityEngine;

public class obj_SelfDestroyer : MonoBehaviour
{
    /// <summary>
    /// Seconds left to live; zero or less destroys the object on its first Update.
    /// </summary>
    public float Timer = 5f;

    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;

        if(Timer <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
