/*
 * Spawns once, either from Start or when timeBeforeSpawn reaches zero in Update, then destroys the
 * spawner. The tag search runs over the copy's whole hierarchy before any force is applied.
 */
using UnityEngine;

/// <summary>
/// Like objectThrower_dude, but it finds the Rigidbody to push by its tag among the spawned copy's
/// parts.
/// </summary>
public class objectThrower_dude_v2 : MonoBehaviour
{
    public GameObject objectToThrow;
    public Transform pointToThrow;
    private Rigidbody rb_for_velocity_impulse;
    public bool applyForce;
    public bool applyRotation;
    public bool spawnAfterSeconds;
    Quaternion spawnerRot;

    bool NOTspawned = true;

    public bool useSpawnerRotation = true;
    public float timeBeforeSpawn = 3.0f;
    public float throwForce = 2.0f;
    public float torqueForce = 2.0f;


    
    void Start()
    {
        spawnerRot = this.gameObject.transform.rotation;

        if (spawnAfterSeconds == false)
        {
            ThrowDude();
        }

        
    }

    void Update()
    {
        if (spawnAfterSeconds && NOTspawned)
        {
            timeBeforeSpawn -= Time.deltaTime;
            if (timeBeforeSpawn <= 0)
            {   
                ThrowDude();
            }
        }
    }

    void ThrowDude()
    {
        
        

        NOTspawned = false;
        GameObject obj1 = null;

        if (useSpawnerRotation == true)
        {
            obj1 = Instantiate(objectToThrow, gameObject.transform.position, spawnerRot);
        }
        else
        {
            obj1 = Instantiate(objectToThrow, gameObject.transform.position, Quaternion.identity);
        }

        // GetComponentsInChildren includes the root and, by default, only active objects.
        Rigidbody[] rigids =  obj1.GetComponentsInChildren<Rigidbody>();
        foreach(Rigidbody rigg in rigids)
        {
            // If several parts carry the tag, the last one found wins; with none, the field keeps
            // its previous value, which is null on the first throw.
            if (rigg.tag == "intro_dude_partToThrow")
            {
                rb_for_velocity_impulse = rigg;
                Debug.Log("Нашелся ригидбоди для кидания");
            }
        }

        if (applyForce)
        {
            Debug.Log("ForceApplied");
            Vector3 dir = pointToThrow.position - gameObject.transform.position;
            // The direction is not normalized, so a farther target gives a stronger push, e.g. 5
            // units × throwForce 2 = 10.
            rb_for_velocity_impulse.AddForce(dir * throwForce, ForceMode.Impulse);
        }

        if (applyRotation)
        {
            // Torque is about world up, so the spin is a yaw whatever the copy's rotation.
            rb_for_velocity_impulse.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse);
        }


        Destroy(gameObject);
    } 
}
