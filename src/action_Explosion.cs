using UnityEngine;

/// <summary>
/// Explosion component. If explodeInstantly is set it fires on its first Update, otherwise when
/// timer runs out. It spawns an effect, plays a sound, hides or freezes the listed parts and pushes
/// every nearby Rigidbody. Other scripts start it by enabling the component, as bomb_Exp01 and
/// bomb_Exp02 do. Update runs only while the component is enabled. Start disables
/// obj_SelfDestroyer, and Explode enables it again at the end. Force is scaled by the shared
/// explosion level and is larger for bodies tagged dude.
/// </summary>
public class action_Explosion : MonoBehaviour
{
    public bool explodeInstantly;

    [Header("Ресурсы")]
    public GameObject ExplosionEffect;
    public bool spawnDiffCoords;
    public Vector3 diffCoords;
    public AudioClip ExpSound;
    

    [Header("Необязательные параметры")]
    public MeshRenderer[] meshesToSwitchOff;
    public Collider[] colsToSwitchOff;
    public Rigidbody[] rbToSwitchOff;
    public GameObject[] otherToSwitchOff;
    

    AudioSource audSource;
    /// <summary>
    /// Set right after Explode so Update never fires a second time, even though the component stays
    /// enabled.
    /// </summary>
    bool isExploaded;
    obj_SelfDestroyer selfDestroyer;

    [Header("Главные параметры бомбы")]
    public float timer = 5f;
    public float bombBlastRadius = 5f;
    public float bombExplosionForce = 700f;

    [Header("Вторичные параметры бомбы")]
    public float bombExplosionForce_multiplier_dude = 3.5f;
    
    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
        selfDestroyer = gameObject.GetComponent<obj_SelfDestroyer>();
        selfDestroyer.enabled = false;


    }

    // Update is called once per frame
    void Update()
    {
        if (!isExploaded && !explodeInstantly)
        {
            // Counts down by frame time, so the default 5 means about five seconds of enabled
            // play, scaled by Time.timeScale.
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                Explode();
                isExploaded = true;
            }
        } else if (!isExploaded && explodeInstantly)
        {
            Explode();
            isExploaded = true;
        }
    }

    void Explode()
    {
        if (spawnDiffCoords == true)
        {
            // diffCoords is added in world space and does not rotate with the object.
            Instantiate(ExplosionEffect, transform.position+diffCoords, Quaternion.identity);
        } else
        {
            Instantiate(ExplosionEffect, transform.position, Quaternion.identity);
        }

        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            audSource.PlayOneShot(ExpSound);
        }
        

        // Each switch-off list is optional; a null array is skipped.
        if (meshesToSwitchOff != null)
        {
            foreach(MeshRenderer mesh in meshesToSwitchOff)
            {
                mesh.enabled = false;
            }
        }

        if (colsToSwitchOff != null)
        {
            foreach (Collider col in colsToSwitchOff)
            {
                col.enabled = false;
            }
        }

        if (rbToSwitchOff != null)
        {
            foreach(Rigidbody rb in rbToSwitchOff)
            {
                // Kinematic bodies are no longer moved by physics, so the listed parts stay put
                // after the blast.
                rb.isKinematic = true;
            }
        }

        if (otherToSwitchOff != null)
        {
            foreach (GameObject gObj in otherToSwitchOff)
            {
                gObj.SetActive(false);
            }
        }

        // Example: level 3 gives 1.5, so a plain body gets 700 × 1.5 = 1050, and a dude-tagged
        // body gets 700 × 3.5 × 1.5 = 3675.
        float explosion_power_forForce = staticSettingsHolder.Get_ExpValue_Formatted();

        // Colliders whose own object has no Rigidbody are skipped. A body with several colliders
        // in range is pushed once per collider.
        Collider[] colliders = Physics.OverlapSphere(transform.position, bombBlastRadius);
        foreach (Collider nearbyObj in colliders)
        {
            Rigidbody rb = nearbyObj.GetComponent<Rigidbody>();
            if (rb != null)
            {

                if (nearbyObj.CompareTag("dude"))
                {
                    rb.AddExplosionForce(bombExplosionForce * bombExplosionForce_multiplier_dude * explosion_power_forForce, transform.position, bombBlastRadius);
                }
                else
                {
                    rb.AddExplosionForce(bombExplosionForce * explosion_power_forForce, transform.position, bombBlastRadius);
                }
            }
        }

        // Enabled last, after every effect of the blast has been applied.
        selfDestroyer.enabled = true;
    }
}
