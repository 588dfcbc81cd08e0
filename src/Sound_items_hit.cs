/*
 * Plays a random impact clip when this Rigidbody's speed changes sharply between two frames. Each
 * frame, Update calls CountVelocity, which compares the current speed with the stored one and
 * calls SoundImpactPlay; that method checks the shared sound setting.
 */
using UnityEngine;

public class Sound_items_hit : MonoBehaviour
{
    Rigidbody rb;
    public float rb_velocity_difference_border = 10f;
    public float rb_velocity_current;
    float rb_velocity_lastFrame;
    AudioSource audSource;
    public AudioClip[] audClips;


    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
        audSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        CountVelocity();
    }

    void SoundImpactPlay()
    {
        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            int i = Random.Range(0, audClips.Length);
            audSource.PlayOneShot(audClips[i]);
        }
    }

    void CountVelocity()
    {
        rb_velocity_current = rb.velocity.magnitude;
        // Example: a speed of 12 last frame and 1 now gives a difference of 11, which is above the
        // default 10, so a sound plays. Sharp speed-ups count as well.
        float rb_velocity_difference = Mathf.Abs(rb_velocity_current - rb_velocity_lastFrame);
        if (rb_velocity_difference > rb_velocity_difference_border)
        {
            SoundImpactPlay();
        }
        // Stored after the check so the next frame compares against this frame's speed.
        rb_velocity_lastFrame = rb_velocity_current;
    }
}
