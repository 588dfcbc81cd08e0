/*
 * On start, plays one randomly chosen clip from boomSounds once, but only if sound is on in
 * staticSettingsHolder.
 */
using UnityEngine;

public class Sound_explosion_play : MonoBehaviour
{
    AudioSource audSource;
    public AudioClip[] boomSounds;

    // Start is called before the first frame update
    void Start()
    {
        audSource = gameObject.GetComponent<AudioSource>();
        SoundBoomPlay();
    }
    
    void SoundBoomPlay()
    {
        if (staticSettingsHolder.Get_SoundStatus() == true)
        {
            // The int overload of Random.Range excludes its upper bound, so i runs from 0 to
            // Length-1.
            int i = Random.Range(0, boomSounds.Length);
            audSource.PlayOneShot(boomSounds[i]);
        }
        
    }
}
