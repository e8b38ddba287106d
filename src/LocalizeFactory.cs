/*
 * A thin layer over I2.Loc. ChangeLanguage records and applies a language only when HasLanguage
 * accepts it, and otherwise leaves the current language untouched. GetText looks a key up through
 * ScriptLocalization.
 */
using UnityEngine;

public class LocalizeFactory
{
    public static string currentLanguage;
    
    public static void ChangeLanguage(string gameLanguage)
    {
        if (I2.Loc.LocalizationManager.HasLanguage(gameLanguage, true, true))
        {
            currentLanguage = gameLanguage;
            applyLanguage(currentLanguage);
        }
	}
    
    private static void applyLanguage(string language)
    {
        I2.Loc.LocalizationManager.CurrentLanguage = language;
    }
    
    public static string GetText(string key)
    {
        return I2.Loc.ScriptLocalization.Get(key);
	}
}
