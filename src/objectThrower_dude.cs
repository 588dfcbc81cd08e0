using UnityEngine;

/// <summary>
/// Spawns a ragdoll prefab but pushes a Rigidbody taken from this spawner's own first child, not
/// from the spawned copy.
/// </summary>
public class objectThrower_dude : MonoBehaviour
{
    public GameObject objectToThrow;
    public Transform pointToThrow;
    private Rigidbody rb;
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
            // When throwing immediately, this runs before rb is assigned below, so rb is still
            // null during this first throw.
            ThrowObjectToScene();
        }

        // Needs at least one child, otherwise GetChild(0) throws.
        rb = gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody>();
        if (rb == null)
        {
            Debug.Log("У куклы не найден ригидбоди");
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
        
        

        // The flag is set first so Update stops counting even if the code below throws.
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
        
        

        if (applyForce)
        {
            Debug.Log("ForceApplied");
            Vector3 dir = pointToThrow.position - gameObject.transform.position;
            // The impulse goes to the child of this spawner, and the spawner is destroyed right
            // after.
            rb.AddForce(dir * throwForce, ForceMode.Impulse);
        }

        if (applyRotation)
        {
            rb.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse);
        }


        Destroy(gameObject);
    } 
}
