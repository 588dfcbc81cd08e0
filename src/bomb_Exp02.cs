using UnityEngine;

/// <summary>
/// After Timer seconds, makes the listed bodies dynamic, turns on the listed colliders, hides the
/// listed objects, enables the bomb_Exp01 timers and finally enables this object's
/// action_Explosion. wasExploded makes this happen once.
/// </summary>
public class bomb_Exp02 : MonoBehaviour
{
    public Rigidbody[] rbToActivate;
    public Collider[] colToActivate;
    public GameObject[] objToDeactivate;
    public float Timer = 5f;
    action_Explosion explosion;
    bool wasExploded;
    public bomb_Exp01[] dynTimers;

    // Start is called before the first frame update
    void Start()
    {
        explosion = gameObject.GetComponent<action_Explosion>();
    }

    // Update is called once per frame
    void Update()
    {
        // Timer keeps going down after the explosion; only wasExploded prevents a repeat.
        Timer -= Time.deltaTime;
        if (!wasExploded && Timer <= 0f)
        {
            Explode();
            wasExploded = true;
        }
    }

    void Explode()
    {
        foreach (var rb in rbToActivate)
        {
            rb.isKinematic = false;
        }

        foreach(var col in colToActivate)
        {
            col.enabled = true;
        }

        foreach(GameObject gObj in objToDeactivate)
        {
            gObj.SetActive(false);
        }

        foreach(bomb_Exp01 bomb in dynTimers)
        {
            bomb.enabled = true;
        }

        // Enabled last, so the freed parts and their timers are active before the blast pushes
        // them.
        explosion.enabled = true;
    }
}
