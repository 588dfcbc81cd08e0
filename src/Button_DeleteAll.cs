/*
 * Clears the scene on demand: DeleteAll destroys each object within RadiusOfSphere of
 * pointOfDeletion whose collider carries a Rigidbody, then every object tagged dude anywhere in
 * the scene.
 */
using UnityEngine;

public class Button_DeleteAll : MonoBehaviour
{
    public GameObject pointOfDeletion;
    public float RadiusOfSphere = 50.0f;
    void Start()
    {
        
    }

    public void DeleteAll()
    {
                Collider[] hit_colliders = Physics.OverlapSphere(pointOfDeletion.transform.position, RadiusOfSphere);
                foreach(Collider col in hit_colliders)
                {
                    // GetComponent looks only on the collider's own object, so a collider whose
                    // Rigidbody sits on a parent is left alone.
                    Rigidbody rb = col.GetComponent<Rigidbody>();
                    if (rb != null)
                    {
                        Destroy(col.gameObject);
                    }
                }

                var dudes = GameObject.FindGameObjectsWithTag("dude");
                foreach(var dude in dudes)
                {
                    Destroy(dude);
                }
    }
}
