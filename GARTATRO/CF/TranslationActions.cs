/*
 * Serves the translation settings page's AJAX requests. Load checks the edit-configuration
 * permission, then picks a handler from the request's action value. Each handler writes JSON
 * straight to the response of the page handling the request. Most handlers pass the selected
 * language code to TranslationController. tblTranslations instead rewrites that language's
 * tab-separated file under ~/lang/ itself, then patches the cached translation container. Every
 * handler catches its own exceptions, logs those that are not CustomException, and returns the
 * message as JSON rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static class TranslationActions
    {
        /// <summary>
        /// The role check runs before dispatch. An action value that is missing or matches no case
        /// reaches no handler, so the request writes nothing.
        /// </summary>
        public static void Load(Object sender, EventArgs e)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            switch (context.Request["action"])
            {
				case "getTranslation":
					getTranslation();
					break;
                case "tblTranslations":
                    tblTranslations();
                    break;
                case "enableLanguage":
                    enableLanguage();
                    break;
                case "getDefaultLanguage":
                    getDefaultLanguage();
                    break;
                case "updateDefaultLanguage":
                    updateDefaultLanguage();
                    break;
            }
        }

        /// <summary>
        /// On success nothing is written to the response. Only a failure produces a body, the
        /// Error/message pair built in the catch.
        /// </summary>
        private static void updateDefaultLanguage()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            try {
                var languageCode = context.Request["selectedLanguageCode"];
                TranslationController.UpdateDefaultLanguage(languageCode);
            } catch (Exception ex) {
                     // The check compares exact types, so only a plain CustomException skips the
                     // log file. A subclass of it, like any other exception, is logged before its
                     // message is returned.
                     if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) ErrorLogging.LogToFile(ex);
                    // Newtonsoft serializes a KeyValuePair as an object with Key and Value, e.g.
                    // {"Key":"Error","Value":"<message>"}. The client has to tell this apart from
                    // a normal reply.
                    var error = new KeyValuePair<string, string>("Error", ex.Message);
                    page.Response.Write(JsonConvert.SerializeObject(error));
            }
        }

        /// <summary>
        /// Whatever GetDefaultLanguage returns is serialized as the whole response. On failure the
        /// same Error pair is written instead.
        /// </summary>
        private static void getDefaultLanguage()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            try
            {
                var defaultLanguage = TranslationController.GetDefaultLanguage();
                page.Response.Write(JsonConvert.SerializeObject(defaultLanguage));
            }
            catch (Exception ex) 
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) 
                    ErrorLogging.LogToFile(ex);
                
                var error = new KeyValuePair<string, string>("Error", ex.Message);
                page.Response.Write(JsonConvert.SerializeObject(error));
            }
        }

        /// <summary>
        /// Both request values reach UpdateLanguage as raw strings. languageEnabled is not parsed
        /// here, and a successful call writes no body.
        /// </summary>
        private static void enableLanguage()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            try
            {
                var languageCode = context.Request["selectedLanguageCode"];
                var languageEnabled = context.Request["languageEnabled"];
                TranslationController.UpdateLanguage(languageCode, languageEnabled);

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex);

                var error = new KeyValuePair<string, string>("Error", ex.Message);
                page.Response.Write(JsonConvert.SerializeObject(error));
            }
        }

        /// <summary>
        /// A DataTable serializes as a JSON array with one object per row, keyed by column name.
        /// </summary>
        private static void getTranslation()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            try
            {
                var languageCode = context.Request["selectedLanguageCode"];
                DataTable translations = TranslationController.GetTranslationsByLanguage(languageCode);
                page.Response.Write(JsonConvert.SerializeObject(translations));
            }
            catch (Exception ex) 
            {
                 if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) 
                    ErrorLogging.LogToFile(ex);
                
                 var error = new KeyValuePair<string, string>("Error", ex.Message);
                 page.Response.Write(JsonConvert.SerializeObject(error));
            }        
        }

        /// <summary>
        /// Saves one edited translation. The key's line in lang_&lt;code&gt;.cfg is replaced or
        /// appended, the file is rewritten whole, and the cached text for that key and language is
        /// set. The reply always goes through JsReturnObject.
        /// </summary>
        private static void tblTranslations()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            JsReturnObject ret = new JsReturnObject();
            try
            {
                string languageCode = context.Request["selectedLanguageCode"];
                // The key is URL-decoded before matching. The value only has its angle brackets
                // escaped, e.g. "a<b>" becomes "a&lt;b&gt;", and that form goes to both the file
                // and the cache.
                string key = System.Web.HttpUtility.UrlDecode(context.Request["key"]);
                string value = context.Request["value"].Replace("<", "&lt;").Replace(">", "&gt;");
                string langFolder = Path.GetFullPath(context.Server.MapPath("~/lang/")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string path = context.Server.MapPath("~/lang/") + string.Format("/lang_{0}.cfg", languageCode);
                // The resolved file's directory must equal the lang folder, ignoring case. For a
                // code such as "../x" the file lands in a subfolder named "lang_..", the
                // directories differ, and the request fails with "Invalid language code." before
                // any file is read or written.
                if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(path)), langFolder, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("Invalid language code.");
                string output = "";

                // The container is fetched before the file write and patched only after it. A
                // failed write therefore leaves the cache unchanged.
                TranslationContainer translationReader = (TranslationContainer)CacheController.GetFromCache(CacheItem.TranslationContainer);
                
                if (File.Exists(path))
                {
                    output = File.ReadAllText(path, Encoding.UTF8);
                    // Splitting on \n alone leaves a trailing \r on CRLF lines. That \r is removed
                    // below, so every kept line is written back with exactly one \r\n.
                    string[] lines = output.Split(new string[] { "\n" }, StringSplitOptions.None);
                    bool found = false;
                    output = "";
                    foreach (string line in lines)
                    {
                        string trimmedLine = line;
                        // Only zero-length pieces are skipped: the piece after a final newline,
                        // and blank lines in LF-only files. A blank CRLF line is "\r", so it
                        // survives as an empty line.
                        if (!string.IsNullOrEmpty(line))
                        {
                            if (Strings.Right(line, 1) == "\r")
                                trimmedLine = Strings.Mid(line, 0, line.Length - 1);
                            // The key must be followed by a tab, so key "Save" does not match a
                            // line starting "SaveAs\t". Every matching line is replaced, so
                            // duplicate keys in the file all get the new value.
                            if (trimmedLine.StartsWith(key + "\t"))
                            {
                                output += key + "\t" + value + "\r\n";
                                found = true;
                            }
                            else
                                output += trimmedLine + "\r\n";
                        }
                    }
                    // A key absent from an existing file is appended at the end. The else branch
                    // below covers a missing file by creating it with just this line.
                    if (!found)
                        output += key + "\t" + value + "\r\n";
                                
                }
                else
                    output = key + "\t" + value + "\r\n";

                // The file is always written as UTF-8 with CRLF endings, whatever endings it had
                // before.
                System.IO.File.WriteAllText(path, output, Encoding.UTF8);

                // The language id is found by matching the code in the cached language dictionary.
                // If no language has this code, FirstOrDefault yields a pair with a null Value and
                // reading Id throws. The request then reports an error even though the file above
                // was already written.
                int languageId = ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.Languages)).FirstOrDefault(l => l.Value.Code == languageCode).Value.Id;

                // A key new to the cache gets an entry before its per-language text is set.
                if (!translationReader.Translations.ContainsKey(key)) 
                    translationReader.Translations[key] = new Tr.Translation() { Key = key };

                ((Tr.Translation)translationReader.Translations[key]).Trans[languageId] = value;

                // The stored, escaped value is echoed back as the single cell of the returned row.
                ret.AddedRows.Add(new[] { value });
            }
            catch (Exception ex) 
            {
                 if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) 
                     ErrorLogging.LogToFile(ex);
                
                ret.Error = true;
                ret.Emsg = ex.Message;
                // On failure the row carries the request's originalvalue instead of the new text.
                ret.AddedRows.Add(new[] {context.Request["originalvalue"]});
            }
            page.Response.Write(ret.GetJson());
        }
    }
}
