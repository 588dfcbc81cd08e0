using UnityEngine;

/// <summary>
/// On start, replaces the object's rotation with a random turn about the world up axis between
/// minAngle and maxAngle.
/// </summary>
public class obj_spawner_RandRotation : MonoBehaviour
{

    public float minAngle = -50f;
    public float maxAngle = 50f;
    float AngleFinal;


    // Start is called before the first frame update
    void Start()
    {
        AngleFinal = Random.Range(minAngle, maxAngle);
        
        // Any tilt the object had when placed is discarded.
        gameObject.transform.rotation = Quaternion.AngleAxis(AngleFinal, Vector3.up);
        Debug.Log("угол спавна: " + AngleFinal);
    }

    
}
