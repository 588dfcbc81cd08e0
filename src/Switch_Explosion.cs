using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings control that steps the shared explosion level up or down and shows it, 1 to 4, in a
/// Text label. Start fills in the label strings and shows the stored level. Each button press
/// changes the level in staticSettingsHolder, then reads it back to refresh the label.
/// </summary>
public class Switch_Explosion : MonoBehaviour
{
    public Text explosion_value_text;
    private string status1, status2, status3, status4;


    // Start is called before the first frame update
    void Start()
    {
        status1 = "1";
        status2 = "2";
        status3 = "3";
        status4 = "4";
        // Runs only after the status strings are set; any earlier and it would write null into the
        // label.
        Initialize_values();
    }



    /// <summary>
    /// true steps up and false steps down. The holder wraps 4 back to 1 and 1 up to 4, so the label
    /// shows the wrapped value.
    /// </summary>
    public void Button_Explosion_Change(bool increase)
    {
        if (increase == true)
        {
            staticSettingsHolder.IncreaseExplosion();
        } else
        {
            staticSettingsHolder.DecreaseExplosion();
        }

        // A level with no matching case leaves the label text unchanged.
        switch (staticSettingsHolder.Get_ExplosionValue())
        {
            case 1:
                explosion_value_text.text = status1;
                break;
            case 2:
                explosion_value_text.text = status2;
                break;
            case 3:
                explosion_value_text.text = status3;
                break;
            case 4:
                explosion_value_text.text = status4;
                break;
        }

        
    }

    void Initialize_values()
    {
        switch (staticSettingsHolder.Get_ExplosionValue())
        {
            case 1:
                explosion_value_text.text = status1;
                break;
            case 2:
                explosion_value_text.text = status2;
                break;
            case 3:
                explosion_value_text.text = status3;
                break;
            case 4:
                explosion_value_text.text = status4;
                break;
        }
    }

}
