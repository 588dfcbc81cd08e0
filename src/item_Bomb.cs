using UnityEngine;

/// <summary>
/// Thrown bomb. If sound is on, it plays its AudioSource's clip 0.15 s after it appears. After
/// Timer seconds it spawns the explosion effect, pushes every Rigidbody within bombBlastRadius and
/// destroys itself. Force is bombExplosionForce times the shared explosion level, times
/// bombExplosionForce_multiplier_dude again for bodies tagged dude.
/// </summary>
public class item_Bomb : MonoBehaviour
{
    public float Timer = 4f;
    public float bombBlastRadius = 5f;
    public float bombExplosionForce = 700f;
    public bool Exploaded = false;
    public GameObject ExplosionEffect;
    public float bombExplosionForce_multiplier_dude = 3.5f;

    AudioSource audSource;


    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();

        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            audSource.PlayDelayed(0.15f);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;
        // Exploaded blocks a repeat in case Update runs again before the Destroy at the end of
        // Explode takes effect.
        if (Timer <= 0f && !Exploaded)
        {
            Explode();
            Exploaded = true;
        }
    }

    void Explode()
    {
        Instantiate(ExplosionEffect, transform.position, transform.rotation);
        // Read at blast time, so a change in the settings before then still applies.
        float explosion_power_forForce = staticSettingsHolder.Get_ExpValue_Formatted();

        // Example: at level 1 (0.5), a plain body gets 700 × 0.5 = 350 and a dude-tagged one 700 ×
        // 3.5 × 0.5 = 1225, both weakening with distance out to bombBlastRadius.
        Collider[] colliders = Physics.OverlapSphere(transform.position, bombBlastRadius);
        foreach(Collider nearbyObj in colliders)
        {
            Rigidbody rb = nearbyObj.GetComponent<Rigidbody>();
            if (rb != null)
            {
                
                if (nearbyObj.gameObject.tag == "dude")
                {
                    Debug.Log("Найден чувак по тэгу");
                    rb.AddExplosionForce(bombExplosionForce * bombExplosionForce_multiplier_dude * explosion_power_forForce, transform.position, bombBlastRadius);
                } else
                {
                    rb.AddExplosionForce(bombExplosionForce * explosion_power_forForce, transform.position, bombBlastRadius);
                }
            }
        }
        // The effect is a separate instance, so destroying the bomb does not remove it.
        Destroy(gameObject);
    }


}
