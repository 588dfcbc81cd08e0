using UnityEngine;

/// <summary>
/// Removes the effect object a fixed time after it spawns.
/// </summary>
public class effectExplosion : MonoBehaviour
{
    public float TimeBeforeDestroy = 3.9f;

    // Start is called before the first frame update
    void Start()
    {
        // The delay is read once in Start.
        Destroy(gameObject, TimeBeforeDestroy);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
