// Stand-in for I2 Localization (I2.Loc): languages and terms read from Resources/I2Languages.json.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// The data file has one object per language: {"ENGLISH": {"TERM": "text", ...}, ...}. It is
    /// read on first use. Without a current language set, the first language of the file is used.
    /// </summary>
    public static class LocalizationManager
    {
        private static List<string> languages;
        private static Dictionary<string, Dictionary<string, string>> terms;
        private static string currentLanguage;

        public static string CurrentLanguage
        {
            get
            {
                Load();
                if (currentLanguage == null)
                {
                    return languages.Count > 0 ? languages[0] : "";
                }
                return currentLanguage;
            }
            set
            {
                // A language the data does not have is ignored.
                string found = FindLanguage(value, true);
                if (found != null)
                {
                    currentLanguage = found;
                }
            }
        }

        public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true)
        {
            if (!Initialize && languages == null)
            {
                return false;
            }
            return FindLanguage(Language, AllowDiscartingRegion) != null;
        }

        /// <summary>The term's text in the current language, or the term itself when there is none.</summary>
        public static string GetTranslation(string Term)
        {
            Load();
            Dictionary<string, string> table;
            string text;
            if (Term != null && terms.TryGetValue(CurrentLanguage, out table)
                && table.TryGetValue(Term, out text) && !string.IsNullOrEmpty(text))
            {
                return text;
            }
            return Term;
        }

        // An exact name first; then, if allowed, the names compared without a region such as " (Canada)".
        private static string FindLanguage(string language, bool allowDiscardingRegion)
        {
            Load();
            if (string.IsNullOrEmpty(language))
            {
                return null;
            }
            if (languages.Contains(language))
            {
                return language;
            }
            if (allowDiscardingRegion)
            {
                string wanted = WithoutRegion(language);
                foreach (string name in languages)
                {
                    if (WithoutRegion(name) == wanted)
                    {
                        return name;
                    }
                }
            }
            return null;
        }

        private static string WithoutRegion(string language)
        {
            int bracket = language.IndexOf('(');
            return (bracket >= 0 ? language.Substring(0, bracket) : language).Trim();
        }

        private static void Load()
        {
            if (languages != null)
            {
                return;
            }
            languages = new List<string>();
            terms = new Dictionary<string, Dictionary<string, string>>();

            TextAsset asset = Resources.Load<TextAsset>("I2Languages");
            if (asset == null)
            {
                Debug.LogWarning("I2 Localization: Resources/I2Languages not found; terms are shown as they are.");
                return;
            }

            JObject root = JObject.Parse(asset.text);
            foreach (JProperty language in root.Properties())
            {
                JObject entries = language.Value as JObject;
                if (entries == null)
                {
                    continue;
                }
                Dictionary<string, string> table = new Dictionary<string, string>();
                foreach (JProperty entry in entries.Properties())
                {
                    table[entry.Name] = (string)entry.Value;
                }
                languages.Add(language.Name);
                terms[language.Name] = table;
            }
        }
    }

    public static class ScriptLocalization
    {
        public static string Get(string Term)
        {
            return LocalizationManager.GetTranslation(Term);
        }
    }
}
