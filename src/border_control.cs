/*
 * Destroys the object of any collider that enters this object's trigger, logging each one.
 */
using UnityEngine;

public class border_control : MonoBehaviour
{
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Detected intruder!");
        Destroy(other.gameObject);
    }
}
