/*
 * After timeBeforeSpawn seconds, turns off isKinematic on this object's Rigidbody so physics moves
 * it, then removes this component, so the switch happens once.
 */
using UnityEngine;

public class sc00_activateGrav : MonoBehaviour
{
    Rigidbody rb;
    public float timeBeforeSpawn = 3.0f;
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();

        if (rb == null)
        {
            Debug.LogError("На объекте нет ригидбоди!!!");
        }
    }

    void Update()
    {
        timeBeforeSpawn -= Time.deltaTime;
            if (timeBeforeSpawn <= 0)
            {   
                rb.isKinematic = false;
                Destroy(this);    
            }    
    }
}
