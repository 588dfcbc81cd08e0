using UnityEngine;

public class Sound_spawn_items : MonoBehaviour
{
    AudioSource audSource;
    public AudioClip audClip;

    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
        // Plays once when the item appears.
        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            audSource.PlayOneShot(audClip);
        }
    }
}
