/*
 * Spawns either in Start or once timeBeforeSpawn counts down in Update, then destroys the spawner,
 * so each spawner throws once. NOTspawned is cleared at the start of the throw, before any impulse
 * is applied.
 */
using UnityEngine;

/// <summary>
/// Spawns a ragdoll prefab and pushes the Rigidbody on the spawned copy's first child.
/// </summary>
public class objectThrower_dude : MonoBehaviour
{
    public GameObject objectToThrow;
    public Transform pointToThrow;
    private Rigidbody rb;
    public bool applyForce;
    public bool applyRotation;
    public bool spawnAfterSeconds;
    /// <summary>
    /// Captured in Start, so the copy takes the spawner's rotation as it was then.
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
            
            // Both messages are logged every frame while the countdown runs.
            Debug.Log("NOTspawn is:" + NOTspawned);
        }
    }

    void ThrowObjectToScene()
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

        // The spawned copy needs at least one child, otherwise GetChild(0) throws.
        rb = obj1.transform.GetChild(0).gameObject.GetComponent<Rigidbody>();
        // A missing Rigidbody is only logged; with force or rotation on, the calls below need it.
        if (rb == null)
        {
            Debug.Log("У куклы не найден ригидбоди");
        }

        if (applyForce)
        {
            Debug.Log("ForceApplied");
            // The direction is not normalized: a target 3 units away with throwForce 2 gives an
            // impulse of 6.
            Vector3 dir = pointToThrow.position - gameObject.transform.position;
            rb.AddForce(dir * throwForce, ForceMode.Impulse);
        }

        if (applyRotation)
        {
            rb.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse);
        }


        Destroy(gameObject);
    } 
}
