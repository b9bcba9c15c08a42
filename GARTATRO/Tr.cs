/*
 * Looks up display texts in a cached table keyed by their lowercased, tab- and newline-free form,
 * and fills that table from tab-separated files named lang_{Code}.cfg under ~/lang. The public Do
 * overloads pick a language, then DoEncoded gets the raw translation from the private Do and
 * encodes it for HTML, attributes, URLs or JavaScript. A text not yet in the table is added at
 * once, with the text itself as every language's value, and is appended to each language file when
 * the container's AddLanguage flag is set. BuildLanguageDictionary loads the English file first,
 * because its new keys decide which lines the other files receive and keep.
 */
using System;
using System.Web;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GARTATRO
{
    /// <summary>
    /// This class gives access to the translations, which are kept in a cached table.
    /// If there is no translation for a text, the text is added to the table and, when enabled, to the language files.
    /// </summary>
    public static class Tr
    {
        /// <summary>
        /// Returns the translation of the text in the given language. If there is no translation,
        /// the text is added to the table and, when enabled, to the language files.
        /// </summary>
        public static String Do(String text, GARTATRO.Enums.Language lang, TranslationEncoding encoding = TranslationEncoding.Html, params object[] parameterValues)
        {
            // Passing parameterValues as an array hands it on unchanged rather than wrapping it as
            // one parameter.
            return DoEncoded(text, lang, encoding, parameterValues);
        }

        /// <summary>
        /// Picks the language from the request: a session holding "webuser" uses the current user's
        /// language, otherwise a UserSettings cookie's "language" value, otherwise English.
        /// </summary>
        public static String Do(String text, TranslationEncoding encoding = TranslationEncoding.Html, params object[] parameterValues)
        {
            HttpContext c = HttpContext.Current;
            Enums.Language lang = GARTATRO.Enums.Language.Eng;
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["webuser"] != null)
            {
                lang = GARTATRO.User.Current().Lang;
            }
            else if (c != null && c.Request.Cookies["UserSettings"] != null)
            {
                // The cookie value must be an integer string; int.Parse throws on anything else,
                // and the number is cast to the enum without a range check.
                lang = (Enums.Language)int.Parse(c.Request.Cookies["UserSettings"]["language"]);
            }

            return DoEncoded(text, lang, encoding, parameterValues);
        }

        private static String DoEncoded(String text, GARTATRO.Enums.Language lang, TranslationEncoding encoding, object[] parameterValues)
        {
            // This resolves to the private three-argument Do, because an object[] cannot convert
            // to TranslationEncoding, so it does not recurse into the public overload.
            String translation = Do(text, lang, parameterValues);

            switch (encoding)
            {
                case TranslationEncoding.Url:
                    translation = HttpUtility.UrlEncode(translation);
                    break;
                case TranslationEncoding.Javascript:
                    translation = HttpUtility.JavaScriptStringEncode(translation);
                    break;
                case TranslationEncoding.None:
                    break;
                case TranslationEncoding.HTMLAttribute:
                    translation = HttpUtility.HtmlAttributeEncode(translation);
                    break;
                // Html and any value not listed above both get HTML encoding.
                default:
                    translation = HttpUtility.HtmlEncode(translation);
                    break;
            }

            return translation;
        }

        /// <summary>
        /// Returns the unencoded translation: the key is the stripped, lowercased text, the
        /// language's entry is used if it is non-empty, otherwise the English one, and %1, %2 and
        /// so on are then filled in from parameterValues.
        /// </summary>
        private static String Do(String text, GARTATRO.Enums.Language lang, object[] parameterValues)
        {
            HttpContext c = HttpContext.Current;
            String translation = null;

            GARTATRO.Models.TranslationContainer translations = (GARTATRO.Models.TranslationContainer)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TranslationContainer);

            text = Strip_tabs_and_returns(text);
            String LowerText = text.ToLower();

            if (!translations.Translations.ContainsKey(LowerText))
            {
                Dictionary<int, GARTATRO.Models.LanguageModel> m_OLangugages = (Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages);

                // The lock spans both the table insert and the file appends, so concurrent
                // requests do not write the same new text twice or interleave lines.
                HttpContext.Current.Application.Lock();
                translations.Translations[LowerText] = new Translation { Key = text };
                foreach (KeyValuePair<int, GARTATRO.Models.LanguageModel> language in m_OLangugages)
                {
                    ((Translation)translations.Translations[LowerText]).Trans[language.Value.Id] = text;
                    if (translations.AddLanguage)
                    {
                        StreamWriter w2 = new StreamWriter(
                            HttpContext.Current.Server.MapPath("~/lang/") +
                            String.Format("/lang_{0}.cfg", language.Value.Code),
                            true, System.Text.Encoding.UTF8);
                        // Each file gets the lowercased key and a tab; only the language with Id 1
                        // also gets the text as its value, while the others are left blank to be
                        // translated.
                        w2.WriteLine(LowerText + "\t" + (language.Value.Id == 1 ? text : ""));
                        w2.Close();
                    }
                }
                HttpContext.Current.Application.UnLock();
            }

            // Trans is indexed by the numeric enum value, which must match the Id used when the
            // slots were filled.
            translation = ((Translation)translations.Translations[LowerText]).Trans[Convert.ToInt32(lang)];
            if (String.IsNullOrEmpty(translation))
            {
                translation = ((Translation)translations.Translations[LowerText]).Trans[Convert.ToInt32(GARTATRO.Enums.Language.Eng)];
            }
            // Placeholders are numbered from 1: with "Page %1 of %2" and values 3 and 7 the result
            // is "Page 3 of 7". A null value throws on ToString.
            for (int i2 = 0; i2 < parameterValues.Count(); i2++)
            {
                int Param = i2 + 1;
                translation = Strings.Replace(translation, "%" + Param, parameterValues[i2].ToString());
            }

            if (String.IsNullOrEmpty(translation))
            {
                translation = text;
            }
            // The TextToJunk and TextToXX flags on the container replace the normal result: the
            // first appends a fixed run of special characters and a script element repeating the
            // translation, the second returns a fixed placeholder string.
            if (translations.TextToJunk)
            {
                return translation + "&é\"\'<(§è>!çà)<script>alert(\'" + translation + "\');</script>";
            }
            else
            {
                if (translations.TextToXX)
                {
                    return "XXXXXXXXXX";
                }
                else
                {
                    return translation;
                }
            }
        }

        /// <summary>
        /// Fills the cached table from disk. Keys are taken as they appear in the files, which Do
        /// writes in lowercase. The ~/lang folder and the English file are created if missing.
        /// </summary>
        internal static void BuildLanguageDictionary()
        {
            HttpContext c = HttpContext.Current;


            Hashtable Translations = ((GARTATRO.Models.TranslationContainer)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TranslationContainer)).Translations;

            if (!System.IO.Directory.Exists(c.Server.MapPath("~/lang")))
            {
                System.IO.Directory.CreateDirectory(c.Server.MapPath("~/lang"));
            }

            List<String> newTextsEng = new List<String>();
            Dictionary<int, GARTATRO.Models.LanguageModel> m_OLangugages = (Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages);

            // The language with key 1 is treated as English; its file is the source of the key
            // list.
            GARTATRO.Models.LanguageModel eng = m_OLangugages[1];
            String file = String.Format("/lang_{0}.cfg", eng.Code);
            string path = c.Server.MapPath("~/lang/") + file;

            if (!System.IO.File.Exists(path)) { System.IO.File.Create(path).Close(); }

            StreamReader sr = new StreamReader(path, System.Text.Encoding.UTF8);

            String line;
            while ((line = sr.ReadLine()) != null)
            {
                String[] sLine = line.Split('\t');

                if (sLine is object && sLine.Length > 0)
                {
                    if (!string.IsNullOrEmpty(sLine[0]))
                    {
                        String key = sLine[0];
                        string translation = string.Empty;
                        if (sLine.Length > 1)
                        {
                            translation = sLine[1];
                        }

                        // Only keys not already in the table are recorded in newTextsEng; a key
                        // already present just gets its English value overwritten.
                        if (!Translations.ContainsKey(sLine[0]))
                        {
                            Translations[sLine[0]] = new Translation { Key = key };
                            newTextsEng.Add(key);
                        }
                        ((Translation)Translations[sLine[0]]).Trans[eng.Id] = translation;
                    }
                }

            }
            sr.Close();
            // Rewrites the English file so that only keys in newTextsEng remain, each once.
            removeEmptyLinesAndIndex(path, newTextsEng);

            foreach (GARTATRO.Models.LanguageModel language in m_OLangugages.Values)
            {
                file = String.Format("/lang_{0}.cfg", language.Code);
                path = c.Server.MapPath("~/lang/") + file;
                // A supported language without a file gets one seeded with every key in the table
                // and blank values, or an empty file if lang_ENG.cfg is absent.
                if (language.Supported && !System.IO.File.Exists(path))
                {
                    if (System.IO.File.Exists(c.Server.MapPath("~/lang/lang_ENG.cfg")))
                    {
                        addMissingLines(language.Code);
                    }
                    else
                    {
                        System.IO.File.Create(path).Close();
                    }
                }
                if (System.IO.File.Exists(path))
                {
                    List<String> newTextLang = new List<string>();
                    sr = new StreamReader(path, System.Text.Encoding.UTF8);

                    while ((line = sr.ReadLine()) != null)
                    {
                        String[] sLine = line.Split('\t');
                        if (sLine is object && sLine.Length > 0)
                        {
                            if (!string.IsNullOrEmpty(sLine[0]))
                            {
                                String key = sLine[0];
                                string translation = string.Empty;
                                if (sLine.Length > 1)
                                {
                                    translation = sLine[1];
                                }

                                // Lines whose key is not in the table are read but set no
                                // translation.
                                if (Translations.ContainsKey(sLine[0]))
                                {
                                    ((Translation)Translations[sLine[0]]).Trans[language.Id] = translation;
                                }

                                if (!newTextLang.Contains(key))
                                {
                                    newTextLang.Add(key);
                                }
                            }
                        }
                    }
                    sr.Close();

                    if (((GARTATRO.Models.TranslationContainer)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TranslationContainer)).AddLanguage)
                    {

                        // With AddLanguage on, each new English key missing from this file is
                        // appended with an empty value, and the file is then rewritten like the
                        // English one.
                        using (StreamWriter w2 = System.IO.File.AppendText(path))
                        {
                            foreach (String s in newTextsEng)
                            {
                                if (!newTextLang.Contains(s))
                                {
                                    w2.WriteLine(s + "\t");
                                }
                            }
                        }

                        removeEmptyLinesAndIndex(path, newTextsEng);
                    }
                }
            }
        }
        /// <summary>
        /// Appends every key currently in the table to the language's file as "key&lt;TAB&gt;",
        /// reopening the file in append mode for each key.
        /// </summary>
        private static void addMissingLines(String languageCode)
        {

            Hashtable Translations = ((GARTATRO.Models.TranslationContainer)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TranslationContainer)).Translations;
            foreach (Object key in Translations.Keys)
            {
                StreamWriter w2 = new StreamWriter(
                    HttpContext.Current.Server.MapPath("~/lang/") + String.Format("/lang_{0}.cfg", languageCode),
                    true, System.Text.Encoding.UTF8);
                w2.WriteLine(key + "\t");
                w2.Close();
            }
        }

        /// <summary>
        /// Tabs and line breaks are removed because each entry must fit on one tab-separated line
        /// of a language file.
        /// </summary>
        private static String Strip_tabs_and_returns(String t)
        {
            System.Text.StringBuilder t2 = new System.Text.StringBuilder();
            t2.Append(t);
            t2.Replace("\t", "");
            t2.Replace("\r", "");
            t2.Replace("\n", "");
            return t2.ToString();
        }

        /// <summary>
        /// Rewrites file p keeping only lines whose key is in engLines, one line per key. For a
        /// repeated key the first line is kept unless a later one has a non-blank value and the
        /// kept one is blank; for example "a&lt;TAB&gt;" followed by "a&lt;TAB&gt;X" keeps only
        /// "a&lt;TAB&gt;X". A repeat with no tab is always dropped.
        /// </summary>
        private static void removeEmptyLinesAndIndex(String p, List<String> engLines)
        {
            int i = 0;
            List<int> indexToRemove = new List<int>();
            string strLine;
            List<string> file = System.Linq.Enumerable.ToList(System.IO.File.ReadAllLines(p, System.Text.Encoding.UTF8));
            Dictionary<String, Object> newTranslations = new Dictionary<String, Object>();
            foreach (string s in file)
            {
                strLine = s.Split('\t')[0];
                if (engLines.Contains(strLine))
                {
                    String translation = "";
                    if (s.Split('\t').Length > 1)
                    {
                        translation = s.Split('\t')[1];
                        if (newTranslations.ContainsKey(strLine))
                        {
                            try
                            {
                                translation = s.Split('\t')[1];
                                dynamic d = newTranslations[strLine];
                                if (!string.IsNullOrWhiteSpace(Strip_tabs_and_returns(translation)) && string.IsNullOrWhiteSpace(Strip_tabs_and_returns(d.value)))
                                {
                                    indexToRemove.Add(d.index);
                                    newTranslations[strLine] = new { value = translation, index = i };
                                }
                                else
                                {
                                    indexToRemove.Add(i);
                                }
                            }
                            catch (Exception ex)
                            {
                                // If reading the earlier entry fails, the error is logged and the
                                // current line is neither marked nor recorded, so it stays in the
                                // file.
                                ErrorLogging.LogToFile(ex, "Translation: adding index to delete.");
                            }
                        }
                        else
                        {
                            newTranslations[strLine] = new { value = translation, index = i };
                        }
                    }
                    else if (newTranslations.ContainsKey(strLine))
                    {
                        indexToRemove.Add(i);
                    }
                    else
                    {
                        newTranslations[strLine] = new { value = translation, index = i };
                    }
                }
                else
                {
                    indexToRemove.Add(i);
                }
                i++;
            }

            // Indices are sorted highest first so that removing one line does not shift the
            // positions of those still to be removed.
            indexToRemove.Sort(delegate(int a, int b)
            {
                return (-1) * a.CompareTo(b);
            }
            );

            foreach (int index in indexToRemove)
            {
                file.RemoveRange(index, 1);
            }

            System.IO.File.WriteAllLines(p, file, System.Text.Encoding.UTF8);
        }

        /// This class holds the text and translations.
        public class Translation
        {
            /// <summary>
            /// The text in its original case, as first seen.
            /// </summary>
            public string Key;
            /// <summary>
            /// One slot per language, indexed by the language Id; the array has one more slot than
            /// the enum has names, so Ids from 0 up to that count fit.
            /// </summary>
            public string[] Trans = new string[System.Enum.GetNames(typeof(GARTATRO.Enums.Language)).Length + 1];
        }

        /// This enum specifies what type of encoding the translation shuld have.
        public enum TranslationEncoding
        {

            /// JavaScript encoded
            Javascript = 2,

            /// Url encoded
            Url = 3,

            /// Html encoded
            Html = 1,
            /// <summary>
            /// No encoding; the translation is returned as is.
            /// </summary>
            None = 0,

            /// Html attribute encoded
            HTMLAttribute = 4
        }
    }
}
