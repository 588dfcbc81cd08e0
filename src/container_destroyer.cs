using UnityEngine;

/// <summary>
/// Removes its own GameObject a fixed time after it spawns.
/// </summary>
public class container_destroyer : MonoBehaviour
{

    public float timeBeforeDestroy = 3f;


    // Start is called before the first frame update
    void Start()
    {
        // Scheduled once in Start, so changing timeBeforeDestroy later has no effect.
        Destroy(gameObject, timeBeforeDestroy);
    }
}
