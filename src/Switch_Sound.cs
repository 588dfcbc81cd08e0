using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings toggle that flips the shared sound flag and labels it "On" or "Off". The flag in
/// staticSettingsHolder is what every sound script checks before playing.
/// </summary>
public class Switch_Sound : MonoBehaviour
{
    public Text sound_status_text;
    private string status1, status2;


    // Start is called before the first frame update
    void Start()
    {
        status1 = "On";
        status2 = "Off";
        // Runs after the strings are set, so the label starts out matching the stored flag.
        Initialize_values();
    }

    

    /// <summary>
    /// The flag is read back after toggling, so the label follows the stored value.
    /// </summary>
    public void Button_Sound_Switch()
    {
        staticSettingsHolder.Change_SoundStatus();
        bool soundStatusC = staticSettingsHolder.Get_SoundStatus();

        if (soundStatusC == true)
        {
            sound_status_text.text = status1;
        }
        else
        {
            sound_status_text.text = status2;
        }
    }

    void Initialize_values()
    {
        bool soundStatusC = staticSettingsHolder.Get_SoundStatus();

        if (soundStatusC == true)
        {
            sound_status_text.text = status1;
        }
        else
        {
            sound_status_text.text = status2;
        }
    }

}
