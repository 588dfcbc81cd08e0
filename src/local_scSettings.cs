using UnityEngine;

/// <summary>
/// Holds only vkladkaNum; Start and Update are empty.
/// </summary>
public class local_scSettings : MonoBehaviour
{
    public int vkladkaNum;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
