/*
 * Runs the license key page and checks and saves a posted key. On a first load, Load shows the
 * stored key; on postback it hands off to LicenseController.AddLicenseKey. AddKey tests the posted
 * key, stores it in tsysconfig and reloads the cached config and license. It reports the result
 * through a JsReturnObject whose Error flag and Emsg message the page reads.
 */
using GARTATRO.Controllers;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static class LicenseSaveKey
    {

        public static void Load(ref TextBox licensekey)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // first page load
            if (!page.IsPostBack)
            {
                // Only the first row of tsysconfig is read, so the table must hold at least one
                // row or Rows[0] throws.
                licensekey.Text = DB.ExecuteDataset("SELECT licensekey FROM tsysconfig").Rows[0]["licensekey"].ToString();
            }
            // post back
            else
            {
                // On postback the textbox is not refilled here; saving is left to
                // LicenseController.AddLicenseKey.
                LicenseController.AddLicenseKey();
            }
        }

        public static JsReturnObject AddKey()
        {
            var jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                License sw = new License(true);
                sw.TestLicense(context.Request["licensekey"]);
                // CHECK IF LICENSE IS OK
                if ((int)sw.Edition != 0 && sw.Edition != LicenseType.Trial)
                {
                    // A real edition whose key has expired is refused. The message shows the
                    // expiry date in the current user's date format, plus the edition and who
                    // ordered it.
                    if (sw.Status == LicenseStatus.ExpiredKey)
                    {
                        jso.Emsg = "This key expired at <strong>" + sw.Validto.ToString(User.Current().DateFormat) + "</strong>. " + "Please insert a new key. <br class='clear' /><br />" + "Key Info:<br /><p><strong>" + sw.Edition + "</strong> Edition<br />" + "Ordered by <strong>" + sw.Orderedby + "</strong><br /></p>";
                        jso.Error = true;
                    }
                    else
                    {
                        // alter to valid license
                        string sql = "UPDATE tsysconfig SET Trialmode=0,Licensekey=@p1,Trialdateto=''";

                        // The UPDATE applies to every tsysconfig row: trial mode off, the posted
                        // key stored and the trial end date blanked.
                        IDbDataParameter[] parameters = new IDbDataParameter[1];
                        parameters[0] = DB.NewDBParameter("@p1", context.Request["licensekey"]);

                        DB.ExecuteNonQuery(sql, parameters);

                        context.Session["gogo"] = "1";

                        // force to reload all config and user
                        GARTATRO.Controllers.UpdateController.Update(Enums.UpdateItem.TsysConfig, Enums.UpdateItem.License);
                        // The shared config and license caches are reloaded first, then the
                        // current user's own license object is refreshed so it sees the new key.
                        User.Current().License.Refresh();

                        jso.Error = false;
                    }
                }
                else
                {
                    // Edition 0 or Trial counts as an invalid key.
                    jso.Emsg = "invalid key";
                    jso.Error = true;
                }
            }
            catch (Exception ex)
            {
                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    // The check compares exact types, so subclasses of CustomException are still
                    // logged; any exception's message goes back in Emsg.
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }
            return jso;
        }


    }

}
