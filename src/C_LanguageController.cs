using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// This class controll and returen current language
/// </summary>
public class C_LanguageController : MonoBehaviour
{
    /// <summary>
    /// Set only by f_SetLang; it stays null until that is called.
    /// </summary>
    public static string _lang;

    /// <summary>
    /// Sets the system language before any scene reads a text or a voice line.
    /// </summary>
    void Awake()
    {
        f_SetLang(f_GetLang());
    }

    /// <summary>
    /// this method is return current language
    /// </summary>
    /// <returns></returns>
    public static string f_GetLang()
    {
        //Set Russian
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            // Any system language other than Russian or Portuguese falls back to English.
            return "ru";
        }
        //Set Portugal
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            return "pt";
        }
        //Set English
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            return "en";
        }
        //Set English
        else
        {
            return "en";
        }
    }
    /// <summary>
    /// This methos set your custome language
    /// </summary>
    /// <param name="lang">your language in: en, pt, ru</param>
    public static void f_SetLang(string lang)
    {
        _lang = lang;
        // The XML is reloaded before the audio locale changes, so text and voice switch together.
        C_XMLReader.f_ReadFromXML();
        C_AudioController._local = lang;
    }
    /// <summary>
    /// Return text in current language
    /// </summary>
    /// <param name="text">text on scene</param>
    public static void f_SetText(List<Text> text)
    {
        // Each Text is matched against the keys by its current string; once replaced it no longer
        // matches a key, so calling again leaves it as it is.
        for (int i = 0; i < text.Count; i++)
        {
            for (int j = 0; j < C_XMLReader.key.Count; j++)
            {
                // Keys and values are parallel lists read by the same index, so both must keep the
                // same length and order.
                if (text[i].text == C_XMLReader.key[j])
                    text[i].text = C_XMLReader.value[j];
            }
        }
    }

    /// <summary>
    /// Return text in current language
    /// </summary>
    /// <param name="text">text on scene</param>
    public static void f_SetText(Text text)
    {
        for (int i = 0; i < C_XMLReader.key.Count; i++)
        {
            if (text.text == C_XMLReader.key[i])
                text.text = C_XMLReader.value[i];
        }
    }
}
