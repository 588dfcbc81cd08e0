using UnityEngine;

public class struct_Unparenter : MonoBehaviour
{
    public GameObject[] childs;

    // Start is called before the first frame update
    void Start()
    {
        foreach (GameObject child in childs)
        {
            // Each piece becomes its own root, so deleting one no longer removes the rest.
            child.transform.parent = null;
        }
    }
}
