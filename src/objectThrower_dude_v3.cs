/*
 * Instead of spawning, activates the existing objectToThrow and pushes the Rigidbody assigned in
 * the Inspector, either from Start or after timeBeforeSpawn seconds. The spawner itself stays in
 * the scene; NOTspawned keeps Update from throwing again.
 */
using UnityEngine;

public class objectThrower_dude_v3 : MonoBehaviour
{
    

    public Rigidbody rb_for_velocity_impulse;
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
        

        objectToThrow.SetActive(true);

        // A missing Rigidbody is only logged; it must be assigned whenever force or rotation is
        // on.
        if (rb_for_velocity_impulse == null) { Debug.Log("Ебаный ригидбоди равен нулю."); }
        if (applyForce)
        {
            Debug.Log("ForceApplied");
            // The direction runs from this spawner, not from the thrown body, to pointToThrow.
            Vector3 dir = pointToThrow.position - gameObject.transform.position;
            rb_for_velocity_impulse.AddForce(dir * throwForce, ForceMode.Impulse);
        }

        if (applyRotation)
        {
            rb_for_velocity_impulse.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse);
        }

        Debug.Log("Уничтожаю объект");
    } 
}
