/*
 * Every physics step resets the object's rotation to one fixed rotation built in Start.
 */
using UnityEngine;

public class util_alwaysLookSameDir : MonoBehaviour
{
    Quaternion dir;

    void Start()
    {
       dir.SetLookRotation(Vector3.up, Vector3.up);
    }

    void FixedUpdate()
    {
        this.gameObject.transform.rotation = dir;
    }
}
