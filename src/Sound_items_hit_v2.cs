using UnityEngine;

/// <summary>
/// Plays a random clip from audClips on each collision whose relative speed is above
/// rb_velocity_difference_border, if sound is on.
/// </summary>
public class Sound_items_hit_v2 : MonoBehaviour
{
    AudioSource audSource;
    public AudioClip[] audClips;
    public float rb_velocity_difference_border = 10f;


    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        // relativeVelocity is taken between the two bodies, so a resting object struck by a fast
        // one also makes a sound.
        if (collision.relativeVelocity.magnitude > rb_velocity_difference_border)
        {
            SoundImpactPlay();
        }
    }

    void SoundImpactPlay()
    {
        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            int i = Random.Range(0, audClips.Length);
            audSource.PlayOneShot(audClips[i]);
        }
    }

}
