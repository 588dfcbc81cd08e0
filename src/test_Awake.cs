using UnityEngine;

/// <summary>
/// Logs once, when the object first becomes active.
/// </summary>
public class test_Awake : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Сработал Awake test");
    }
}
