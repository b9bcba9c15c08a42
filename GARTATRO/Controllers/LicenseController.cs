/*
 * Manages agent license keys stored in htblagentlicenses and handles the web requests that add,
 * edit and delete them. GetAgentLicenses is the only reader of that table: it loads every row into
 * an id-to-key map and deletes rows whose key repeats. The lookup and duplicate-check helpers go
 * through it. The three handlers read their fields from HttpContext.Current.Request, test the key
 * through the current user's License, write to the table, and always reply by writing a
 * JsReturnObject as JSON to the current Page's response. The add and edit handlers also write to
 * session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using System.Web;
using System.Web.UI;
using System.Data;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using s = GARTATRO.CF;

namespace GARTATRO.Controllers
{
    public static class LicenseController
    {
        /// <summary>
        /// Returns null when no row has licenseId, because TryGetValue overwrites the String.Empty
        /// start value with default(string) on a miss. It calls GetAgentLicenses, so the duplicate
        /// cleanup runs here too.
        /// </summary>
        public static string GetAgentLicenseKeyById(string licenseId)
        {
            String key = String.Empty;
            GetAgentLicenses().TryGetValue(licenseId, out key);
            return key;
        }

        /// <summary>
        /// Returns every id/key pair whose stored key equals the trimmed key, ignoring case, so
        /// stored "AbC" matches input " abc ". An empty result means the key is free. A null key
        /// makes Trim throw.
        /// </summary>
        internal static Dictionary<string, string> FindAgentLicenses(string key)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in GetAgentLicenses())
            {
                if (string.Equals(pair.Value, key.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    dictionary.Add(pair.Key, pair.Value);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Same search, but skips the row whose id is licenseId, so an edit is not reported as
        /// clashing with its own key. Ids are compared as strings, so 7 is compared with "7".
        /// </summary>
        internal static Dictionary<string, string> FindAgentLicenses(string key, int licenseId)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in GetAgentLicenses())
            {
                if (pair.Key != licenseId.ToString() && string.Equals(pair.Value, key.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    dictionary.Add(pair.Key, pair.Value);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Maps trimmed licenseId to trimmed key, comparing ids without regard to case. When a key
        /// was already seen, the later row's id is queued for deletion, so the first row returned
        /// for each key survives. Every call can therefore write to the database.
        /// </summary>
        internal static Dictionary<string, string> GetAgentLicenses()
        {
            
            Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            
            List<string> keysToRemove = new List<string>();
            DataTable table = DB.ExecuteDataset("SELECT [key], [licenseId] FROM htblagentlicenses");
            
            foreach (DataRow row in table.Rows)
            {
                var licenseId = row["licenseid"].ToString().Trim();
                var licenseKey = row["key"].ToString().Trim();
                
                // ContainsValue uses the default case-sensitive string comparison, so keys that
                // differ only in case are both kept here.
                if (dictionary.ContainsValue(licenseKey))
                {
                    keysToRemove.Add(licenseId);
                }
                else if (!dictionary.ContainsKey(licenseId))
                {
                    // A repeated id with a new key is skipped, not deleted.
                    dictionary.Add(licenseId, licenseKey);
                }
            }

            //remove duplicates from DB
            foreach (string key in keysToRemove)
            {
                // Deletion is by id, so every row with that id is removed, including one whose id
                // is in the returned map.
                string sql = "DELETE FROM htblagentlicenses WHERE [licenseid]=@p1";
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", key));
            }

            return dictionary;
        }

        /// <summary>
        /// Tests licensekey both as an agent key and through a License(true) object. If the agent
        /// test calls it invalid, the key goes to s.LicenseSaveKey.AddKey; otherwise it is inserted
        /// into htblagentlicenses.
        /// </summary>
        internal static void AddLicenseKey()
        {
           
            JsReturnObject jsObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            
            // Holds one null entry unless the agent branch replaces it with the new id.
            string[] addedRow = new string[1];

            try
            {
                string key = context.Request["licensekey"];

                KeyValuePair<LicenseStatus, string> agentLicenseKey = User.Current().License.TestAgentLicense(key);
                License ralvorixLicense = new License(true);
                ralvorixLicense.TestLicense(key);

                if (agentLicenseKey.Key == LicenseStatus.InvalidKey && ralvorixLicense.Status == LicenseStatus.InvalidKey)
                {
                    throw new Exception("Invalid key.");
                }

                // Here the License(true) test returned something other than InvalidKey. Banned and
                // ExpiredKey are refused, and any other status is saved.
                if (agentLicenseKey.Key == LicenseStatus.InvalidKey)
                {
                    if (ralvorixLicense.Status == LicenseStatus.Banned)
                    {
                        throw new Exception("Blocked key.");
                    }
                    if (ralvorixLicense.Status == LicenseStatus.ExpiredKey)
                    {
                        throw new Exception("Expired key.");
                    }

                    s.LicenseSaveKey.AddKey();
                    AuditLog.Log(2, "Added new license key. (Your Ralvorix license).", User.Current());
                }
                else
                {
                    if (agentLicenseKey.Key == LicenseStatus.Banned)
                    {
                        throw new Exception("Blocked key.");
                    }
                    if (agentLicenseKey.Key == LicenseStatus.ExpiredKey)
                    {
                        throw new Exception("Expired key.");
                    }

                    // Runs after the status checks, so a blocked duplicate reports "Blocked key.".
                    var licenseValue = FindAgentLicenses(key);

                    if (0 < licenseValue.Count)
                    {
                        throw new CustomException("This key is already in use.", "");
                    }
                    
                    string sql = "INSERT INTO htblagentlicenses ([key]) VALUES(@p1)";
                    int identity;
                    DB.ExecuteInsert(sql, out identity, DB.NewDBParameter("@p1", key));

                    addedRow = new string[] { identity.ToString() };
                    
                    //add to session if we are changing the agentversion
                    context.Session["gogo"] = agentLicenseKey.Value;
                    AuditLog.Log(2, "Added new license key. (Agent license).", User.Current());
                }

                User.Current().License.Refresh();
                jsObject.AddedRows.Add(addedRow);
            }
            catch (Exception ex)
            {
                // This is an exact type test. A CustomException, which carries a message for the
                // user, is not logged to file. Any other exception, including a subclass, is
                // logged. Either way the message is returned with Error set.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsObject.Error = true;
                jsObject.Emsg = ex.Message;
            }
            page.Response.Write(jsObject.GetJson());
        }

        /// <summary>
        /// Deletes the row with the given id. A missing or non-numeric id makes int.Parse throw,
        /// which is logged and returned as an error. An id with no row still gets "ok".
        /// </summary>
        internal static void DeleteAgentLicense()
        {
            JsReturnObject jsObject = new JsReturnObject();            
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                int id = int.Parse(context.Request["id"]);

                string sql = "DELETE FROM htblagentlicenses WHERE licenseid=@p1";
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id));

                User.Current().License.Refresh();
                jsObject.AddedRows.Add(new string[] { "ok" });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsObject.Error = true;
                jsObject.Emsg = ex.Message;
            }
            page.Response.Write(jsObject.GetJson());
        }

        /// <summary>
        /// The duplicate check, which excludes row id, runs before the agent test, so an in-use key
        /// is reported as in use even when it is also invalid. Only the agent test applies here, so
        /// a key that would pass only the License(true) test is refused as invalid.
        /// </summary>
        internal static void EditAgentLicense()
        {
            JsReturnObject jsObject = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                int id = int.Parse(context.Request["id"]);
                string key = context.Request["licensekey"];

                var licenseValue = FindAgentLicenses(key, id);
                if (0 < licenseValue.Count)
                {
                    throw new CustomException("This key is already in use.", "");
                }

                string[] addedRow;
                KeyValuePair<LicenseStatus, string> agentLicenseKey = User.Current().License.TestAgentLicense(key);
                
                if(agentLicenseKey.Key == LicenseStatus.InvalidKey) {
                    throw new Exception("Invalid key.");
                }
                if (agentLicenseKey.Key == LicenseStatus.Banned)
                {
                    throw new Exception("Blocked key.");
                }
                if (agentLicenseKey.Key == LicenseStatus.ExpiredKey)
                {
                    throw new Exception("Expired key.");
                }

                string sql = "UPDATE htblagentlicenses SET [key]=@p1 WHERE licenseid=@p2";
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", key), DB.NewDBParameter("@p2", id));

                addedRow = new string[] { id.ToString() };

                User.Current().License.Refresh();
                AuditLog.Log(2, "Edited agent license key.", User.Current());

                context.Session["gogo"] = agentLicenseKey.Value;
                jsObject.AddedRows.Add(addedRow);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsObject.Error = true;
                jsObject.Emsg = ex.Message;
            }
            page.Response.Write(jsObject.GetJson());
        }




    }
}
