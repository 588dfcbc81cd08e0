using UnityEngine;

public class struct_Unparenter : MonoBehaviour
{
    public GameObject[] childs;

    // Start is called before the first frame update
    void Start()
    {
        foreach (GameObject obgv in childs)
        {
            // Each piece becomes its own root, so deleting one no longer removes the rest.
            obgv.transform.parent = null;
        }
    }
}
