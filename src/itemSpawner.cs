using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Handles clicks in the play area. Each Fire1 press raycasts from the mouse, then acts according
/// to actionID. It can spawn the selected item at the hit point, throw a bomb from just in front of
/// the camera toward that point, push the Rigidbody that was hit, or only log a delete. UI buttons
/// set actionID and itemToSpawnID through the public Apply methods. ReturnHitPosition runs before
/// the action because it stores the hit normal and the hit body that the push methods read. Push
/// strength is scaled by the shared push level, with separate rules for carts and dude-tagged
/// bodies.
/// </summary>
public class itemSpawner : MonoBehaviour
{
    private int actionID;
    private int itemToSpawnID;
    public GameObject[] itemsToSpawn;
    public GameObject BombPrefab;
    public float ThrowForce = 500f;


    public float PUSH_power_Up = 10f;
    public float PUSH_power_normal = 30f;
    public float PUSH_power_cart = 0.1f;
    public float PUSH_power_dude_multiplier = 6f;


    Camera cam;
    private Vector3 pushNormal;
    private Rigidbody pushObj;

    AudioSource audSource;
    public AudioClip[] swing;

    // Start is called before the first frame update
    void Start()
    {
        // The camera is found once by the MainCamera tag.
        cam = GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<Camera>();
        audSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // The click is skipped while the EventSystem has a selected object, so a press on a UI
            // button does not also act on the scene.
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                return;
            }
            Vector3 mousePosTmp = Input.mousePosition;
            // A depth of 1 places the throw origin one unit in front of the camera on the cursor's
            // ray.
            mousePosTmp.z = 1f;
            Vector3 postoshoot = cam.ScreenToWorldPoint(mousePosTmp);

            // Called here even for actions that ignore the point, since it refreshes pushObj and
            // pushNormal for the push action.
            Vector3 pointtoshoot = ReturnHitPosition();
            
            Main_method(pointtoshoot, postoshoot);
        }
    }

    /// <summary>
    /// These IDs choose the branch in Main_method: 0 spawns, 1 throws, 2 pushes, 3 logs a delete.
    /// </summary>
    public void applyActionID(int i)
    {
        actionID = i;
    }

    int GetActionID()
    {
        return actionID;
    }

    public void Apply_itemToSpawnID(int i)
    {
        itemToSpawnID = i;
    }

    int Get_itemToSpawnID()
    {
        return itemToSpawnID;
    }

    void SpawnObject(Vector3 pointtoshoot)
    {
        // itemToSpawnID indexes itemsToSpawn directly, so it has to be below the array length.
        Instantiate(itemsToSpawn[Get_itemToSpawnID()], pointtoshoot, Quaternion.identity);
    }

    void ThrowObjectToScene(Vector3 postoshoot, Vector3 pointtoshoot)
    {
        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            SoundSwingPlay();
        }
        GameObject bomb = Instantiate(BombPrefab, postoshoot, Quaternion.identity);
        // LookAt aims the bomb's forward axis at the target, and that axis becomes the throw
        // direction.
        bomb.transform.LookAt(pointtoshoot);
        Vector3 forwardVector = bomb.transform.TransformDirection(Vector3.forward);
        Rigidbody rb = bomb.GetComponent<Rigidbody>();

        // VelocityChange ignores mass, so the bomb gets a speed of ThrowForce, 500 units per
        // second by default, whatever it weighs.
        rb.AddForce(forwardVector * ThrowForce, ForceMode.VelocityChange);
    }

    void AddForceToPointClicked()
    {
        Debug.Log("Add force to point of click");

        // pushObj is null when the click hit nothing with a Rigidbody, or nothing at all.
        if (pushObj != null)
        {
            // Tags choose the rule: carts are pushed along their own axis, and dude-tagged bodies
            // get the multiplied push.
            if (pushObj.gameObject.tag == "Obj_cart")
            {
                AddForce_CartObj();

                Debug.Log("Толкнули тележку");
            } else if (pushObj.gameObject.tag == "dude")
            {
                AddForce_DudeObj();
            } else
            {
                AddForce_NormalObj();
            }
            Debug.Log(pushNormal);
        }
       
        
    }

    void AddForce_NormalObj()
    {
        float push_power_forForce = staticSettingsHolder.Get_PushValue_Formatted();
        // Example: at push level 3 (1.5), a body gets an upward impulse of 10 × 1.5 = 15 and an
        // impulse of 30 × 1.5 = 45 against the hit normal, which is into the clicked surface.
        pushObj.AddForce(Vector3.up * PUSH_power_Up * push_power_forForce, ForceMode.Impulse);
        pushObj.AddForce(-pushNormal * PUSH_power_normal * push_power_forForce, ForceMode.Impulse);
    }

    void AddForce_CartObj()
    {
        float push_power_forForce = staticSettingsHolder.Get_PushValue_Formatted();
        GameObject CartObj = pushObj.gameObject;
        // Carts are pushed along their local right axis wherever they were clicked.
        // TransformVector also applies the cart's scale.
        Vector3 vectorForTransform = CartObj.transform.TransformVector(Vector3.right);
        Debug.Log("Вектор тележки:" + vectorForTransform);
        // Example: at level 2 (1.0) the impulse is 0.1 × 1 = 0.1 along that axis.
        pushObj.AddForce(vectorForTransform * PUSH_power_cart * push_power_forForce, ForceMode.Impulse);
        
        Sound_cartPush scp = CartObj.GetComponent<Sound_cartPush>();
        // The cart has to carry Sound_cartPush, which checks the sound setting itself.
        scp.Play_cartPush();
    }

    void AddForce_DudeObj()
    {
        //example 30f * 6f * 1.5f
        float push_power_forForce = staticSettingsHolder.Get_PushValue_Formatted();
        // At level 3 the upward part works out to 10 × 6 × 1.5 = 90, and the inward part to 270.
        pushObj.AddForce(Vector3.up * PUSH_power_Up * PUSH_power_dude_multiplier * push_power_forForce, ForceMode.Impulse);
        pushObj.AddForce(-pushNormal * PUSH_power_normal * PUSH_power_dude_multiplier * push_power_forForce, ForceMode.Impulse);
    }

    void DeleteObject()
    {
        Debug.Log("Delete object by click");
    }

    Vector3 ReturnHitPosition()
    {
        Ray rayOrigin = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit Hit;

        if (Physics.Raycast(rayOrigin, out Hit))
        {
            // The surface normal points out of the hit face, so the push methods negate it to push
            // into the object.
            pushNormal = Hit.normal;

            Rigidbody rbTmp = Hit.collider.gameObject.GetComponent<Rigidbody>();
            if (rbTmp != null)
            {
                pushObj = rbTmp;
            } else
            {
                // Cleared when the hit collider's object has no Rigidbody, so a stale body from an
                // earlier click is never pushed.
                pushObj = null;
            }

            return Hit.point;
        }
        pushObj = null;
        // On a miss the result is Vector3.forward, a fixed world point, so a spawn or throw then
        // targets (0, 0, 1).
        return Vector3.forward;
        
        

    }

    private void Main_method(Vector3 pntToShoot, Vector3 psToShoot)
    {
        // An actionID with no case does nothing.
        switch(actionID)
        {
            case 0:
                SpawnObject(pntToShoot);
                break;

            case 1:
                ThrowObjectToScene(psToShoot, pntToShoot);
                break;

            case 2:
                AddForceToPointClicked();
                break;

            case 3:
                DeleteObject();
                break;
        }
    }



    void SoundSwingPlay()
    {
        // Only called after the sound check in ThrowObjectToScene; the int Random.Range keeps i
        // below swing.Length.
        int i = Random.Range(0, swing.Length);
        audSource.PlayOneShot(swing[i]);
    }
}
