/*
 * Loads and saves the deployment share settings kept in tsysConfig and tsysIPLocations. The first
 * Load overload just calls LoadPage, which fills the IP-range locations and default share rows and
 * flags passwords encrypted under a different key. The second Load opens the default-share editor
 * on a first request and saves through editshare on postback. editshare encrypts a new password
 * with the application's CredentialEncryption, stores it with that key's hash, refreshes the
 * cached config and writes a JsReturnObject as JSON to the response.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;
using System.Web.UI.WebControls;
using GARTATRO.Enums;
using GARTATRO.Exceptions;

namespace GARTATRO.CF
{
    public static class PackageShares
    {
        #region Load() - HARDWARE INVENTORY
        /// <summary>
        /// Method to load Software Deployment method
        /// </summary>
        /// <param name="iprangeLocations"></param>
        /// <param name="packageShare"></param>
        /// <param name="settings"></param>
        /// <param name="hasherror"></param>
        public static void Load(ref DataTable iprangeLocations, ref DataRow packageShare, ref DataRow settings, ref bool hasherror)
        {
            // The hardware inventory page uses the same data as LoadPage, so this overload only
            // forwards its arguments.
            LoadPage(ref iprangeLocations, ref packageShare, ref settings, ref hasherror);
        }
        #endregion

        #region Load() - DEPLOYMENT
        /// <summary>
        /// Method to load deployment default package share
        /// </summary>
        /// <param name="packageShare"></param>
        /// <param name="passwordEmpty"></param>
        public static void Load(ref DataRow packageShare, ref bool passwordEmpty)
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            if (page.IsPostBack)
            {
                // The action field must be present, since ToLower on a missing value throws. Only
                // editshare is handled; other actions do nothing.
                switch (context.Request["action"].ToLower())
                {
                    case "editshare": editshare();
                        break;
                }
            }
            else
            {
                // On a first request editshare only fills the form with the stored share, username
                // and whether a password exists.
                switch (context.Request["action"].ToLower())
                {
                    case "editshare":
                        LoadEditDefaultShare(ref packageShare, ref passwordEmpty);
                        break;
                }
            }
        }
        #endregion

        #region editshare ()
        /// <summary>
        /// Modify sofware deployment share location
        /// </summary>
        private static void editshare()
        {
            HttpContext context = HttpContext.Current;

            Page page = (Page)HttpContext.Current.Handler;

            // instance of our webservice return object
            JsReturnObject jso = new JsReturnObject();

            // try the input
            try
            {
                string share = context.Request["share"];
                string name = context.Request["name"];
                string password = context.Request["password"];
                // The cipher and the key hash both come from the CredentialEncryption object in
                // Application state, so the stored password and its hash belong to the same key.
                string encryptedPassword = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher().Encrypt(password);
                int? hash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

                string passwordempty = "0";
                // "*****" is what the form posts when the password is left unchanged. Then only
                // share and name are updated, and the stored password and hash stay. Any other
                // value is taken as a new password and must not be empty.
                if (password != "*****")
                {
                    // passwordempty goes back to the page as "1" when a new password was stored
                    // and "0" when the old one was kept.
                    passwordempty = "1";
                    if (share == String.Empty)
                    {
                        throw new ArgumentException("Username can not be empty.");
                    }
                    if (password == String.Empty)
                    {
                        throw new ArgumentException("Password can not be empty.");
                    }

                    #region Update Database
                    // Like every tsysConfig update here, this has no WHERE clause and sets these
                    // values on all rows.
                    string sql = "UPDATE tsysConfig SET DefaultPackageShare = @share, DefaultShareUsername = @name " +
                        ", DefaultSharePassword = @password, DefaultShareKeyHash = @hash";

                    IDbDataParameter[] parameters = new IDbDataParameter[4];
                    parameters[0] = DB.NewDBParameter("@share", share);
                    parameters[1] = DB.NewDBParameter("@name", name);
                    parameters[2] = DB.NewDBParameter("@password", encryptedPassword);
                    // When the encryption object has no hash, NULL is stored in
                    // DefaultShareKeyHash.
                    parameters[3] = DB.NewDBParameter("@hash", !hash.HasValue ? DBNull.Value : (object)hash);

                    DB.ExecuteNonQuery(sql, parameters);
                    #endregion
                }
                else
                {
                    #region Update Database
                    string sql = "UPDATE tsysConfig SET DefaultPackageShare = @share, DefaultShareUsername = @name";

                    IDbDataParameter[] parameters = new IDbDataParameter[2];
                    parameters[0] = DB.NewDBParameter("@share", share);
                    parameters[1] = DB.NewDBParameter("@name", name);

                    DB.ExecuteNonQuery(sql, parameters);
                    #endregion
                }


                // log it
                AuditLog.Log(1, "Default package share settings altered (Deployment).", User.Current());

                // update the cache
                GARTATRO.Controllers.UpdateController.Update(UpdateItem.TsysConfig);

                // add to jso added rows
                var all = jso.AddedRows;
                // The page receives share, username and the password flag as one row.
                all.Add(new string[] { share, name, passwordempty });
            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }

        #endregion

        #region LoadPage() HardwareInventory
        /// <summary>
        /// Method to populate the dom on Software Deployment page
        /// </summary>
        /// <param name="iprangeLocations"></param>
        /// <param name="packageShare"></param>
        /// <param name="settings"></param>
        /// <param name="hasherror"></param>
        public static void LoadPage(ref DataTable iprangeLocations, ref DataRow packageShare, ref DataRow settings, ref bool hasherror)
        {

            // Fetch data
            iprangeLocations = DB.ExecuteDataset("Select * from tsysIPLocations WHERE LocationID <> -1");
            // Only the first tsysConfig row supplies the default share and the deployment run
            // mode.
            packageShare = DB.ExecuteDataset("SELECT DefaultPackageShare, DefaultShareUsername, DefaultSharePassword, DefaultShareKeyHash FROM tsysConfig").Rows[0];
            settings = DB.ExecuteDataset("SELECT DeploymentRunMode FROM tsysConfig").Rows[0];

            // For the IP Ranges, the username and password are taken from defaults
            foreach (DataRow row in iprangeLocations.Rows)
            {
                // Either the outdated password cannot be decrypted, or the update is already completed
                // --> stop nagging me!
                if (row["SharePassword"].ToString() == "" || row["ShareKeyHash"].ToString() == ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                {
                    // A blank password, or one whose ShareKeyHash equals the current key's hash,
                    // is replaced with an empty string in the loaded table only; nothing is
                    // written back.
                    row["SharePassword"] = "";
                }
                else
                {
                    // Any other row holds a password stored under a different key, so hasherror is
                    // set. It is never reset to false here, so the caller's starting value stands
                    // when every row matches.
                    hasherror = true;
                }
            }
        }
        #endregion

        #region LoadEditDefaultShare() DEPLOYMENT
        /// <summary>
        /// Method to fetch Deployment default package share data
        /// </summary>
        /// <param name="packageShare"></param>
        /// <param name="passwordEmpty"></param>
        public static void LoadEditDefaultShare(ref DataRow packageShare, ref bool passwordEmpty)
        {
            packageShare = DB.ExecuteDataset("SELECT DefaultPackageShare, DefaultShareUsername FROM tsysConfig").Rows[0];
            // Only whether a password is stored is reported, and packageShare does not include it;
            // an empty stored value sets passwordEmpty to true.
            passwordEmpty = string.IsNullOrEmpty(DB.ExecuteScalar("SELECT DefaultSharePassword FROM tsysConfig").ToString());
        }
        #endregion
    }
}
