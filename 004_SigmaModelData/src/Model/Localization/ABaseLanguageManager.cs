using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Sigma.Model.Data;

namespace Sigma.Model.Localization
{
    /// <summary>
    /// Display strings of the current language, each language with its own font face.
    /// </summary>
    public abstract class ABaseLanguageManager
    {
        protected LanguageID mCurrentLanguage = LanguageID.English;
        private readonly Dictionary<LanguageKey, String> mCache = new Dictionary<LanguageKey, String>();

        public LanguageID CurrentLanguage { get { return mCurrentLanguage; } }

        public virtual void ChangeLanguage(LanguageID lang)
        {
            lock (mCache)
            {
                mCurrentLanguage = lang;
                mCache.Clear();
            }
        }

        public String GetString(LanguageKey key)
        {
            lock (mCache)
            {
                String l_text;
                if (!mCache.TryGetValue(key, out l_text))
                {
                    l_text = LoadString(mCurrentLanguage, key);
                    mCache[key] = l_text;
                }
                return l_text;
            }
        }

        /// <summary>
        /// breakIntoLines puts each word on its own line, for the narrow tool buttons.
        /// </summary>
        public String GetString(LanguageKey key, bool breakIntoLines)
        {
            String l_text = GetString(key);
            return breakIntoLines ? l_text.Replace(" ", "\n") : l_text;
        }

        /// <summary>
        /// Wraps the text at word boundaries into lines of at most maxLineLength characters.
        /// </summary>
        public String GetString(LanguageKey key, int maxLineLength)
        {
            String l_text = GetString(key);
            if (maxLineLength <= 0 || l_text.Length <= maxLineLength) { return l_text; }
            StringBuilder l_sb = new StringBuilder();
            int l_lineLen = 0;
            foreach (String l_word in l_text.Split(' '))
            {
                if (l_lineLen > 0 && l_lineLen + 1 + l_word.Length > maxLineLength)
                {
                    l_sb.Append('\n');
                    l_lineLen = 0;
                }
                else if (l_lineLen > 0)
                {
                    l_sb.Append(' ');
                    l_lineLen++;
                }
                l_sb.Append(l_word);
                l_lineLen += l_word.Length;
            }
            return l_sb.ToString();
        }

        /// <summary>
        /// The font face of the current language (the CJK languages need their own faces).
        /// </summary>
        public String GetCurrentFontString()
        {
            switch (mCurrentLanguage)
            {
                case LanguageID.KO: return "Gulim";
                case LanguageID.ZH_TW: return "MingLiU";
                case LanguageID.ZH_CN: return "SimSun";
                case LanguageID.JA: return "MS Gothic";
                default: return "Arial";
            }
        }

        /// <summary>
        /// Frees the strings held since the last language change; they are looked up again when
        /// next asked for.
        /// </summary>
        public void StringArrayCleanUp()
        {
            lock (mCache) { mCache.Clear(); }
        }

        protected abstract String LoadString(LanguageID lang, LanguageKey key);

        /// <summary>
        /// "deviceLengthUnit" reads "Length unit" after its group prefix is
        /// dropped; "RESET_PROBE" reads "Reset probe".
        /// </summary>
        public static String TextFromKeyName(LanguageKey key)
        {
            String l_name = key.ToString().TrimStart('_');
            foreach (String l_prefix in new String[] { "header", "device", "misc", "MSG_", "LS_", "UI_" })
            {
                if (l_name.StartsWith(l_prefix, StringComparison.Ordinal) && l_name.Length > l_prefix.Length)
                {
                    l_name = l_name.Substring(l_prefix.Length);
                    break;
                }
            }
            StringBuilder l_sb = new StringBuilder();
            for (int i = 0; i < l_name.Length; i++)
            {
                char c = l_name[i];
                if (c == '_') { l_sb.Append(' '); continue; }
                if (i > 0 && char.IsUpper(c) && char.IsLower(l_name[i - 1])) { l_sb.Append(' '); }
                l_sb.Append(c);
            }
            String l_text = l_sb.ToString().Trim().ToLowerInvariant();
            return l_text.Length == 0 ? l_text : char.ToUpperInvariant(l_text[0]) + l_text.Substring(1);
        }
    }

    /// <summary>
    /// The language manager the unit runs with: a language's text of each key comes from its text
    /// table (Texts/DE.txt and so on, embedded in SigmaModel: UTF-8 lines of KEY=text, named by
    /// LanguageID); a key its table lacks, and every key in English, reads in English.
    /// </summary>
    public class LanguageManager : ABaseLanguageManager
    {
        private readonly Dictionary<LanguageID, Dictionary<LanguageKey, String>> mTables = new Dictionary<LanguageID, Dictionary<LanguageKey, String>>();

        protected override String LoadString(LanguageID lang, LanguageKey key)
        {
            String l_text;
            if (lang != LanguageID.English && GetTable(lang).TryGetValue(key, out l_text)) { return l_text; }
            if (LanguageKeyEnglish.Texts.TryGetValue(key, out l_text)) { return l_text; }
            return TextFromKeyName(key);
        }

        /// <summary>
        /// The language's text table, read once; lines that are not KEY=text of a known key
        /// (comments, blank lines) are skipped.
        /// </summary>
        private Dictionary<LanguageKey, String> GetTable(LanguageID lang)
        {
            Dictionary<LanguageKey, String> l_table;
            if (mTables.TryGetValue(lang, out l_table)) { return l_table; }
            l_table = new Dictionary<LanguageKey, String>();
            Stream l_stream = typeof(LanguageManager).Assembly.GetManifestResourceStream("Sigma.Model.Localization.Texts." + lang + ".txt");
            if (l_stream != null)
            {
                using (StreamReader l_reader = new StreamReader(l_stream, Encoding.UTF8))
                {
                    String l_line;
                    while ((l_line = l_reader.ReadLine()) != null)
                    {
                        int l_eq = l_line.IndexOf('=');
                        LanguageKey l_key;
                        if (l_eq > 0 && Enum.TryParse(l_line.Substring(0, l_eq).Trim(), out l_key))
                        {
                            l_table[l_key] = l_line.Substring(l_eq + 1).Trim();
                        }
                    }
                }
            }
            mTables[lang] = l_table;
            return l_table;
        }
    }

    public static class LanguageDictionary
    {
        private static readonly Dictionary<LanguageID, String> mNames = new Dictionary<LanguageID, String>
        {
            { LanguageID.English, "English" }, { LanguageID.FR, "Français" }, { LanguageID.DE, "Deutsch" },
            { LanguageID.ES, "Español" }, { LanguageID.IT, "Italiano" }, { LanguageID.PT, "Português" },
            { LanguageID.NL, "Nederlands" }, { LanguageID.PL, "Polski" }, { LanguageID.RU, "Русский" },
            { LanguageID.TR, "Türkçe" }, { LanguageID.SV, "Svenska" }, { LanguageID.KO, "한국어" },
            { LanguageID.ZH_TW, "繁體中文" }, { LanguageID.ZH_CN, "简体中文" }, { LanguageID.JA, "日本語" },
        };

        public static String GetCurrentStringLanguageFromLanguageIdEnum(LanguageID lang)
        {
            String l_name;
            return mNames.TryGetValue(lang, out l_name) ? l_name : lang.ToString();
        }
    }
}
