/*
 * Checks language selection. Creating C_LanguageController takes the language from
 * CurrentUICulture. f_SetText replaces known keys in Text components and leaves other strings
 * alone. Every public static method of C_AudioController loads and plays a clip named for the
 * current language. The tests change static language fields, so each sets the language it checks
 * before reading them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class C_LanguageTests : C_TestBase
{
    private static Text f_Text(string key)
    {
        // Builds a Text whose content is the key to translate.
        Text text = new GameObject("text").AddComponent<Text>();
        text.text = key;
        return text;
    }

    [Fact]
    public void f_TheKeptObjectSetsTheSystemLanguage()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            // Set before the controller is created. The two-letter name "ru" must end up in both
            // the text and the audio language fields.
            CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
            new GameObject("game").AddComponent<C_LanguageController>();
            Assert.Equal("ru", C_LanguageController._lang);
            Assert.Equal("ru", C_AudioController._local);

            List<Text> ml_texts = new List<Text> { f_Text("KEY_NEXT"), f_Text("not a key") };
            C_LanguageController.f_SetText(ml_texts);
            Assert.Equal("Далее", ml_texts[0].text);
            // A string that is not a key is left unchanged.
            Assert.Equal("not a key", ml_texts[1].text);
            Text single = f_Text("KEY_MENU");
            C_LanguageController.f_SetText(single);
            Assert.Equal("Меню", single.text);
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void f_SetLangSwitchesTextAndVoiceAndFallsBackToEnglish()
    {
        C_LanguageController.f_SetLang("pt");
        Text text = f_Text("KEY_ONCEUPON");
        C_LanguageController.f_SetText(text);
        Assert.Equal("Era uma vez", text.text);
        AudioSource voice = new GameObject("voice").AddComponent<AudioSource>();
        C_AudioController.f_SetPeppaOnStart(voice);
        Assert.Equal("pp - Once upon a time - pt", voice.clip.name);

        // For "de" the key falls back to the English line. The reader still holds 40 keys, each
        // with one value.
        C_LanguageController.f_SetLang("de");
        text = f_Text("KEY_ONCEUPON");
        C_LanguageController.f_SetText(text);
        Assert.Equal("Once upon a time", text.text);
        Assert.Equal(40, C_XMLReader.key.Count);
        Assert.Equal(C_XMLReader.key.Count, C_XMLReader.value.Count);
    }

    [Theory]
    [InlineData("en")]
    [InlineData("pt")]
    [InlineData("ru")]
    public void f_EveryVoiceLineLoadsAndPlays(string lang)
    {
        C_LanguageController.f_SetLang(lang);
        AudioSource voice = new GameObject("voice").AddComponent<AudioSource>();
        MethodInfo[] ml_methods = typeof(C_AudioController).GetMethods(BindingFlags.Public | BindingFlags.Static);
        // Every one of the 39 methods is invoked with the AudioSource as its only argument, so
        // each must take exactly one AudioSource.
        Assert.Equal(39, ml_methods.Length);
        foreach (MethodInfo method in ml_methods)
        {
            voice.clip = null;
            method.Invoke(null, new object[] { voice });
            Assert.True(voice.clip != null, method.Name);
            Assert.True(voice.clip.length > 0.5f, method.Name);
            // The last entry of ml_played being this clip shows the method also played it.
            Assert.Same(voice.clip, voice.ml_played[voice.ml_played.Count - 1]);
            // Clip names end in " - " plus the language code, e.g. " - pt".
            Assert.EndsWith(" - " + lang, voice.clip.name);
        }
    }
}
