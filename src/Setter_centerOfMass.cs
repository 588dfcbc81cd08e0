/*
 * On start, when setNewCenterOfMass is true, sets this object's Rigidbody center of mass to the
 * marker object's local position.
 */
using UnityEngine;

public class Setter_centerOfMass : MonoBehaviour
{
    Rigidbody rb;
    public GameObject gObj_point_centerOfMass;
    Vector3 centerOfMass;
    public bool setNewCenterOfMass = true;

    // Start is called before the first frame update
    void Start()
    {
        if (setNewCenterOfMass == true)
        {
            rb = gameObject.GetComponent<Rigidbody>();
            // Rigidbody.centerOfMass is in the body's local space, so localPosition lines up with
            // it when the marker is a direct child.
            centerOfMass = gObj_point_centerOfMass.transform.localPosition;
            rb.centerOfMass = centerOfMass;
        }
    }

    
}
