/*
 * Handles AJAX requests that change wait-time rows in the TsysWaittime table, picking a handler
 * from the "action" request value. Each handler reads the row's cfgname for the audit text and
 * writes the new value with a parameterized UPDATE keyed by CFGCode. It then records an audit
 * entry and calls UpdateController.Update with Waittime. Only the numeric-edit handler writes a
 * JSON reply through JsReturnObject. Request numbers are read with int.Parse, so missing or
 * non-numeric input throws.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF {
    public static class ItemwaitTimeActions {

        /// <summary>
        /// The switch on the action string is case-sensitive. A missing or unknown action does
        /// nothing and writes no response.
        /// </summary>
        public static void Load(object sender, EventArgs e) {
            HttpContext context = HttpContext.Current;
            switch (context.Request["action"]) {
                case "itemwaittime":
                    IDAJAXSet();
                    break;
                case "CHKitemwaittime":
                    CHKAJAXSet();
                    break;
            }
        }

        /// <summary>
        /// The branches are tested in order, so a present TrackChanges wins over everything else.
        /// Next, enabled "0" writes -1 to Waitdays, then a non-empty waitdays is stored, and
        /// otherwise Waitdays becomes 5. Nothing is caught here, so a parse error reaches the
        /// caller.
        /// </summary>
        private static void CHKAJAXSet() {
            var context = HttpContext.Current;
            // idd must parse as an int, or the method throws before any database call.
            var itemid = int.Parse(context.Request["idd"]);
            if (context.Request["TrackChanges"] != null)
            {
                string cfgname =
                        "select cfgname from TsysWaittime WHERE CFGCode=@cfgcode";
                var paramscfg = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid)
                };
                string interval = (string)DB.ExecuteScalar(cfgname, paramscfg);
                string histori =
                        "select Trackchanges from TsysWaittime WHERE CFGCode=@cfgcode";
                var paramshis = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid)
                };
                // The old Trackchanges value is read before the UPDATE so the audit entry can
                // record both old and new values.
                bool originalvalue = Convert.ToBoolean(DB.ExecuteScalar(histori, paramshis));

                // The value is stored as sent. The audit converts it with Convert.ToBoolean, so 0
                // logs false and any other number logs true.
                int value = int.Parse(context.Request["TrackChanges"]);
                string  sql =
                        "UPDATE TsysWaittime SET Trackchanges=@track WHERE CFGCode=@cfgcode";
                var    param = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid),
                    DB.NewDBParameter("@track", value)
                };

                DB.ExecuteNonQuery(sql, param);
                AuditLog.Log(1, "Altered 'history' checkbox of scanned item: '" + interval + "'. (Scanned item interval)",originalvalue,Convert.ToBoolean(value), User.Current(), "checkbox" );


            }else  if (context.Request["enabled"] == "0") {
                string cfgname =
                       "select cfgname from TsysWaittime WHERE CFGCode=@cfgcode";
                var paramscfg = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid)
                };
                string interval = (string)DB.ExecuteScalar(cfgname, paramscfg);
                string sql =
                    "UPDATE TsysWaittime SET Waitdays=@waittime WHERE CFGCode=@cfgcode";
                var param = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid),
                    DB.NewDBParameter("@waittime", -1)
                };

                DB.ExecuteNonQuery(sql, param);
                // The old state is logged as the negation of the new one. With enabled "0", this
                // logs true before and false after.
                AuditLog.Log(1, "Altered 'enable' checkbox of scanned item: '" + interval + "'. (Scanned item interval)", !Convert.ToBoolean(int.Parse(context.Request["enabled"])),Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox" );

            }  else if (context.Request["waitdays"] != "") {
                string cfgname =
                        "select cfgname from TsysWaittime WHERE CFGCode=@cfgcode";
                var paramscfg = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid)
                };
                string interval = (string)DB.ExecuteScalar(cfgname, paramscfg);

                string sql =
                      "UPDATE TsysWaittime SET Waitdays=@waittime WHERE CFGCode=@cfgcode";
                var param = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid),
                    DB.NewDBParameter("@waittime", int.Parse(context.Request["waitdays"]))
                };

                DB.ExecuteNonQuery(sql, param);
                // This branch also parses enabled for the audit, so enabled must be numeric here.
                // For example, waitdays "7" with enabled "1" stores 7 and logs false then true.
                AuditLog.Log(1, "Altered 'enable' checkbox of scanned item: '" + interval + "'. (Scanned item interval)", !Convert.ToBoolean(int.Parse(context.Request["enabled"])), Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox" );

            } else {
                // Reached only when waitdays is the empty string, which resets Waitdays to 5.
                string cfgname =
                      "select cfgname from TsysWaittime WHERE CFGCode=@cfgcode";
                var paramscfg = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid)
                };
                string interval = (string)DB.ExecuteScalar(cfgname, paramscfg);
                string sql =
                        "UPDATE TsysWaittime SET Waitdays=@waittime WHERE CFGCode=@cfgcode";
                var param = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@cfgcode", itemid),
                    DB.NewDBParameter("@waittime", 5)
                };

                DB.ExecuteNonQuery(sql, param);
                AuditLog.Log(1, "Altered 'enable' checkbox of scanned item: '" + interval + "'. (Scanned item interval)", !Convert.ToBoolean(int.Parse(context.Request["enabled"])), Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox" );

            }
            // Runs after whichever branch was taken, but only if no earlier step threw.
            Enums.UpdateItem[] upitem = { Enums.UpdateItem.Waittime };
            Controllers.UpdateController.Update(upitem);
        }

        /// <summary>
        /// The JSON from jsr is always written last. For a negative value, the response carries
        /// status 500 and the plain message followed by that JSON with no rows. The Update call
        /// still runs in that case.
        /// </summary>
        private static void IDAJAXSet() {
            
            Page page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var jsr = new JsReturnObject();
            try {
                var id = int.Parse(context.Request["id"]);
                var value = int.Parse(context.Request["value"]);
                if (value < 0) {
                    page.Response.StatusCode = 500;
                    page.Response.Write("this value can't be negative");
                } else {
                    string cfgname =
                            "select cfgname from TsysWaittime WHERE CFGCode=@cfgcode";
                    var paramscfg = new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@cfgcode", id)
                    };
                    string interval = (string)DB.ExecuteScalar(cfgname, paramscfg);

                    string sql =
                       "UPDATE TsysWaittime SET Waitdays=@waittime WHERE CFGCode=@cfgcode";
                    var param = new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@cfgcode", id),
                        DB.NewDBParameter("@waittime", value)
                    };

                    DB.ExecuteNonQuery(sql, param);
                    // The stored value is echoed back as a single-cell row, e.g. value 3 returns
                    // ["3"].
                    jsr.AddedRows.Add(new [] { value.ToString() });
                    // The audit's old and new values are the raw request strings, not values read
                    // back from the database.
                    AuditLog.Log(1, "Altered 'refresh (x days)' of scanned item: '" + interval + "'. (Scanned item interval)", context.Request["originalvalue"], context.Request["value"], User.Current());
                }
                Enums.UpdateItem[] upitem = { Enums.UpdateItem.Waittime };
                Controllers.UpdateController.Update(upitem);
            } catch (Exception ex) {
                // The exact type is compared, so subclasses of CustomException are still written
                // to the error log.
                if (ex.GetType() != typeof(CustomException)) {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsr.Error = true;
                jsr.Emsg = ex.Message;
                // The client's original value is returned as the row, so the caller can restore it
                // after an error.
                jsr.AddedRows.Add(new [] { context.Request["originalvalue"] });
            }
            page.Response.Write(jsr.GetJson());
        }



    }
}
