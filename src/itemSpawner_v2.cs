/*
 * Handles each left click: unless a UI object is selected, it records a point near the camera
 * under the mouse and the raycast hit point, then runs the tool chosen by ActionID and ActionID_2.
 * Tools spawn a prefab from one of five arrays at the hit, throw a bomb from the camera toward it,
 * push the clicked Rigidbody, or delete objects. The public Apply_ methods set this state, and
 * ObjectID must be a valid index into whichever array the chosen tool uses.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class itemSpawner_v2 : MonoBehaviour
{
    public GameObject[] itToSpawn_props;
    public GameObject[] itToSpawn_bombs;
    public GameObject[] itToSpawn_ragdolls;
    public GameObject[] itToSpawn_special;
    public GameObject[] itToSpawn_structures;


    /// <summary>
    /// ActionID picks the category in ActionChoose (0 props, 1 bombs, 2 ragdolls, 3 special, 4 push
    /// and delete tools, 5 structures); ActionID_2 picks the sub-mode inside categories 1 and 4;
    /// other values do nothing.
    /// </summary>
    int ActionID = 0;
    int ActionID_2 = 0;
    int ObjectID = 0;
    int RagdollMatID = 0;

    Camera cam;
    /// <summary>
    /// Set by each ReturnHitPosition call and read by the push and delete tools on the same click.
    /// </summary>
    Vector3 pushNormal;

    Rigidbody pushObj;

    AudioSource audSource;
    public AudioClip[] swing;

    [Header("Параметры бомбы")]
    public float ThrowForce = 500;

    [Header("Параметры функция PUSH")]
    public float PUSH_power_Up = 10f;
    public float PUSH_power_normal = 30f;
    public float PUSH_power_cart = 0.1f;
    public float PUSH_power_dude_multiplier = 6f;


    public float RadiusOfSphere = 50;
    [Header("Функция Удалить все объекты")]
    public GameObject pointOfDeletion;

    private Vector3 pointOfRaycast = Vector3.forward;
    private Vector3 posOfRaycast = Vector3.forward;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged MainCamera with a Camera component, since every click uses cam.
        cam = GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<Camera>();
        audSource = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1")) 
        {
            // This means that we selected UI object
            if(EventSystem.current.currentSelectedGameObject != null)
            {
                return;
            }

            Vector3 posOfMouse = Input.mousePosition;
            // ScreenToWorldPoint takes z as the distance from the camera, so posOfRaycast lies 1
            // unit in front of it; thrown bombs start there.
            posOfMouse.z = 1.0f;
            posOfRaycast = cam.ScreenToWorldPoint(posOfMouse);

            // Must run before ActionChoose, because it refreshes the pushObj and pushNormal the
            // tools read.
            pointOfRaycast = ReturnHitPosition();

            ActionChoose();
        }
    }

    void ActionChoose()
    {
        switch (ActionID)
        {
            case 0:
                Do_Action_0();
                break;

            case 1:
                Do_Action_1();
                break;

            case 2:
                Do_Action_2();
                break;
            case 3:
                Do_Action_3();
                break;
            case 4:
                Do_Action_4();
                break;
            case 5:
                Do_Action_5();
                break;
        }
    }

    void Do_Action_0()
    { 
      Instantiate(itToSpawn_props[ObjectID], pointOfRaycast, Quaternion.identity); 
    }

    void Do_Action_1()
    {
        // Sub-mode 0 drops the bomb at the hit point, 1 throws it from the camera; other values do
        // nothing.
        if(ActionID_2 == 0)
        {
            Instantiate(itToSpawn_bombs[ObjectID], pointOfRaycast, Quaternion.identity);
        }
        else if(ActionID_2 == 1)
        {
          ThrowObjectToScene();
        }
    }

    void Do_Action_2()
    {
        Instantiate(itToSpawn_ragdolls[ObjectID], pointOfRaycast, Quaternion.identity);
    }
    void Do_Action_3()
    {
        Instantiate(itToSpawn_special[ObjectID], pointOfRaycast, Quaternion.identity);
    }
    void Do_Action_4()
    {
        ChooseAction4();
    }
    void Do_Action_5()
    {
        Instantiate(itToSpawn_structures[ObjectID], pointOfRaycast, Quaternion.identity);
    }

    Vector3 ReturnHitPosition()
    {
        // Returned when the ray misses, so spawn tools then place the object at (0, 0, 1).
        Vector3 pointVector = Vector3.forward;
        RaycastHit hit;
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);


        if (Physics.Raycast(ray, out hit))
        {
            pushNormal = hit.normal;
          // Only the collider's own GameObject is checked; a Rigidbody on a parent is not found.
          var  pushObjTemp = hit.collider.gameObject.GetComponent<Rigidbody>();

            if( pushObjTemp != null)
            {
              pushObj = pushObjTemp;
            }
            else
            {
             // A hit without a Rigidbody clears pushObj, and so does a miss below.
             pushObj = null;
            }

            return hit.point;
        }
        pushObj = null;
  
        return pointVector;     
    }

    void ThrowObjectToScene()
    {

        if(staticSettingsHolder.Get_SoundStatus() == true)
        {
          SoundSwingPlay();
        }

        // The prefab needs a Rigidbody. It faces the hit point, and VelocityChange ignores mass:
        // ThrowForce 500 gives a speed of 500 along that direction.
        GameObject objInstantiated = Instantiate(itToSpawn_bombs[ObjectID], posOfRaycast, Quaternion.identity);
        objInstantiated.transform.LookAt(pointOfRaycast);
        Vector3 startVelo = objInstantiated.transform.TransformDirection(Vector3.forward);

            Rigidbody rb = objInstantiated.GetComponent<Rigidbody>();
            rb.AddForce(startVelo * ThrowForce, ForceMode.VelocityChange);
    }

    /// <summary>
    /// 0 pushes the clicked body, 1 clears the area around pointOfDeletion, 2 deletes the clicked
    /// object's hierarchy.
    /// </summary>
    void ChooseAction4()
    {
        switch (ActionID_2)
        {
            case 0:
                AddForceToPointClicked();
                break;
             case 1:
                DeleteAll();
                break;
            case 2:
                DeleteObject();
                break;

        }
    }

    
    //Этот метод проигрывает звук тележки, если мы тележку пнули, а не шарик пнули
    void AddForceToPointClicked()
    {
        if (pushObj == null)
        {
            return;
        }

        if (pushObj.gameObject.CompareTag("Obj_cart"))
        {
            AddForce_CartObj();
        }else if(pushObj.gameObject.CompareTag("dude"))
        {
            AddForce_DudeObj();
        }
        else
        {
            AddForce_NormalObj();
        }
        
    }

    void AddForce_NormalObj()
    {
        // With a settings multiplier of 1 the defaults give an impulse of 10 upward plus 30 into
        // the surface, against the hit normal.
        float multiplay = staticSettingsHolder.Get_PushValue_Formatted();

        pushObj.AddForce(Vector3.up * PUSH_power_Up * multiplay, ForceMode.Impulse);
        pushObj.AddForce(-pushNormal * PUSH_power_normal * multiplay, ForceMode.Impulse);
    }

    void AddForce_CartObj()
    {
        float multiplay = staticSettingsHolder.Get_PushValue_Formatted();

        GameObject targetGameObj = pushObj.gameObject;
        // The cart moves along its own local right axis whichever side was clicked, and objects
        // tagged Obj_cart must carry Sound_cartPush.
        Vector3 targetDir = targetGameObj.transform.TransformVector(Vector3.right);
        Debug.Log("Вектор тележки:" + targetDir);

        pushObj.AddForce( targetDir * PUSH_power_cart * multiplay, ForceMode.Impulse);

        Sound_cartPush tempSet = targetGameObj.GetComponent<Sound_cartPush>();
        tempSet.Play_cartPush();
    }

    void AddForce_DudeObj()
    {
        float multiplay = staticSettingsHolder.Get_PushValue_Formatted();

        // Like a normal push times PUSH_power_dude_multiplier: with defaults and multiplier 1, 60
        // upward and 180 into the surface.
        pushObj.AddForce(Vector3.up * PUSH_power_Up * PUSH_power_dude_multiplier*multiplay, ForceMode.Impulse);
        pushObj.AddForce(-pushNormal * PUSH_power_normal * PUSH_power_dude_multiplier*multiplay, ForceMode.Impulse);
    }

    void DeleteObject()
    {
        if(pushObj != null)
        {
           // transform.root is the top of the hierarchy, or the object itself when it has no
           // parent, so the whole structure the clicked part belongs to is destroyed.
           if(pushObj.gameObject.transform.root != null)
            {
                Destroy(pushObj.gameObject.transform.root.gameObject); 
            }
            else
            {
             Destroy(pushObj.gameObject);
            }
            
        }
    }

    public void DeleteAll()
    {
        // Only colliders whose own GameObject has a Rigidbody are destroyed; then every object
        // tagged dude goes, wherever it is.
        Collider[] hitColliders = Physics.OverlapSphere(pointOfDeletion.transform.position, RadiusOfSphere);

        foreach (Collider obj in hitColliders)
        {
            Rigidbody rb = obj.GetComponent<Rigidbody>();

            if (rb != null)
            {
                Destroy(obj.gameObject);
            }

            
        }

        GameObject[] allDudes = GameObject.FindGameObjectsWithTag("dude");

        foreach (GameObject dude in allDudes)
        {
            Destroy(dude);
        }
    }

    void SoundSwingPlay() 
    {
        // The int overload of Range excludes its upper bound, so any clip can play; swing must not
        // be empty.
        int i = Random.Range(0, swing.Length);
        audSource.PlayOneShot(swing[i]);
    }

    public void Apply_ActionID(int i)
    {
        ActionID = i;
    }

    public int Get_ActionID()
    {
        return ActionID;
    }

    public void Apply_ActionID2(int i)
    {
        ActionID_2 = i;
    }


    public void Apply_ObjectID(int i)
    {
        ObjectID = i;
    }

    public void Apply_RagdollMatID(int i)
    {
        RagdollMatID = i;
        // Ragdolls spawned afterwards read this index in dudeConfig.Start and get that material.
        global_otherVals.Set_dudeMatVal(RagdollMatID);
    }

    public int Get_RagdollMatID()
    {
        return RagdollMatID;
    }

}
