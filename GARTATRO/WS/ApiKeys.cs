/*
 * Handles admin requests that list, add, edit and delete rows of the tsysApiKeys table. The
 * parameterless Load does a permission check, then reads the "action" request value and passes the
 * request to one private handler. Each handler reads its inputs from the request and runs one
 * parameterized statement through DB. It then writes a JsReturnObject as JSON to the page
 * response, with Error and Emsg set if anything threw. Load(ref DataTable) is a separate read path
 * that replaces the caller's table with all keys ordered by description.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;

namespace GARTATRO.WS
{
    public class ApiKeys
    {
        #region Loads

        /// <summary>
        /// Load Ajax
        /// </summary>
        public static void Load()
        {
            var context = HttpContext.Current;
            var page = (System.Web.UI.Page) HttpContext.Current.Handler;
            
            // The EditConfiguration check comes before the action is read, so it applies to every
            // action, including an unknown or missing one.
            User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

            switch (context.Request["action"])
            {
                case "addapikey":
                    // Add and edit only run on a postback; a request that is not a postback
                    // returns with nothing written to the response.
                    if (!page.IsPostBack)
                        return;
                    AddApiKey();
                    break;
                case "deleteapikey":
                    // Delete checks the HTTP method directly instead, so any POST runs it whether
                    // or not the page counts it as a postback. Any other method returns with an
                    // empty response.
                    if (context.Request.HttpMethod != "POST")
                        return;
                    DeleteApiKey();
                    break;
                case "editapikey":
                    if (!page.IsPostBack)
                        return;
                    EditApiKey();
                    break;
                default:
                    // An absent or unrecognised action gets this plain-text reply rather than
                    // JSON.
                    context.Response.Write("Invalid action.");
                    break;
            }
        }

        /// <summary>
        /// Load API keys
        /// </summary>
        /// <param name="keys">api keys</param>
        public static void Load(ref DataTable keys)
        {
            // The table reference is replaced rather than filled, so the table the caller passed
            // in is discarded.
            GetApiKeys(ref keys);
        }
        #endregion
        #region offline functions
        /// <summary>
        /// Retrieves the API keys
        /// CONDITIONS: user must have edit configuration permission.
        /// </summary>
        /// <param name="response">shared dataset</param>
        private static void GetApiKeys(ref DataTable response)
        {
            // The ref parameter receives a new table holding every column of every key row, sorted
            // by description.
            response = DB.ExecuteDataset("SELECT * FROM tsysApiKeys ORDER BY description");
        }

        /// <summary>
        /// AddApiKey
        /// Adds a new API key to the tsysApiKeys table.
        /// </summary>
        private static void AddApiKey()
        {
            #region initialize
            var page = (System.Web.UI.Page) HttpContext.Current.Handler;

            var context = HttpContext.Current;
            var response = new JsReturnObject();
            var description = "";
            var newApikey = "";
            IDbDataParameter[] parameters;
            #endregion
            try
            {
                description = context.Request["description"];
                // Missing form values arrive as null and are passed to NewDBParameter unchanged.
                newApikey = context.Request["apikey"];

                #region Insert into database
                var insert = "INSERT tsysApiKeys ([key], description) VALUES (@p1,@p2)";
                parameters = new[] {DB.NewDBParameter("@p1", newApikey), DB.NewDBParameter("@p2", description)};
                int id;
                // The identity of the new row comes back through the out parameter. It becomes the
                // third element of the row sent to the client, since edit and delete address a key
                // by that numeric id.
                DB.ExecuteInsert(insert, out id, parameters);

                response.AddedRows.Add(new[] {description, newApikey, id.ToString()});
                #endregion
            }
            catch (Exception ex)
            {
                // This is an exact type comparison, so only a plain CustomException skips the log
                // file; subclasses of it and all other exceptions are logged. In every case the
                // message goes back to the client in Emsg.
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex, "");

                response.Error = true;
                response.Emsg = ex.Message;
            }
            #region return response
            // The JSON is written whether the insert succeeded or failed.
            page.Response.Write(response.GetJson());
            #endregion
        }

        /// <summary>
        /// DeleteApiKey
        /// Delete an API key in the tsysApiKeys table.
        /// </summary>
        private static void DeleteApiKey()
        {
            #region initialize
            var page = (System.Web.UI.Page) HttpContext.Current.Handler;

            var context = HttpContext.Current;
            var response = new JsReturnObject();
            IDbDataParameter[] parameters;
            #endregion
            try
            {
                // A missing or non-numeric keyid makes int.Parse throw before the delete runs, and
                // the catch turns that into an error response.
                var keyId = int.Parse(context.Request["keyid"]);

                #region Delete from database
                var delete = "DELETE FROM tsysApiKeys WHERE [keyid] = @p1";
                parameters = new[] {DB.NewDBParameter("@p1", keyId)};
                // The affected row count is not checked, so an id that matches no row still
                // produces a success response.
                DB.ExecuteNonQuery(delete, parameters);
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex, "");

                response.Error = true;
                response.Emsg = ex.Message;
            }
            #region return response
            page.Response.Write(response.GetJson());
            #endregion
        }

        /// <summary>
        /// EditApiKey
        /// Edit an API key in the tsysApiKeys table.
        /// </summary>
        private static void EditApiKey()
        {
            #region initialize
            var page = (System.Web.UI.Page) HttpContext.Current.Handler;

            var context = HttpContext.Current;
            var response = new JsReturnObject();
            string description;
            string newApikey;
            IDbDataParameter[] parameters;
            #endregion
            try
            {
                description = context.Request["description"];
                newApikey = context.Request["apikey"];
                // Edit addresses the key by the "id" request value, while delete reads "keyid".
                var id = int.Parse(context.Request["id"]);

                #region Update database
                var update = "UPDATE tsysApiKeys SET description = @p1, [key] = @p2 WHERE [keyid] = @p3";
                parameters = new[]
                             {
                                 DB.NewDBParameter("@p1", description), DB.NewDBParameter("@p2", newApikey),
                                 DB.NewDBParameter("@p3", id)
                             };
                DB.ExecuteNonQuery(update, parameters);

                // The echoed row holds only the description and key, unlike the add response,
                // which also carries the id.
                response.AddedRows.Add(new[] {description, newApikey});
                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex, "");

                response.Error = true;
                response.Emsg = ex.Message;
            }
            #region return response
            page.Response.Write(response.GetJson());
            #endregion
        }
        #endregion
    }
}
