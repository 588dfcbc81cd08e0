/*
 * Keeps English and Russian texts for the first menu scene and writes the chosen set into the
 * scene's Text fields. The chosen language is an index in the static Translator class, so it lasts
 * across scene loads while the app runs. Start builds both sets, lists them as English at 0 and
 * Russian at 1, and shows the set at the stored index; Localization_Change steps that index
 * forward or back with wraparound and redraws the texts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public struct TxtLocalization_scene01
{
    public string button_Start;
    public string button_settings;
    public string button_Exit;

    public string sign_pushPower;
    public string sign_bombPower;
    public string sign_isSound;
    public string sign_isSound_on;
    public string sign_isSound_off;
};

/// <summary>
/// Static holder for the selected language index; it starts at 0, which is English in List_lang's
/// order.
/// </summary>
public static class Translator
{
    static int current_localiz_id = 0;
    public static void Set_clid(int i) { current_localiz_id = i; }
    public static int Get_clid() { return current_localiz_id; }
}


public class Localization_scene01 : MonoBehaviour
{
    
    public Text button_Start;
    public Text button_Settings;
    public Text button_Exit;

    public Text sign_pushPower;
    public Text sign_bombPower;
    public Text sign_isSound;
    public Text sign_isSound_on;
    public Text sign_isSound_off;

    

    
    /// <summary>
    /// These are structs, so each assignment or list add copies all strings.
    /// </summary>
    TxtLocalization_scene01 current_lang;
    TxtLocalization_scene01 lang_rus;
    TxtLocalization_scene01 lang_eng;

    
    List<TxtLocalization_scene01> List_lang = new List<TxtLocalization_scene01>();
    
    void Start()
    {
        // Generate must run before Fill: the list receives struct copies, so sets filled in later
        // would never reach it.
        Localization_Generate_scene01();
        Localization_Fill_ListOfLocalizations();
        // Begins on the language that Translator holds, so the menu keeps the one chosen last.
        Localization_Rewrite_currentLang();
        Localization_UpdateButtons();
    }

    /// <summary>
    /// Copies the current set's strings into the Text components; all six must be assigned in the
    /// Inspector.
    /// </summary>
    public void Localization_UpdateButtons()
    {
        button_Start.text = current_lang.button_Start;
        button_Settings.text = current_lang.button_settings;
        button_Exit.text = current_lang.button_Exit;
        sign_pushPower.text = current_lang.sign_pushPower;
        sign_bombPower.text = current_lang.sign_bombPower;
        sign_isSound.text = current_lang.sign_isSound;
    }

    public void Localization_Generate_scene01()
    {
        lang_rus.button_Start = "Старт";
        lang_rus.button_settings = "Настройки";
        lang_rus.button_Exit = "Выход";


        lang_rus.sign_pushPower = "Сила толчка:";
        lang_rus.sign_bombPower = "Мощность взрывов:";
        lang_rus.sign_isSound = "Звук:";
        lang_rus.sign_isSound_on = "Вкл.";
        lang_rus.sign_isSound_off = "Выкл.";

        lang_eng.button_Start = "Start";
        lang_eng.button_settings = "Options";
        lang_eng.button_Exit = "Exit";


        lang_eng.sign_pushPower = "Push power:";
        lang_eng.sign_bombPower = "Explosion power:";
        lang_eng.sign_isSound = "Sound:";
        lang_eng.sign_isSound_on = "On";
        lang_eng.sign_isSound_off = "Off";
    }

    void Localization_Fill_ListOfLocalizations()
    {
        // The add order fixes the indices Translator uses: 0 is English, 1 is Russian.
        List_lang.Add(lang_eng);
        List_lang.Add(lang_rus);
    }

    void Localization_loadDefault()
    {
        current_lang = List_lang[0];
    }

    /// <summary>
    /// Moves the shared index by one and wraps: with two languages, 1 + 1 becomes 0 and 0 - 1
    /// becomes 1.
    /// </summary>
    void Localization_ChosenIndex_Change(bool increase)
    {
        if (increase == true)
        {

            int c = Translator.Get_clid();
            c += 1;

            if (c >= List_lang.Count)
            {
                c = 0;
            }
            if (c < 0)
            {
                c = List_lang.Count - 1;
            }
            Translator.Set_clid(c);
        }
        else
        {
            int c = Translator.Get_clid();
            c -= 1;

            if (c >= List_lang.Count)
            {
                c = 0;
            }
            if (c < 0)
            {
                c = List_lang.Count - 1;
            }
            Translator.Set_clid(c);
        }
    }

    void Localization_Rewrite_currentLang()
    {
        // Throws if Translator holds an index outside List_lang, e.g. a value passed to the public
        // Set_clid.
        current_lang = List_lang[Translator.Get_clid()];
    }

    /// <summary>
    /// Called with true for the next language and false for the previous one; changes the index,
    /// reloads current_lang, then redraws.
    /// </summary>
    public void Localization_Change(bool Increase)
    {
        
            Localization_ChosenIndex_Change(Increase);
            Localization_Rewrite_currentLang();

            Localization_UpdateButtons();
       
    }
    
}
