/*
 * Plays the single audClip on a collision faster than the threshold, if sound is on in
 * staticSettingsHolder.
 */
using UnityEngine;

public class Sound_items_hit_v2_oneSound : MonoBehaviour
{
    AudioSource audSource;
    public AudioClip audClip;
    public float rb_velocity_difference_border = 10f;


    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        // The comparison is strictly greater-than, so a relative speed of exactly 10 stays silent.
        if (collision.relativeVelocity.magnitude > rb_velocity_difference_border && staticSettingsHolder.Get_SoundStatus() == true)
        {
            
                        audSource.PlayOneShot(audClip);
        }
    }

}
