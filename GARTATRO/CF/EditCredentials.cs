/*
 * Loads a stored credential into an edit form on the first request and saves the edited form on
 * postback. On the first request it reads the row named by the CredID query value, fills the name
 * and login inputs, puts a masked placeholder into both password inputs and picks a type label and
 * icon. On postback it reads the posted fields, updates the row (encrypting a new password with
 * the cipher kept in application state), refreshes credential mappings and replies with the posted
 * field names as JSON.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;




namespace GARTATRO.CF
{
    public static class EditCredentials
    {

        /// <summary>
        /// The controls are passed by ref so the page's own instances are filled; only the
        /// first-request branch writes to them.
        /// </summary>
        public static void Load(ref HtmlInputText name, ref HtmlInputText login, ref HtmlGenericControl lblType, ref HtmlInputHidden txtCredID, ref HtmlInputText password1, ref HtmlInputText password2, ref HtmlImage credImage)
        {
            
            DataTable tb;

            Page thisForm = (Page)HttpContext.Current.Handler;
            if (!thisForm.IsPostBack)
            {

                // Without a CredID in the query string, the first request leaves every control as
                // it is.
                if (!(HttpContext.Current.Request.QueryString["CredID"] == null))
                {

                    string credID = HttpContext.Current.Request.QueryString["CredID"];

                    string sql = "Select * FROM tsysCredentials WHERE CredID=@p1";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", credID) };
                    tb = DB.ExecuteDataset(sql, parameters);

                    // Only the first returned row is read; if no row matches, Rows[0] throws.
                    name.Value = tb.Rows[0]["Credname"].ToString();
                    login.Value = tb.Rows[0]["Username"].ToString();

                    lblType.InnerText = "Type: ";
                    txtCredID.Value = credID;
                    // The five-asterisk placeholder is what the postback branch compares against
                    // to tell that the password was left unchanged.
                    password1.Value = "*****";
                    password1.Attributes["type"] = "password";
                    password2.Value = "*****";
                    password2.Attributes["type"] = "password";

                    // A Credtype outside 1 to 4 matches no case, so the label stays "Type: " and
                    // the image source is not set.
                    switch ((int)tb.Rows[0]["Credtype"])
                    {
                        case 1:
                            credImage.Src = (General.PathPrefix() + "images/windows48.png");
                            lblType.InnerText = "Type: Windows";
                            break;
                        case 2:
                            credImage.Src = (General.PathPrefix() + "images/deviceserver48.png");
                            lblType.InnerText = "Type: SNMP";
                            break;
                        case 3:
                            credImage.Src = (General.PathPrefix() + "images/linux48.png");
                            lblType.InnerText = "Type: SSH";
                            break;
                        case 4:
                            credImage.Src = (General.PathPrefix() + "images/vmware48.png");
                            lblType.InnerText = "Type: VMware";
                            break;
                    }
                }
            }
            else
            {
                try
                {

                    CredentialEncryption CredentialEncryption = (CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"];
                    CredentialCipher rijndael = CredentialEncryption.GetCipher();
                    // This value is stored as KeyHash beside a newly encrypted password, so the
                    // row records which key encrypted it.
                    int? credentialEncryptionHash = CredentialEncryption.credentialEncryptionHash;

                    int credID = int.Parse(HttpContext.Current.Request.Form["txtCredID"]);
                    string credIDname = HttpContext.Current.Request.Form["name"];
                    string credLogin = HttpContext.Current.Request.Form["login"];

                    // If either field still holds the placeholder, only name and login are
                    // written, and Password, Blank and KeyHash keep their stored values; if the
                    // fields differ and neither is the placeholder, no update runs, but mappings
                    // are still refreshed and the reply is still sent.
                    if ((HttpContext.Current.Request.Form["password1"] == "*****" || HttpContext.Current.Request.Form["password2"] == "*****"))
                    {
                        string sql = "UPDATE tsysCredentials SET Credname=@p2, Username=@p3 WHERE CredID=@p1";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", credID), 
                                                        DB.NewDBParameter("@p2", credIDname),
                                                        DB.NewDBParameter("@p3", credLogin)
                                                        };
                        DB.ExecuteDataset(sql, parameters);




                    }
                    else if (HttpContext.Current.Request.Form["password1"] == HttpContext.Current.Request.Form["password2"])
                    {
                        string sql = "UPDATE tsysCredentials SET Credname=@p2, Username=@p3,Password=@p4,Blank=@p5, KeyHash = @hash WHERE CredID=@p1";

                        string encPassword = ""; int Blank = 1;

                        // An empty password is saved as an empty string with Blank set to 1; any
                        // other value is encrypted and Blank becomes 0.
                        if (HttpContext.Current.Request.Form["password1"] != "")
                        {
                            Blank = 0;
                            encPassword = rijndael.Encrypt(HttpContext.Current.Request.Form["password1"]);
                        }

                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", credID),
                                                        DB.NewDBParameter("@p2", credIDname),
                                                        DB.NewDBParameter("@p3", credLogin),
                                                        DB.NewDBParameter("@p4", encPassword),
                                                        DB.NewDBParameter("@p5", Blank),
                                                        DB.NewDBParameter("@hash", credentialEncryptionHash)
                                                        };
                        DB.ExecuteDataset(sql, parameters);

                    }

                    // Each posted key maps to itself, so the JSON reply lists field names, not
                    // their values.
                    var postList = HttpContext.Current.Request.Form.AllKeys.ToDictionary(b => b, b => b);
                    Controllers.CredentialMappingsController.UpdateMappingWithCredential(credID);

                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.Write(JSONHelper.ToJSON(postList));

                }
                catch (Exception ex)
                {
                    // The text "error" is written to the response before the exception is
                    // rethrown, with the original exception's full text as its message.
                    HttpContext.Current.Response.Write("error");
                    throw new Exception(ex.ToString());
                }

            }

        }




    }
}
