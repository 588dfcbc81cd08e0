using UnityEngine;

/// <summary>
/// Landmine that explodes on its first trigger contact. It spawns the effect, pushes every
/// Rigidbody within bombBlastRadius with force scaled by the shared explosion level, and destroys
/// itself. Bodies tagged dude get six times the base force by default.
/// </summary>
public class item_landmine : MonoBehaviour
{

    public float bombBlastRadius = 5f;
    public float bombExplosionForce = 350f;
    public GameObject ExplosionEffect;
    public float bombExplosionForce_multiplier_dude = 6f;
    bool wasTriggered;


    // Start is called before the first frame update
    void Start()
    {

    }

    

    /// <summary>
    /// Any collider entering the trigger sets the mine off, whatever its tag.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("вызов OnTriggerEnter у мины");
        // wasTriggered keeps several triggers in one physics step from each running Explode
        // before Destroy takes effect.
        if (!wasTriggered)
        {
            wasTriggered = true;
            Explode();
        }
    }

    void Explode()
    {
        Debug.Log("Boom!");
        // The effect takes the mine's own rotation.
        Instantiate(ExplosionEffect, transform.position, transform.rotation);
        float explosion_power_forForce = staticSettingsHolder.Get_ExpValue_Formatted();

        Collider[] colliders = Physics.OverlapSphere(transform.position, bombBlastRadius);
        foreach (Collider nearbyObj in colliders)
        {
            Rigidbody rb = nearbyObj.GetComponent<Rigidbody>();
            if (rb != null)
            {
                if (nearbyObj.gameObject.tag == "dude")
                {
                    Debug.Log("Найден чувак по тэгу");
                    // Example: at level 2 (1.0), a dude-tagged body gets 350 × 6 × 1 = 2100 and a
                    // plain body 350.
                    rb.AddExplosionForce(bombExplosionForce * bombExplosionForce_multiplier_dude * explosion_power_forForce, transform.position, bombBlastRadius);
                }
                else
                {
                    rb.AddExplosionForce(bombExplosionForce * explosion_power_forForce, transform.position, bombBlastRadius);
                }
            }
        }
        // Removes the mine together with its trigger, so it can fire only once.
        Destroy(gameObject);
    }
}
