using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings control that steps the shared push level, 1 to 3, up or down and shows it in a Text
/// label. The level is read back from staticSettingsHolder after each change, so the label always
/// reflects the stored value.
/// </summary>
public class Switch_Push : MonoBehaviour
{
    public Text push_status_text;
    private string status1, status2, status3;


    // Start is called before the first frame update
    void Start()
    {
        status1 = "1";
        status2 = "2";
        status3 = "3";
        // Called after the strings are assigned, so the label never gets null text.
        Initialize_values();
    }

    

    /// <summary>
    /// true steps up and false steps down. The holder wraps 3 to 1 and 1 to 3.
    /// </summary>
    public void Button_Push_Change(bool increase)
    {
        if (increase == true)
        {
            staticSettingsHolder.IncreasePush();
        } else
        {
            staticSettingsHolder.DecreasePush();
        }
        
        // Levels outside 1 to 3 match no case, and the text is left as it was.
        switch(staticSettingsHolder.Get_PushValue())
        {
            case 1:
                push_status_text.text = status1;
                break;
            case 2:
                push_status_text.text = status2;
                break;
            case 3:
                push_status_text.text = status3;
                break;
        }
        
    }

    void Initialize_values()
    {
        switch (staticSettingsHolder.Get_PushValue())
        {
            case 1:
                push_status_text.text = status1;
                break;
            case 2:
                push_status_text.text = status2;
                break;
            case 3:
                push_status_text.text = status3;
                break;
        }
    }

}
