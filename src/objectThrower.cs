/*
 * Spawns one copy of objectToThrow at this object's position, either in Start or after
 * timeBeforeSpawn seconds, optionally gives it an impulse toward pointToThrow and a spin about
 * world up, then destroys the spawner. NOTspawned stops Update from counting after the throw.
 */
using UnityEngine;

public class objectThrower : MonoBehaviour
{
    public GameObject objectToThrow;
    public Transform pointToThrow;
    public bool applyForce;
    public bool applyRotation;
    public bool spawnAfterSeconds;
    /// <summary>
    /// Captured in Start, so later rotation of the spawner does not affect the copy.
    /// </summary>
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
        GameObject obj1 = null;

        if (useSpawnerRotation == true)
        {
            obj1 = Instantiate(objectToThrow, gameObject.transform.position, spawnerRot);
        }
        else
        {
            obj1 = Instantiate(objectToThrow, gameObject.transform.position, Quaternion.identity);
        }
        
        // The prefab's root must carry a Rigidbody whenever force or rotation is on.
        Rigidbody obj1rb = obj1.GetComponent<Rigidbody>();

        if (applyForce)
        {
            Debug.Log("ForceApplied");
            // The direction is not normalized, so the impulse grows with distance, e.g. a target 4
            // units away with throwForce 2 gives 8.
            Vector3 dir = pointToThrow.position - gameObject.transform.position;
            obj1rb.AddForce(dir * throwForce, ForceMode.Impulse);
        }

        if (applyRotation)
        {
            obj1rb.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse);
        }

        NOTspawned = false;
        Destroy(gameObject);
    } 
}
