using UnityEngine;

public class Sound_cartPush : MonoBehaviour
{

    AudioSource audSource;
    public AudioClip cartPush;

    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
    }

    /// <summary>
    /// The clip plays only while global sound is on.
    /// </summary>
    public void Play_cartPush()
    {
        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            audSource.PlayOneShot(cartPush);
        }
    }
}
