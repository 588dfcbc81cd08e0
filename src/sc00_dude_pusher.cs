/*
 * Activates dudeToPush, spawns one objectToThrow at this position with the spawner's rotation or
 * none, optionally gives the copy an impulse toward pointToThrow and a spin about world up, and
 * destroys the spawner. This happens in Start or after timeBeforeSpawn seconds counted down in
 * Update.
 */
using UnityEngine;

public class sc00_dude_pusher : MonoBehaviour
{
    public GameObject dudeToPush;
    public GameObject objectToThrow;
    public Transform pointToThrow;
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
            ThrowObjectToScene();
        }

    }

    void Update()
    {
        if (spawnAfterSeconds && NOTspawned)
        {
            timeBeforeSpawn -= Time.deltaTime;
            if (timeBeforeSpawn <= 0)
            {   
                ThrowObjectToScene();
            }
            
            Debug.Log("SpawnInUpdate");
            
            Debug.Log("NOTspawn is:" + NOTspawned);
        }
    }

    void ThrowObjectToScene()
    {
        
        // dudeToPush becomes active in the same frame as the spawn.
        dudeToPush.SetActive(true);
        GameObject obj1 = null;

        if (useSpawnerRotation == true)
        {
            obj1 = Instantiate(objectToThrow, gameObject.transform.position, spawnerRot);
        }
        else
        {
            obj1 = Instantiate(objectToThrow, gameObject.transform.position, Quaternion.identity);
        }
        
        // The copy's root needs a Rigidbody whenever force or rotation is on.
        Rigidbody obj1rb = obj1.GetComponent<Rigidbody>();

        if (applyForce)
        {
            Debug.Log("ForceApplied");
            // The direction is not normalized, e.g. a target 4 units away with throwForce 2 gives
            // an impulse of 8.
            Vector3 dir = pointToThrow.position - gameObject.transform.position;
            obj1rb.AddForce(dir * throwForce, ForceMode.Impulse);
        }

        if (applyRotation)
        {
            obj1rb.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse);
        }

        // Destroy takes effect at the end of the frame; the flag marks the throw as done until
        // then.
        NOTspawned = false;
        Destroy(gameObject);
    } 
}
