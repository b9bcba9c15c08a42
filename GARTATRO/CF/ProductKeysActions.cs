/*
 * Handles ASP.NET page requests that maintain the TsysSerials table of product keys, with Load
 * choosing a handler from the request's action field. Plain (non-postback) requests can edit a
 * row's text cells, its checkbox columns or its SerialID type, delete a row, or set the Enabled
 * flag on every row; a postback inserts a new row. Each handler reads its inputs from
 * HttpContext.Current.Request, runs parameterised SQL through DB, then calls
 * UpdateController.Update for product keys and, except for toggleAll, writes an audit entry on
 * success. The cell-edit and insert handlers answer with a JsReturnObject written as JSON,
 * carrying either the new row or the pre-edit value plus an error message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO.Controllers;

namespace GARTATRO.CF
{
    public static class ProductKeysActions
    {
        /// <summary>
        /// Runs as a page Load handler, so the current HTTP handler must be a Page or the cast
        /// throws. A missing or unrecognised action matches no branch, and nothing is done here.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            Page objPage = (Page)context.Handler;
            // The edit, delete and toggle actions are only honoured on a first load; adding is
            // only honoured on a postback, so an add sent as a plain request is ignored.
            if (!objPage.IsPostBack)
            {
                string action;
                if ((action = context.Request["action"]) != null)
                {
                    // a cell's edit is the table's action, a checkbox's CHK + the table's, as for the other configuration tables
                    if (action == "editTsysSerials")
                    {
                        CHKeditTsysSerials();
                        return;
                    }
                    else if (action == "CHKeditTsysSerials")
                    {
                        editTsysSerials();
                        return;
                    }
                    else if (action == "SELECTeditTsysSerials")
                    {
                        SELECTeditTsysSerials();
                        return;
                    }
                    else if (action == "delTsysSerials")
                    {
                        deltsysserials();
                        return;
                    }
                    else if (action == "toggleAll")
                    {
                        toggleAll();
                        return;
                    }
                }
            }
            else
            {
                string action = "";
                if ((action = context.Request["action"]) != null)
                {
                    if (action == "actproductkeyadd")
                    {
                        addProductkeys();
                        return;
                    }
                }
            }


        }

        /// <summary>
        /// Deletes every row whose Product equals the posted name. A name that matches no row
        /// deletes nothing, but the deletion is still logged.
        /// </summary>
        private static void deltsysserials()
        {
            HttpContext context = HttpContext.Current;

            string product = context.Request["Product"];

            string sql = "DELETE FROM TsysSerials WHERE Product=@p1";

            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", product));

            UpdateController.Update(Enums.UpdateItem.Productkeys);

            AuditLog.Log(3, "Deleted product key: '" + product + "'. (Scanned product keys)", User.Current());

        }

        /// <summary>
        /// Changes the key type of the row matched by Product. SerialID must parse as an int; a
        /// missing or non-numeric value throws before any update, and nothing here catches it.
        /// </summary>
        private static void SELECTeditTsysSerials()
        {
            HttpContext context = HttpContext.Current;

            string product = context.Request["Product"];

            int serialID = int.Parse(context.Request["SerialID"]);

            string sql = "UPDATE TsysSerials  SET SerialID=@p2 WHERE Product=@p1";

            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", product), DB.NewDBParameter("@p2", serialID));

            UpdateController.Update(Enums.UpdateItem.Productkeys);

            AuditLog.Log(1, "Altered 'type' of product key: '" + product + "'. (Scanned product keys)", User.Current());
        }

        /// <summary>
        /// Sets one checkbox column of a row. Variations is tested before Enabled, so if both are
        /// sent only Variations is written. The stored value is read first so that the audit entry
        /// can record both the before and after states.
        /// </summary>
        private static void editTsysSerials()
        {
            HttpContext context = HttpContext.Current;

            // Decoding turns an HTML-encoded name such as 'A&amp;B' into 'A&B' before it is used
            // as the match key. addProductkeys HTML-encodes names when it builds its row cells.
            string product = HttpUtility.HtmlDecode(context.Request["Product"]);
            int variation;

            string sql = "";

            variation = 0;

            bool bololdvalue = false;

            string var = "";

            //Variations
            if (context.Request["Variations"] != null)
            {
                string sqloldvalue = "select variations from tsysserials WHERE Product=@p2";

                bololdvalue = Convert.ToBoolean(DB.ExecuteScalar(sqloldvalue, DB.NewDBParameter("@p2", product)));

                var = "'var'";

                sql = "UPDATE TsysSerials SET Variations=@p1 WHERE Product=@p2";

                // Only the exact string "1" counts as checked; any other value, including "true"
                // or "on", stores 0.
                variation = context.Request["Variations"] == "1" ? 1 : 0;
            }
            //enabled
            else if (context.Request["Enabled"] != null)
            {
                string sqloldvalue = "select enabled from tsysserials WHERE Product=@p2";

                bololdvalue = Convert.ToBoolean(DB.ExecuteScalar(sqloldvalue, DB.NewDBParameter("@p2", product)));

                var = "'enabled'";

                sql = "UPDATE TsysSerials SET Enabled=@p1 WHERE Product=@p2";

                variation = context.Request["Enabled"] == "1" ? 1 : 0;
            }

            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", variation), DB.NewDBParameter("@p2", product));

            UpdateController.Update(Enums.UpdateItem.Productkeys);

            // The new state is logged as Convert.ToBoolean of the 0 or 1 that was written, so 1 is
            // logged as true.
            AuditLog.Log(1, "Altered " + var + " checkbox of product key: '" + product + "'. (Scanned product keys)", bololdvalue, Convert.ToBoolean(variation), User.Current(), "checkbox");

        }

        /// <summary>
        /// Updates the text columns of one row and answers with JSON. Each column uses its own
        /// named field when that field is sent, and otherwise falls back to the generic value
        /// field. The row is matched by Product, or by originalvalue when Product is absent.
        /// </summary>
        private static void CHKeditTsysSerials()
        {
            Page objPage = (Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;

            WS.Exclude.JsReturnObject jsreturnobject = new WS.Exclude.JsReturnObject();

            try
            {
                string newproduct = (context.Request["Product"] ?? context.Request["value"]);
                string product = (context.Request["Product"] ?? context.Request["originalvalue"]);
                string regkey = (context.Request["Regkey"] ?? context.Request["value"]);
                string value = (context.Request["TValue"] ?? context.Request["value"]);

                // Product also appears in the SET list, so a rename can collide with an existing
                // name; the catch blocks below report that case.
                string sql = "UPDATE TsysSerials SET Product=@p2,Regkey=@p3,Value=@p4  WHERE Product=@p1";

                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", product),
                    DB.NewDBParameter("@p2", newproduct),
                    DB.NewDBParameter("@p3", regkey),
                    DB.NewDBParameter("@p4", value));

                UpdateController.Update(Enums.UpdateItem.Productkeys);

                // On success the response carries the posted value as a one-cell row.
                jsreturnobject.AddedRows.Add(new string[] { context.Request["value"] });

                if (context.Request["product"] == null)
                {
                    AuditLog.Log(1, "Altered product key: '" + context.Request["originalvalue"] + "'. (Scanned product keys)", User.Current());
                }
                else
                {
                    AuditLog.Log(1, "Altered product key: '" + context.Request["product"] + "'. (Scanned product keys)", User.Current());
                }
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                // On failure the response carries originalvalue instead of the new value, and
                // Error flags it.
                jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
                jsreturnobject.Error = true;

                // 2601 and 2627 are SQL Server's duplicate-key errors for a unique index or
                // constraint, and they get the duplicate-name message. Any other error shows its
                // code and text.
                if (sqlex.Errors[0].Number == 2601 || sqlex.Errors[0].Number == 2627)
                {
                    jsreturnobject.Emsg = "This Productname already exists! \n Please enter a unique Productname.";
                }
                else
                {
                    jsreturnobject.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (System.Data.SqlServerCe.SqlCeException cesqlex)
            {
                jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
                jsreturnobject.Error = true;

                // 25016 is SQL Server Compact's duplicate-value error for a unique index, and it
                // gets the same message.
                if (cesqlex.Errors[0].NativeError == 25016)
                {
                    jsreturnobject.Emsg = "This Productname already exists! \n Please enter a unique Productname.";
                }
                else
                {
                    jsreturnobject.Emsg = cesqlex.ErrorCode + ": " + cesqlex.Message;
                }
            }
            catch (Exception ex)
            {
                // The check compares exact types, so only an exception of exactly type
                // CustomException skips the log file; subclasses of it are still logged.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;
                jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }

            // The JSON is written whether the update succeeded or failed.
            objPage.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Inserts a row from the add form. A ticked checkbox posts "on", so any other value stores
        /// 0. Type must parse as an int, or the method throws before any validation runs.
        /// </summary>
        private static void addProductkeys()
        {
            WS.Exclude.JsReturnObject jsreturnobject = new WS.Exclude.JsReturnObject();

            Page objPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            int enabled = context.Request["Enabled"] == "on" ? 1 : 0;
            int variations = context.Request["Variations"] == "on" ? 1 : 0;

            int serialid = int.Parse(context.Request["Type"]);

            string product = context.Request["Product"];
            string regkey = context.Request["Regkey"];
            string value = context.Request["value"];


            // All three text fields must be non-empty, or nothing at all is written to the
            // response. A null field is not equal to "", so it passes this test.
            if (product != "" && regkey != "" && value != "")
            {
                try
                {
                    // The posted chksm must match the concatenation product + regkey + value. If
                    // it does not, no row is inserted, and the JSON written below contains no row
                    // from this branch.
                    if (General.ValidChecksum(context.Request["chksm"], (product + regkey + value)))
                    {
                        string sql = "INSERT INTO TsysSerials(Enabled,Variations,SerialID,Product,Regkey,Value) VALUES(@p1,@p2,@p3,@p4,@p5,@p6)";

                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", enabled),
                            DB.NewDBParameter("@p2", variations),
                            DB.NewDBParameter("@p3", serialid),
                            DB.NewDBParameter("@p4", product),
                            DB.NewDBParameter("@p5", regkey),
                            DB.NewDBParameter("@p6", value));

                        UpdateController.Update(Enums.UpdateItem.Productkeys);

                        // Marks the saved type as selected in the dropdown: the invariant strings
                        // "1", "2" and "3" match serialid 1, 2 and 3. Any other id leaves no
                        // option selected.
                        string Microsoft = serialid.ToString(System.Globalization.CultureInfo.InvariantCulture) == "1" ? "selected='selected'" : "";
                        string Adobe = serialid.ToString(System.Globalization.CultureInfo.InvariantCulture) == "2" ? "selected='selected'" : "";
                        string Plaintext = serialid.ToString(System.Globalization.CultureInfo.InvariantCulture) == "3" ? "selected='selected'" : "";

                        string serial = "<select name='SerialID' id='SerialID' title='SerialID'>" +
                            "<option value='1' " + Microsoft + " >Microsoft</option>" +
                            "<option value='2' " + Adobe + " >Adobe</option>" +
                            "<option value='3' " + Plaintext + " >Plain Text</option>" +
                        "</select>";

                        // Six cells, in this order: Enabled checkbox, product, regkey, value, type
                        // select, Variations checkbox. User-entered text is HTML-encoded before it
                        // is placed in the markup.
                        string[] row = {
                            "<input type='checkbox' " + checkedAttribute(enabled) + " title='Enabled' class='enable'/>",
                            HttpUtility.HtmlEncode(product), 
                            HttpUtility.HtmlEncode(regkey), 
                            HttpUtility.HtmlEncode(value), 
                            serial, 
                            "<input type='checkbox' " + checkedAttribute(variations) + " title='Enabled'/>"
                        };

                        jsreturnobject.AddedRows.Add(row);

                        AuditLog.Log(2, "Added product key: '" + product + "'. (Scanned product keys)", User.Current()); 
                    }
                }
                catch (System.Data.SqlClient.SqlException sqlex)
                {
                    // Errors are answered the same way as in CHKeditTsysSerials.
                    jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
                    jsreturnobject.Error = true;

                    if (sqlex.Errors[0].Number == 2601 || sqlex.Errors[0].Number == 2627)
                    {
                        jsreturnobject.Emsg = "This Productname already exists! \n Please enter a unique Productname.";
                    }
                    else
                    {
                        jsreturnobject.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                    }
                }
                catch (System.Data.SqlServerCe.SqlCeException cesqlex)
                {
                    jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
                    jsreturnobject.Error = true;

                    if (cesqlex.Errors[0].NativeError == 25016)
                    {
                        jsreturnobject.Emsg = "This Productname already exists! \n Please enter a unique Productname.";
                    }
                    else
                    {
                        jsreturnobject.Emsg = cesqlex.ErrorCode + ": " + cesqlex.Message;
                    }
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(Exceptions.CustomException))
                    {
                        ErrorLogging.LogToFile(ex, "");
                    }

                    jsreturnobject.Error = true;
                    jsreturnobject.Emsg = ex.Message;
                    jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
                }

                objPage.Response.Write(jsreturnobject.GetJson());
            }
        }

        /// <summary>
        /// Returns the checked attribute only for 1; 0 or any other value gives an empty string.
        /// </summary>
        private static string checkedAttribute(int enabled)
        {
            if (enabled == 1)
            {
                return "checked='checked'";
            }
            return "";
        }

        /// <summary>
        /// Sets Enabled on every row at once, because the UPDATE has no WHERE clause. enable must
        /// be "true" or "false" in any letter case, or bool.Parse throws. No audit entry is
        /// written.
        /// </summary>
        private static void toggleAll()
        {
            HttpContext context = HttpContext.Current;

            bool enable = bool.Parse(context.Request["enable"]);

            string sql = "UPDATE TsysSerials SET enabled = @enabled";

            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@enabled", enable));

            UpdateController.Update(Enums.UpdateItem.Productkeys);
        }

    }
}
