using UnityEngine;

/// <summary>
/// Detaches this object from its parent at start, so it no longer follows the parent's moves or
/// destruction.
/// </summary>
public class gObj_unparenter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.transform.parent = null;
    }

    
}
