// Stand-in for the maker's library CalviRa, which can't be had: a loaded translation.
using System;
using System.Collections.Generic;

namespace CalviRa
{
    /// <summary>
    /// The user's culture and subculture and the translation's texts by key.
    /// </summary>
    public class LanguageInfo
    {
        private String languageCultureName;
        private String languageSubcultureName;
        private Dictionary<String, String> texts;

        public LanguageInfo(String languageCultureName, String languageSubcultureName, Dictionary<String, String> texts)
        {
            this.languageCultureName = languageCultureName;
            this.languageSubcultureName = languageSubcultureName;
            this.texts = texts;
        }

        public String LanguageCultureName
        {
            get { return languageCultureName; }
        }

        public String LanguageSubcultureName
        {
            get { return languageSubcultureName; }
        }

        /// <summary>
        /// Null for a key the translation lacks.
        /// </summary>
        public String GetEntry(String key)
        {
            String text;
            return texts.TryGetValue(key, out text) ? text : null;
        }
    }
}
