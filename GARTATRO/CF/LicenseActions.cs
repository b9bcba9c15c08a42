/*
 * Handles the license pages: Load reads the action request parameter and sends each request to a
 * private handler for regular software licenses, OS licenses or SQL Server licenses. Read actions
 * fill the DataTables passed by reference so the calling page can bind them. Edit, delete and add
 * actions write to the database through DB and answer the client themselves, with a JsReturnObject
 * as JSON, a grid page as JSON, or a file download. The handlers read their input from
 * HttpContext.Current, so they only work inside a request. Document files are stored on disk as
 * <Doclink>_<Docname>, and IsInFolder checks that path before a file is served or deleted.
 */
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Extensions;
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GARTATRO.CF
{
    public static class LicenseActions
    {
        /// <summary>
        /// Runs up to two dispatch passes per request. The first pass fills licensetypes and
        /// dtresults for the page to bind. The second pass depends on IsPostBack. A first-time
        /// request runs the inline edit, delete, list and download actions, which write their own
        /// response. A postback runs the save and add actions that come from form posts. One action
        /// name can match in both passes.
        /// </summary>
        public static void Load(ref string currentsymbol, ref DataTable licensetypes, ref DataTable dtresults)
        {
            // The cast needs the request to be served by a Web Forms Page; only its IsPostBack
            // flag is read here.
            var Page = (Page)HttpContext.Current.Handler;


            var context = HttpContext.Current;

            // Gives the page the current culture's currency symbol, HTML-decoded, so it can be
            // shown apart from prices; FormatPrice strips that same symbol from the prices it
            // returns.
            currentsymbol = context.Server.HtmlDecode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol);

            // A missing id is null, and null does not equal "", so this pass also runs when the
            // parameter is absent; only an id sent as an empty string skips it.
            if (context.Request["id"] != "")
            {
                // Action names are lowercased before the match, so any casing from the client
                // works. The action parameter must be present, because ToLower is called on it
                // directly.
                switch (context.Request["action"].ToLower())
                {
                    // On a postback with action getinfo, this load runs before SaveInfo in the
                    // else branch below, so dtresults holds the license row as it was read before
                    // the update.
                    case "getinfo":
                        GetInfo(ref dtresults,ref licensetypes);
                        break;

                    case "getsoftware":
                        GetSoftware(ref dtresults);
                        break;

                    case "getdocs":
                        GetDocuments(ref dtresults);
                        break;
                    case "getorders":
                        GetOrders(ref dtresults);
                        break;

                    case "getosinfo":
                        GetOSInfo(ref dtresults);
                        break;

                    case "getossoftware":
                        GetOSSoftware(ref dtresults);
                        break;

                    case "getosorders":
                        GetOSOrders(ref dtresults);
                        break;

                    case "getosdocs":
                        GetOSDocuments(ref dtresults);
                        break;

                    // Like getinfo, getsqlinfo is loaded here and saved by UpdateSQLLicense when
                    // the request is a postback.
                    case "getsqlinfo":
                        GetSQLInfo(ref dtresults, ref licensetypes);
                        break;
                    case "getsqldocs":
                        GetSQLDocuments(ref dtresults);
                        break;

                    case "getsqlorders":
                        GetSQLOrders(ref dtresults);
                        break;
                } //END OF SWITCH STMT
            } //END OF IF

            // These actions come from client-side calls that expect JSON, a grid page or a file;
            // most of the handlers write straight to the response rather than filling dtresults.
            if (!Page.IsPostBack)
            {

                switch (context.Request["action"].ToLower())
                {
                    case "editsoftware":
                        EditSoftware();
                        break;

                    case "delsoftware":
                        DeleteSoftware();
                        break;

                    case "orderstable":
                        OrdersTable();
                        break;

                    case "delorder":
                        DeleteOrder();
                        break;

                    case "editlicenses":
                        EditLicenses();
                        break;

                    case "dellicense":
                        DeleteLicense();
                        break;

                    case "getsoftwarelist":
                        GetSoftwareList();
                        break;

                    case "deldoc":
                        DeleteDoc();
                        break;

                    case "getdocfile":
                        DownloadDoc();
                        break;

                    case "docstable":
                        DocsTable();
                        break;

                    case "deloslicense":
                        DeleteOSLicense();
                        break;

                    case "tbloslicenses":
                        OSEditLicense();
                        break;

                    case "ossoftware":
                        OSEditSoftware();
                        break;

                    case "delossoftware":
                        DeleteOSSoftware();
                        break;

                    case "osorderstable":
                        OSOrdersTable();
                        break;

                    case "delosorder":
                        OSDeleteOrder();
                        break;

                    case "docstableos":
                        OSDocsTable();
                        break;

                    case "delosdoc":
                        DeleteOSDoc();
                        break;

                    case "getosdocfile":
                        DownloadOSDoc();
                        break;

                    case "getsqllicenseslist":
                        GetSQLLicensesList();
                        break;

                    case "delsqllicense":
                        DeleteSQLLicense();
                        break;

                    case "delsqldoc":
                        DeleteSQLDoc();
                        break;

                    case "getsqldocfile":
                        DownloadSQLDoc();
                        break;

                    case "delsqlorder":
                        DeleteSQLOrder();
                        break;

                    case "tblsqllicenses":
                        EditSQLLicense();
                        break;

                    // Both names lead to one handler, which chooses between the plain and the
                    // server orders table from the serverorder parameter.
                    case "sqlserverorderstable":
                    case "sqlorderstable":
                        EditSQLOrders();
                        break;

                    case "docstablesql":
                        SQLDocsTable();
                        break;

                    // GetSQLServers fills dtresults from this pass, not the first, so it only runs
                    // on a non-postback request.
                    case "getsqlservers":
                        GetSQLServers(ref dtresults);
                        break;
                    case "editsservers":
                        EditSQLServers();
                        break;

                    case "delsqlserver":
                        DeleteSQLServer();
                        break;

                    // AddNewEmptyOS and AddNewSoftLicense only echo request values back as a row
                    // for the client; neither one writes to the database.
                    case "addnewos":
                        AddNewEmptyOS();
                        break;

                    case "addnewsoftlicense":
                        AddNewSoftLicense();
                        break;

                } //END OF SWITCH STMT
            }
            else
            {
                // Postback actions carry form fields or an upload. getinfo, getosinfo and
                // getsqlinfo save the forms whose data the first pass loaded.
                switch (context.Request["action"].ToLower())
                {
                    case "getinfo":
                        SaveInfo();
                        break;

                    case "addorder":
                        AddOrder();
                        break;

                    case "addsoftware":
                        AddSoftware();
                        break;

                    case "adddoc":
                        AddDoc();
                        break;

                    case "addos":
                        AddOS();
                        break;

                    case "getosinfo":
                        UpdateOSLicense();
                        break;

                    case "addsqllicense":
                        AddSQLLicense();
                        break;
                    case "getsqlinfo":
                        UpdateSQLLicense();
                        break;

                    case "addsqlserver":
                        AddSQLServers();
                        break;


                } //END OF SWITCH STMT
            }
        } //END OF LOAD

        #region GetData

        private static void GetInfo(ref DataTable dt, ref DataTable dt_licensetypes)
        {
            // Loads one license joined to its license type, plus every license type ordered by
            // LicenseType. If id is the empty string, both tables are left as they were. A
            // non-numeric id makes int.Parse throw to Load's caller. The LEFT OUTER JOIN keeps the
            // license row even when its LicenseType has no row in tsyslicensetype; the type
            // columns then come back null.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;

            int LicenseID = int.Parse(context.Request["id"]);

            dt = DB.ExecuteDataset("SELECT * FROM  tblLicenses LEFT OUTER JOIN tsyslicensetype ON tsyslicensetype.LicenseType = tblLicenses.LicenseType WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseID));

            // Lists every type so the page can offer a selector next to the current license's
            // type.
            dt_licensetypes = DB.ExecuteDataset("SELECT * FROM tsyslicensetype ORDER BY LicenseType");


        }
        //END OF GET LICENSE INFO

        private static void GetOSInfo(ref DataTable dt)
        {
            // Same guard and parse as GetInfo, for a single tblOsLicenses row, with no type
            // lookup.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;
            int OSLicenseID = int.Parse(context.Request["id"]);
            dt = DB.ExecuteDataset("SELECT * FROM tblOsLicenses WHERE OSLicenseidID=@p1",
                DB.NewDBParameter("@p1", OSLicenseID));

        }
        //END GET OS LICENSE INFO

        private static void GetSoftware(ref DataTable dt)
        {
            // Loads the software entries (sublicenses) that belong to license id, keyed by
            // LicenseidID.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;
            int LicenseId = int.Parse(context.Request["id"]);
            dt = DB.ExecuteDataset("SELECT * FROM tblSublicenses WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseId));

        }
        //END OF GET SOFTWARE

        private static void GetOSSoftware(ref DataTable dt)
        {
            // Loads the OS entries that belong to OS license id from tblOssubLicenses.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;
            int OSLicenseId = int.Parse(context.Request["id"]);
            dt = DB.ExecuteDataset("SELECT * FROM tblOssubLicenses WHERE OSLicenseidID=@p1",
                DB.NewDBParameter("@p1", OSLicenseId));

        }
        //END OF GET OS SOFTWARE

        private static void GetOrders(ref DataTable dt)
        {
            // Loads the purchase orders of a regular license, keyed by its LicenseidID.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;
            int LicenseId = int.Parse(context.Request["id"]);

            dt = DB.ExecuteDataset("SELECT * FROM tblSublicensesOrders WHERE LicenseidID=@p1", DB.NewDBParameter("@p1", LicenseId));
        }
        //END OF GET ORDERS

        private static void GetDocuments(ref DataTable dt)
        {
            // Loads the document rows of a regular license; each row's Doclink and Docname
            // together give the file name on disk.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;
            int LicenseId = int.Parse(context.Request["id"]);

            dt = DB.ExecuteDataset("SELECT * FROM tblSublicenseDocs WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseId));

        }
        //END GET LICENSE DOCS

        private static void GetOSDocuments(ref DataTable dt)
        {
            // Loads the document rows of an OS license from tblOSSublicenseDocs.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;
            int OSLicenseId = int.Parse(context.Request["id"]);
            dt = DB.ExecuteDataset("SELECT * FROM tblOSSublicenseDocs WHERE OSLicenseidID=@p1",
                DB.NewDBParameter("@p1", OSLicenseId));

        }
        //END GET OS LICENSE DOCS

        private static void GetOSOrders(ref DataTable dt)
        {
            // Loads the orders of an OS license from tblOSSublicensesOrders.
            var context = HttpContext.Current;
            if (context.Request["id"] == "")
                return;
            int OSLicenseId = int.Parse(context.Request["id"]);

            dt = DB.ExecuteDataset("SELECT * FROM tblOSSublicensesOrders WHERE OSLicenseidID=@p1",
                DB.NewDBParameter("@p1", OSLicenseId));

        }
        //END GET OS LICENSE ORDERS

        #endregion GetData

        #region <<<-------------SOFTWARE LICENSES------------->>>

        private static void DeleteSoftware()
        {
            // Deletes one sublicense by its own LicenseSubID, not by license id. It writes no
            // response body, and a missing or non-numeric id throws out of Load.
            var context = HttpContext.Current;
            int LicensesubId = int.Parse(context.Request["LicenseSubID"]);
            DB.ExecuteNonQuery("DELETE FROM tblSublicenses  WHERE LicensesubID=@p1",
                DB.NewDBParameter("@p1", LicensesubId));
        }
        //END OF DELETE SUBLICENSE

        private static void EditSoftware()
        {
            // Edits a sublicense's name and version inline. Each field is read from its own
            // parameter, or from the generic value parameter when that parameter is absent. For
            // example, softwareName=Foo with value=2.0 stores name Foo and version 2.0. On success
            // the reply row holds value; on a caught error it holds originalvalue, which the
            // client can use to restore the edited cell.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                int LicenseSubId = int.Parse(context.Request["LicenseSubID"]);
                var version = context.Request["softwareVersion"] ?? context.Request["value"];
                var name = context.Request["softwareName"] ?? context.Request["value"];
                // HtmlDecode turns entities such as &amp; back into plain characters before the
                // values reach the database.
                name = context.Server.HtmlDecode(name);
                version = context.Server.HtmlDecode(version);
                DB.ExecuteNonQuery("UPDATE tblSublicenses SET softwareName=@p2, softwareVersion=@p3  WHERE LicensesubID=@p1",
                    DB.NewDBParameter("@p1", LicenseSubId),
                    DB.NewDBParameter("@p2", name),
                    DB.NewDBParameter("@p3", version));
                returnObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (SqlException exception)
            {
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                returnObj.Error = true;
                // SQL Server error numbers 2601 and 2627, and SQL Server Compact native error
                // 25016 below, are the codes this file maps to its "already exists" message; any
                // other database error is reported with its error code and text.
                if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                {
                    returnObj.Emsg = "This sublicense already exists! \n Please enter a unique sublicense.";
                }
                else
                {
                    returnObj.Emsg = exception.ErrorCode + ": " + exception.Message;
                }
            }
            catch (SqlCeException ce)
            {
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                returnObj.Error = true;
                if (ce.Errors[0].NativeError == 25016)
                {
                    returnObj.Emsg = "This sublicense already exists! \n Please enter a unique sublicense.";
                }
                else
                {
                    returnObj.Emsg = ce.ErrorCode + ": " + ce.Message;
                }
            }
            catch (Exception exception)
            {
                // CustomException carries a message meant for the user, so it is not logged. The
                // check compares exact types, so a subclass of CustomException would still be
                // logged.
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            // The JSON reply is written after success and after any caught error alike, so the
            // client always gets an object with Error, Emsg and AddedRows.
            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT SOFTWARE

        private static void AddSoftware()
        {
            // Adds software to licenses from a batch of rows the client selected. When to is
            // "licenses", it creates one license per distinct software name in the batch and
            // attaches each version to it as a sublicense. Otherwise it attaches every version to
            // the existing license given by id. Each item has its own try, so one failing item
            // does not stop the rest. Failures are gathered into one message, and the Error flag
            // is set only when no item succeeded.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            // Declared outside the try so the outer catch blocks can name the item being processed
            // when they run.
            var softwareName = "";
            try
            {
                // Parsed before the loop even when to is "licenses", where the license ids come
                // from the inserts and lookups below instead; a bad id therefore fails the whole
                // request.
                var licenseId = int.Parse(context.Request["id"]);

                var serializer = new JavaScriptSerializer();
                // selected is a JSON array of [name, version] pairs, for example
                // [["App","1.0"],["App","2.0"]]. Each inner array is read by position, so a
                // different shape throws inside the loop and lands in the outer catch.
                var soft = (Array)serializer.DeserializeObject(context.Request["selected"]);

                // Holds the names that got a new license during this request, so a second version
                // of the same name attaches to that license instead of inserting another one.
                var newOss = new List<string>();
                var message = "";
                var success = 0;
                foreach (object o in soft)
                {
                    // Names and versions are decoded from HTML entities before they are stored.
                    softwareName = HttpUtility.HtmlDecode(((Array)o).GetValue(0).ToString());
                    var softwarever = HttpUtility.HtmlDecode(((Array)o).GetValue(1).ToString());

                    if (context.Request["to"] == "licenses")
                    {
                        try
                        {
                            int id;
                            // Trace for the example above: "App","1.0" is not yet in newOss, so a
                            // license row is inserted, say with id 7, the reply gets ["App","7"],
                            // and sublicense (7,"App","1.0") follows. Then "App","2.0" is found in
                            // newOss, the lookup returns 7, and only sublicense (7,"App","2.0") is
                            // added, with no second reply row.
                            if (newOss.Contains(softwareName))
                            {
                                // The lookup is by softwareName alone and casts the scalar to int,
                                // so it depends on the license inserted earlier in this same loop.
                                id =
                                    (int)
                                        DB.ExecuteScalar("select LicenseidID FROM tblLicenses WHERE softwareName=@name",
                                            DB.NewDBParameter("@name", softwareName));
                            }
                            else
                            {
                                newOss.Add(softwareName);
                                // New licenses start with the fixed values 500 for Priceperlicense
                                // and 11 for LicenseType; SaveInfo can change both later.
                                DB.ExecuteInsert("INSERT INTO tblLicenses(softwareName, Priceperlicense, LicenseType) VALUES(@name,500,11)",
                                    out id,
                                    DB.NewDBParameter("@name", softwareName));
                                returnObj.AddedRows.Add(new[] { softwareName, id + "" });
                            }

                            int addedId;
                            DB.ExecuteInsert("INSERT INTO tblSublicenses(LicenseidID,softwareName,softwareVersion) VALUES(@id,@name,@version)",
                                out addedId,
                                DB.NewDBParameter("@id", id),
                                DB.NewDBParameter("@name", softwareName),
                                DB.NewDBParameter("@version", softwarever));

                            // success counts items whose inserts all went through; a failed item
                            // only adds to message.
                            success++;
                        }
                        catch (SqlException exception)
                        {
                            // A duplicate-key failure sets message to its own text, replacing what
                            // came before, while other failures append to message.
                            if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                            {
                                message = "\"" + softwareName + "\" failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message += "\"" + softwareName + "\" failed to be added: " + exception.Message;
                            }
                        }
                        catch (SqlCeException ce)
                        {
                            if (ce.Errors[0].NativeError == 25016)
                            {
                                message = "\"" + softwareName + "\" failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message += "\"" + softwareName + "\" failed to be added: " +
                                       ce.Message;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            int addedId;
                            // Attaches this version to the license chosen by id; the reply row is
                            // [name, new sublicense id, version], so the client can add it to the
                            // license's software table.
                            DB.ExecuteInsert("INSERT INTO tblSublicenses(LicenseidID,softwareName,softwareVersion) VALUES(@id,@name,@version)",
                                out addedId,
                                DB.NewDBParameter("@id", licenseId),
                                DB.NewDBParameter("@name", softwareName),
                                DB.NewDBParameter("@version", softwarever));

                            returnObj.AddedRows.Add(new[] { softwareName, addedId + "", softwarever });
                            success++;
                        }
                        catch (SqlException exception)
                        {
                            if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                            {
                                message = softwareName + "failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message += softwareName + "failed to be added: " + exception.Message;
                            }
                        }
                        catch (SqlCeException ce)
                        {
                            if (ce.Errors[0].NativeError == 25016)
                            {
                                message = "\"" + softwareName + "\" failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message += "\"" + softwareName + "\" failed to be added: " +
                                       ce.Message;
                            }
                        }
                    }
                }


                // A partly successful batch keeps Error false but still returns the failure text
                // in Emsg, so the client can both add the new rows and show what failed.
                if (success == 0)
                    returnObj.Error = true;

                returnObj.Emsg = message;
            }
            catch (SqlException exception)
            {
                // These outer handlers report the last softwareName seen, which names the item in
                // progress when the failure happened outside the per-item try blocks.
                returnObj.Error = true;
                if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                {
                    returnObj.Emsg = softwareName + "failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                }
                else
                {
                    returnObj.Emsg = returnObj.Emsg + softwareName + "failed to be added: " + exception.Message;
                }
            }
            catch (SqlCeException ce)
            {
                returnObj.Error = true;
                if (ce.Errors[0].NativeError == 25016)
                {
                    returnObj.Emsg = softwareName + "failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                }
                else
                {
                    returnObj.Emsg = returnObj.Emsg + softwareName + "failed to be added: " +
                                   ce.Message;
                }
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            // The reply is written whether the batch succeeded, partly failed or failed
            // completely.
            context.Response.Write(returnObj.GetJson());
        }
        //END OF ADD SOFTWARE

        private static void GetSoftwareList()
        {
            // Builds one page of the "add software" picker as JSON for a server-side paged grid.
            // It filters installed software by a global search and three column searches, leaves
            // out name and version pairs already recorded as sublicenses, and groups the rows by
            // name, publisher and version. It then pages the result in memory and writes the JSON
            // directly, ending the response. When id is -1, it also leaves out names that already
            // have a license, so only candidates for new licenses are shown.
            var context = HttpContext.Current;
            int id = int.Parse(context.Request["id"]);

            // sEcho, iDisplayLength and iDisplayStart are parsed with int.Parse, so a request
            // without them throws before any query runs.
            var sEcho = int.Parse(context.Request.Params["sEcho"]);
            var iDisplayLength = int.Parse(context.Request.Params["iDisplayLength"]);
            var iDisplayStart = int.Parse(context.Request.Params["iDisplayStart"]);

            // Wrapping in % makes each search a contains-match. A missing or empty search term
            // becomes "%%", which matches any value that is not null.
            var sSearch = "%" + context.Request.Params["sSearch"] + "%";
            var sSearch1 = "%" + context.Request["sSearch_1"] + "%";
            var sSearch2 = "%" + context.Request["sSearch_2"] + "%";
            var sSearch3 = "%" + context.Request["sSearch_3"] + "%";

            string sSortDir = context.Request["sSortDir_0"];
            string sortBy;
            // The sort column comes from a fixed list of names chosen by index, with softwareName
            // for any other value, so the ORDER BY text never contains client input.
            switch (context.Request["iSortCol_0"])
            {
                case "0":
                    sortBy = "softwareName";
                    break;
                case "1":
                    sortBy = "SoftwarePublisher";
                    break;
                case "2":
                    sortBy = "softwareVersion";
                    break;
                case "3":
                    sortBy = "Count";
                    break;
                default:
                    sortBy = "softwareName";
                    break;
            }

            var sb = new System.Text.StringBuilder();

            sb.Clear();

            var sqlq = "";
            // The global term @p1 may match any of the three columns, while @p11 to @p13 must each
            // match their own column; all of these apply together.
            sqlq += " ((softwareName LIKE @p1) OR (SoftwarePublisher LIKE @p1) OR (softwareVersion LIKE @p1)) AND softwareName LIKE @p11 AND SoftwarePublisher LIKE @p12 AND softwareVersion LIKE @p13 ";
            // Drops any name and version pair that already exists in tblSublicenses, so software
            // attached to a license is not offered a second time.
            sqlq += " AND NOT EXISTS(SELECT softwareName,softwareVersion FROM tblSublicenses WHERE softwareName=tblSoftwareUni.softwareName AND softwareVersion=tblSoftware.softwareVersion) ";

            string sqlmain;
            // id -1 means a new license is being created, so names already present in tblLicenses
            // are also dropped. Both variants only count software on assets whose
            // tblAssetCustom.State is 1.
            if (id == -1)
            {
                sqlq = "Select Count(*) As Count, tblSoftwareUni.softwareName,tblSoftwareUni.SoftwarePublisher,tblSoftware.softwareVersion, COUNT(softwareName) As Count2 From tblSoftware Inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID  INNER JOIN tblAssetCustom ON tblSoftware.AssetID = tblAssetCustom.AssetID WHERE (tblAssetCustom.State = 1) AND softwareName NOT IN(SELECT softwareName FROM tblLicenses) AND " + sqlq;
            }
            else
            {
                sqlq = "Select Count(*) As Count,tblSoftwareUni.softwareName,tblSoftwareUni.SoftwarePublisher,tblSoftware.softwareVersion, COUNT(softwareName) As Count2 From tblSoftware Inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID  INNER JOIN tblAssetCustom ON tblSoftware.AssetID = tblAssetCustom.AssetID WHERE  (tblAssetCustom.State = 1) AND " + sqlq;
            }

            // Grouping by name, publisher and version makes Count the number of matching
            // tblSoftware rows for each group; only sSortDir exactly "desc" sorts descending, and
            // anything else sorts ascending.
            sqlq += sSortDir == "desc"
                ? "Group By softwareName, SoftwarePublisher,softwareVersion ORDER BY " + sortBy + " DESC"
                : "Group By softwareName, SoftwarePublisher,softwareVersion ORDER BY " + sortBy + " ASC";

            sqlmain = sqlq;

            var dt = DB.ExecuteDataset(sqlmain,
                                     DB.NewDBParameter("@p1", sSearch),
                                     DB.NewDBParameter("@p11", sSearch1),
                                     DB.NewDBParameter("@p12", sSearch2),
                                     DB.NewDBParameter("@p13", sSearch3)
                );

            // The count is taken after filtering, and it is reported as both iTotalRecords and
            // iTotalDisplayRecords.
            var iTotalRecords = dt.Rows.Count;

            sb.Clear();
            var sLimit = string.Empty;


            var iTotalDisplayRecords = iTotalRecords;
            var iFilteredTotal = iTotalRecords;

            // Paging happens in memory on the full result. For example, 25 rows with iDisplayStart
            // 10 and iDisplayLength 10 serialize rows 11 to 20, and the totals both say 25.
            foreach (DataRow row in dt.AsEnumerable().Skip(iDisplayStart).Take(iDisplayLength))
            {

                // Each row becomes an object whose DT_RowId is the HTML-encoded name followed by
                // the version, with keys "0" to "5" for a checkbox, name, publisher, version,
                // count and an empty last cell. Text values are HTML-encoded and then JSON-quoted
                // by JSONHelper.ToJSON.
                sb.Append('{');
                //	Create the items per row

                sb.Append(string.Format("\"DT_RowId\":{0},",
                    JSONHelper.ToJSON(HttpUtility.HtmlEncode(row["softwareName"].ToString() + row["softwareVersion"]))));

                sb.Append(string.Format("\"0\":{0},",
                    JSONHelper.ToJSON(@"<input type=""checkbox"" class=""chksoft""/>")));

                sb.Append(string.Format("\"1\":{0},",
                    JSONHelper.ToJSON(HttpUtility.HtmlEncode(row["softwareName"].ToString()))));

                sb.Append(string.Format("\"2\":{0},",
                    JSONHelper.ToJSON(HttpUtility.HtmlEncode(row["SoftwarePublisher"].ToString()))));

                sb.Append(string.Format("\"3\":{0},",
                    JSONHelper.ToJSON(HttpUtility.HtmlEncode(row["softwareVersion"].ToString()))));

                sb.Append(string.Format("\"4\":{0},",
                    JSONHelper.ToJSON(row["Count"].ToString())));

                sb.Append("\"5\":\"\"");

                sb.Append("},");

            }

            sLimit = sb.ToString();

            // Every row object ends with a comma, so the last character is dropped when any row
            // was written; with no rows the string is empty and aaData becomes [].
            if (sLimit.Length > 1)
                sLimit = sLimit.Remove(sLimit.Length - 1);

            sb.Clear();

            // sEcho is sent back unchanged so the client can match this reply to its request.
            sb.Append('{');
            sb.Append("\"sEcho\": ");
            sb.Append(sEcho);
            sb.Append(',');
            sb.Append("\"iTotalRecords\": ");
            sb.Append(iFilteredTotal);
            sb.Append(',');
            sb.Append("\"iTotalDisplayRecords\": ");
            sb.Append(iTotalDisplayRecords);
            sb.Append(',');
            sb.Append("\"aaData\": [");
            sb.Append(sLimit);
            sb.Append(']');
            sb.Append('}');
            sLimit = sb.ToString();

            // Clear discards anything already buffered for the page, and End stops the page from
            // rendering after the JSON.
            context.Response.Clear();
            context.Response.Write(sLimit);
            context.Response.End();
        }
        //END OF GET SW LIST

        private static void DeleteLicense()
        {
            // Deletes a license by LicenseidID and then, with the same id, its sublicenses,
            // document rows and orders. No response body is written, and a non-numeric id throws
            // out of Load.
            var context = HttpContext.Current;

            //Deletes a License
            int id = int.Parse(context.Request["LicenseidID"]);

            //Delete License
            DB.ExecuteNonQuery("DELETE FROM tblLicenses WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", id));

            //Delete Subsoftware
            DB.ExecuteNonQuery("DELETE FROM tblSublicenses WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", id));

            //Deletes Documents
            DB.ExecuteNonQuery("DELETE FROM tblSublicenseDocs WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", id));

            //Delete Orders
            DB.ExecuteNonQuery("DELETE FROM tblSublicensesOrders WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", id));
        }
        //END OF DELETE LICENSE

        private static void EditLicenses()
        {
            // Renames a regular license by setting its softwareName. The reply echoes value on
            // success, or originalvalue on failure so the client can restore the cell. A name that
            // breaks a unique key gets the "already exists" message.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                String value;
                int LicenseId = int.Parse(context.Request["LicenseidID"]);
                value = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblLicenses SET softwareName=@p2 WHERE LicenseidID=@p1",
                    DB.NewDBParameter("@p1", LicenseId),
                    DB.NewDBParameter("@p2", value));

                returnObj.AddedRows.Add(new[] { value });

            }
            catch (SqlException exception)
            {
                returnObj.Error = true;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                {
                    returnObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    returnObj.Emsg = exception.ErrorCode + ": " + exception.Message;
                }
            }
            catch (SqlCeException ce)
            {
                returnObj.Error = true;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                if (ce.Errors[0].NativeError == 25016)
                {
                    returnObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    returnObj.Emsg = ce.ErrorCode + ": " + ce.Message;
                }
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });

            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT SW LICENSES

        private static void AddOrder()
        {
            // Adds an order to a regular, OS or SQL license, chosen by the to parameter. The order
            // date must parse through General.GetSaveDate before anything is inserted. The reply
            // row lists the stored fields with the price formatted by FormatPrice and the new
            // order id last. SQL orders carry a type flag first and no license key.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var licenseId = int.Parse(context.Request["id"]);
                var comments = context.Request["Comments"];
                var licenseKey = context.Request["Licensekey"];
                var orderdate = context.Request["Orderdate"];
                var ordernumber = context.Request["Ordernumber"];
                // Starts at 1 and becomes 0 for a plain (non-server) SQL order; it is only sent
                // back to the client as the first column of a SQL reply row.
                var type = 1;
                var nrLicenses = 0;
                // TryParse leaves nrLicenses at 0 when Nrlicenses is missing or not a whole
                // number, so that case stores zero licenses instead of failing.
                int.TryParse(context.Request["Nrlicenses"], out nrLicenses);
                // A missing price defaults to "500" before conversion; ConvertPositivePrice
                // decides what happens with text that is not a positive price.
                var priceperlicenseString = context.Request["Priceperlicense"] ?? "500";
                var priceperlicense = new StringToDecimalConverter().ConvertPositivePrice(priceperlicenseString);

                // GetSaveDate returns DBNull.Value for text it cannot turn into a date. Checking
                // here stops an invalid date before any insert, and the CustomException message
                // reaches the client without being logged.
                if(string.IsNullOrWhiteSpace(orderdate) || General.GetSaveDate(orderdate) == DBNull.Value)
                {
                    throw new CustomException("Invalid order date.");
                }

                var orderId = 0;

                // Routing by to: any value other than "os" or "sql", including none, goes to
                // tblSublicensesOrders. The else-if below is reached only when to is "os", and the
                // final else only when to is "sql".
                if (context.Request["to"] != "os" && context.Request["to"] != "sql")
                {
                    DB.ExecuteInsert(
                        "INSERT INTO tblSublicensesOrders(LicenseidID,Comments,Licensekey,Ordernumber,Priceperlicense,Nrlicenses,Orderdate) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                        out orderId,
                        DB.NewDBParameter("@p0", licenseId),
                        DB.NewDBParameter("@p1", comments),
                        DB.NewDBParameter("@p2", licenseKey),
                        DB.NewDBParameter("@p3", ordernumber),
                        DB.NewDBParameter("@p4", priceperlicense),
                        DB.NewDBParameter("@p5", nrLicenses),
                        DB.NewDBParameter("@p6", General.GetSaveDate(orderdate))
                        );
                }
                else if (context.Request["to"] != "sql")
                {
                    DB.ExecuteInsert(
                        "INSERT INTO tblOSSublicensesOrders(OSLicenseidID,Comments,Licensekey,Ordernumber,Priceperlicense,Nrlicenses,Orderdate) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                        out orderId,
                        DB.NewDBParameter("@p0", licenseId),
                        DB.NewDBParameter("@p1", comments),
                        DB.NewDBParameter("@p2", licenseKey),
                        DB.NewDBParameter("@p3", ordernumber),
                        DB.NewDBParameter("@p4", priceperlicense),
                        DB.NewDBParameter("@p5", nrLicenses),
                        DB.NewDBParameter("@p6", General.GetSaveDate(orderdate))
                        );
                }
                else
                {
                    // The table name is one of two fixed strings chosen by type == "server", so
                    // the concatenated INSERT text holds no client input.
                    var tableName = context.Request["type"] == "server" ? "tblSqlLicensesServerOrders" : "tblSqlLicensesOrders";
                    if (context.Request["type"] != "server") type = 0;

                    DB.ExecuteInsert(
                        "INSERT INTO " + tableName + "(LicenseID,Comments,Ordernumber,Priceperlicense,Nrlicenses,Orderdate) VALUES(@p0,@p1,@p3,@p4,@p5,@p6)",
                        out orderId,
                        DB.NewDBParameter("@p0", licenseId),
                        DB.NewDBParameter("@p1", comments),
                        DB.NewDBParameter("@p3", ordernumber),
                        DB.NewDBParameter("@p4", priceperlicense),
                        DB.NewDBParameter("@p5", nrLicenses),
                        DB.NewDBParameter("@p6", General.GetSaveDate(orderdate))
                        );
                }

                // For example, a stored price of 500 is returned as "500", and 12.5 as "12.50";
                // see FormatPrice.
                var price = FormatPrice(priceperlicense.ToString());

                string[] temp;
                // The reply layouts are [date, licenses, price, order number, comments, license
                // key, order id] for regular and OS orders, and [type, date, licenses, price,
                // order number, comments, order id] for SQL orders.
                if (context.Request["to"] != "sql")
                {
                    temp = new[] {
                                        orderdate,
                                        nrLicenses + "",
                                        price,
                                        ordernumber,
                                        comments,
                                        licenseKey,
                                        orderId + ""
                                    };
                }
                else
                {
                    temp = new[] {
                                        type + "",
                                        orderdate,
                                        nrLicenses + "",
                                        price,
                                        ordernumber,
                                        comments,
                                        orderId + ""
                                    };
                }

                returnObj.AddedRows.Add(temp);
            }
            catch (SqlCeException ce)
            {
                // SQL Server Compact native error 25005 is mapped to the invalid date message;
                // other Compact errors set only the Error flag.
                if (ce.NativeError == 25005)
                {
                    returnObj.Emsg = "Invalid order date.";
                    returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                }
                returnObj.Error = true;
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF ADD ORDER

        private static string FormatPrice(string price)
        {
            // Formats a price with the current culture's two-decimal currency format, then removes
            // the currency symbol and surrounding spaces. If the text ends in "00", the last three
            // characters are cut, which removes the separator and both decimals. In an en-US
            // culture, "500" becomes "$500.00", then "500.00", then "500". "12.5" becomes "12.50"
            // and stays that way. decimal.Parse uses the current culture, so price must be written
            // in that culture.
            string result;
            result = string.Format("{0:C2}", decimal.Parse(price)).Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, string.Empty).Trim();
            if(result.EndsWith("00"))
            {
                result = result.Substring(0, result.Length - 3);
            }

            return result;
        }

        private static void DeleteOrder()
        {
            var context = HttpContext.Current;
            // Deletes one regular-license order by LicensesuborderID and writes no response body.
            int id = int.Parse(context.Request["LicensesuborderID"]);

            //Delete Orders
            DB.ExecuteNonQuery("DELETE FROM tblSublicensesOrders WHERE LicensesuborderID=@p1", DB.NewDBParameter("@p1", id));
        }
        //END OF DELETE ORDER

        private static void OrdersTable()
        {
            // Edits a regular-license order inline. Each field is read from its own parameter, or
            // from value when that parameter is missing. The date is checked before the UPDATE.
            // Nrlicenses is parsed with int.Parse, so text that is not a number goes to the
            // general catch, is logged, and makes the reply return originalvalue.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var id = int.Parse(context.Request["LicensesuborderID"]);

                var comments = context.Request["Comments"] ?? context.Request["value"];
                var licenseKey = context.Request["Licensekey"] ?? context.Request["value"];
                var ordernumber = context.Request["Ordernumber"] ?? context.Request["value"];
                var priceperlicense = context.Request["Priceperlicense"] ?? context.Request["value"];
                var pricePerLicenseDecimal = new StringToDecimalConverter().ConvertPositivePrice(priceperlicense);
                var nrLicenses = int.Parse(context.Request["Nrlicenses"] ?? context.Request["value"]);
                var orderdate = context.Request["Orderdate"] ?? context.Request["value"];

                if (string.IsNullOrWhiteSpace(orderdate) || General.GetSaveDate(orderdate) == DBNull.Value)
                {
                    throw new CustomException("Invalid order date.");
                }

                DB.ExecuteNonQuery("UPDATE tblSublicensesOrders SET Comments=@p1,Licensekey=@p2,Ordernumber=@p3,Priceperlicense=@p4,Nrlicenses=@p5,Orderdate=@p6 WHERE LicensesuborderID=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@p1", comments),
                    DB.NewDBParameter("@p2", licenseKey),
                    DB.NewDBParameter("@p3", ordernumber),
                    DB.NewDBParameter("@p4", pricePerLicenseDecimal),
                    DB.NewDBParameter("@p5", nrLicenses),
                    DB.NewDBParameter("@p6", General.GetSaveDate(orderdate))
                    );
                // On success the reply echoes value, which the client shows in the edited cell.
                returnObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (SqlCeException ce)
            {
                if (ce.NativeError == 25005)
                {
                    returnObj.Emsg = "Invalid order date.";
                    returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                }
                returnObj.Error = true;
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                returnObj.Error = true;
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT ORDER

        #endregion <<<-------------SOFTWARE LICENSES------------->>>

        #region <<<--------------------OS LICENSES------------------>>>

        private static void DeleteOSLicense()
        {
            // Deletes the tblOslicenses row by the id sent as LicenseidID; the OS entries, orders
            // and documents keyed by that id are not touched here.
            var context = HttpContext.Current;
            //Deletes a OS Licence
            int id = int.Parse(context.Request["LicenseidID"]);

            //Delete License
            DB.ExecuteNonQuery("DELETE tblOslicenses WHERE OSLicenseidID=@p1", DB.NewDBParameter("@p1", id));
        }
        //END OF DELETE OS LICENSE

        private static void UpdateOSLicense()
        {
            // Saves the OS license form (comments, contact, owner, price) for id. Any exception
            // sets Error and Emsg, is not logged, and the object is serialized with
            // JSONHelper.ToJSON instead of GetJson.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                int OSLicenseId = int.Parse(context.Request["id"]);
                var comment = context.Request["Comments"];
                var contacts = context.Request["LicenseContact"];
                var owner = context.Request["LicenseOwner"];
                var priceperlicense = new StringToDecimalConverter().ConvertPositivePrice(context.Request["Priceperlicense"]);

                DB.ExecuteNonQuery(
                    "UPDATE tblOsLicenses SET Comments=@comment,LicenseContact=@contact,LicenseOwner=@owner, Priceperlicense=@price WHERE OSLicenseidID=@id",
                    DB.NewDBParameter("@id", OSLicenseId),
                    DB.NewDBParameter("@comment", comment),
                    DB.NewDBParameter("@contact", contacts),
                    DB.NewDBParameter("@owner", owner),
                    DB.NewDBParameter("@price", priceperlicense)
                    );
            }
            catch (Exception x)
            {
                returnObj.Error = true;
                returnObj.Emsg = x.Message;
            }

            context.Response.Write(JSONHelper.ToJSON(returnObj));
        }
        //END OF UPDATE OS LICENSE INFO

        private static void OSEditSoftware()
        {
            // Renames one OS entry of an OS license by its OSLicensesubid. The reply echoes value,
            // or originalvalue after a logged error.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var value = context.Request["value"];
                int OSLicenseSubId = int.Parse(context.Request["OSLicensesubid"]);

                DB.ExecuteNonQuery("UPDATE tblOssubLicenses SET OS=@os WHERE OSLicensesubid=@p1",
                    DB.NewDBParameter("@p1", OSLicenseSubId),
                    DB.NewDBParameter("@os", value));

                returnObj.AddedRows.Add(new[] { value });
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT OS SOFTWARE

        private static void DeleteOSSoftware()
        {
            // Deletes one OS entry by OSLicensesubid; no response body is written.
            var context = HttpContext.Current;
            int id = int.Parse(context.Request["OSLicensesubid"]);

            DB.ExecuteNonQuery("DELETE tblOssubLicenses WHERE OSLicensesubid=@p1", DB.NewDBParameter("@p1", id));
        }
        //END OF DELETE OS SOFTWARE

        private static void OSOrdersTable()
        {
            // Edits an OS-license order inline, with the same field fallbacks, date check and
            // error handling as OrdersTable but on tblOSSublicensesOrders.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var id = int.Parse(context.Request["OSLicensesuborderid"]);

                var comments = context.Request["Comments"] ?? context.Request["value"];
                var licenseKey = context.Request["Licensekey"] ?? context.Request["value"];
                var ordernumber = context.Request["Ordernumber"] ?? context.Request["value"];
                var priceperlicense = context.Request["Priceperlicense"] ?? context.Request["value"];
                var pricePerLicenseDecimal = new StringToDecimalConverter().ConvertPositivePrice(priceperlicense);
                var nrLicenses = int.Parse(context.Request["Nrlicenses"] ?? context.Request["value"]);
                var orderdate = context.Request["Orderdate"] ?? context.Request["value"];

                if (string.IsNullOrWhiteSpace(orderdate) || General.GetSaveDate(orderdate) == DBNull.Value)
                {
                    throw new CustomException("Invalid order date.");
                }

                DB.ExecuteNonQuery("UPDATE tblOSSublicensesOrders SET Comments=@p1,Licensekey=@p2,Ordernumber=@p3,Priceperlicense=@p4,Nrlicenses=@p5,Orderdate=@p6 WHERE OSLicensesuborderid=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@p1", comments),
                    DB.NewDBParameter("@p2", licenseKey),
                    DB.NewDBParameter("@p3", ordernumber),
                    DB.NewDBParameter("@p4", pricePerLicenseDecimal),
                    DB.NewDBParameter("@p5", nrLicenses),
                    DB.NewDBParameter("@p6", General.GetSaveDate(orderdate))
                    );
                returnObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (SqlCeException ce)
            {
                if (ce.NativeError == 25005)
                {
                    returnObj.Emsg = "Invalid order date.";
                    returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                }
                returnObj.Error = true;
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                returnObj.Error = true;
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT OS ORDER

        private static void OSDeleteOrder()
        {
            // Deletes one OS-license order by OSLicensesuborderid.
            var context = HttpContext.Current;
            int id = int.Parse(context.Request["OSLicensesuborderid"]);

            DB.ExecuteNonQuery("DELETE tblOSSublicensesOrders WHERE OsLicensesuborderid=@id", DB.NewDBParameter("@id", id));
        }
        //END OF DELETE OS ORDER

        private static void OSDocsTable()
        {
            // Edits the comment of an OS license document. The LicensesubdocID parameter carries
            // the document's Doclink string, not a numeric id, because rows are matched on
            // Doclink.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var id = context.Request["LicensesubdocID"];
                var comments = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblOSSublicenseDocs SET Comments=@p1 WHERE Doclink=@id",
                    DB.NewDBParameter("@p1", comments),
                    DB.NewDBParameter("@id", id));
                returnObj.AddedRows.Add(new[] { comments });
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT OS LICENSE DOC

        private static void DeleteOSDoc()
        {
            // Deletes an OS license document: it looks up the row by Doclink, removes the row,
            // then removes the file. Nothing happens when no row matches.
            var context = HttpContext.Current;
            var id = context.Request["LicensesubdocID"];

            var dt = DB.ExecuteDataset("SELECT * FROM tblOSSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", id));

            if (dt.Rows.Count != 0)
            {
                // Rebuilds the on-disk name <Doclink>_<Docname> that AddDoc uses when it saves an
                // upload.
                var docToDelete = dt.Rows[0]["Doclink"] + "_" + dt.Rows[0]["Docname"];

                // The row is deleted before the file, so a file that stays behind is no longer
                // listed by GetOSDocuments.
                DB.ExecuteNonQuery("DELETE FROM tblOSSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", id));

                var docsFolder = FolderMethods.GetPath(LSFolder.LicenseDocs);
                // The file is deleted only when the combined path still resolves inside the
                // documents folder; otherwise the row is gone and the file is left in place.
                if (IsInFolder(docsFolder, docsFolder + docToDelete))
                    File.Delete(docsFolder + docToDelete);
            }
        }
        //END OF DELETE OS DOC

        private static void AddOS()
        {
            // Adds the OS names the client selected. With id -1, each name gets a new OS license
            // (price 500) plus an OS entry linking to it. Otherwise each name is added as an OS
            // entry of license id. Items fail one at a time as in AddSoftware, and the Error flag
            // is set only when none succeeded.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();

            // Kept outside the try so the outer catch blocks can name the item that was being
            // processed.
            var current = "";
            try
            {
                var id = int.Parse(context.Request["id"]);

                var serializer = new JavaScriptSerializer();
                var arr = (Array)serializer.DeserializeObject(context.Request["selected"]);

                var message = "";
                var success = 0;
                // selected must be a JSON array of strings here; a non-string element makes the
                // foreach cast throw into the outer catch.
                foreach (string o in arr)
                {
                    // Trailing spaces are trimmed and the name is decoded before it is stored; the
                    // failure messages below use the raw element o instead.
                    var temp = o.TrimEnd();
                    current = temp;

                    temp = HttpUtility.HtmlDecode(temp);

                    if (id == -1)
                    {
                        try
                        {
                            int osId;
                            // A new OS license and its first OS entry share the same name, so the
                            // license starts out listing that OS.
                            DB.ExecuteInsert(
                                "INSERT INTO tblOsLicenses(OS, Priceperlicense) VALUES(@p1,500)",
                                out osId,
                                DB.NewDBParameter("@p1", temp));

                            DB.ExecuteNonQuery(
                                "INSERT INTO tblOssubLicenses(OSLicenseidID,OS) VALUES(@id,@os)",
                                DB.NewDBParameter("@id", osId),
                                DB.NewDBParameter("@os", temp));

                            // The reply row is [name, new OS license id] when a license is
                            // created, and [name, new entry id] in the else branch.
                            returnObj.AddedRows.Add(new[] { temp, osId.ToString() });
                            success++;
                        }
                        catch (SqlException exception)
                        {
                            if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                            {
                                message = o + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                message += o + "failed to be added: " + exception.Message;
                            }
                        }
                        catch (SqlCeException ce)
                        {
                            if (ce.Errors[0].NativeError == 25016)
                            {
                                message = o + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                returnObj.Emsg += o + "failed to be added: " + ce.Message;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            int osId;
                            DB.ExecuteInsert(
                                "INSERT INTO tblOssubLicenses(OSLicenseidID,OS) VALUES(@id,@os)",
                                out osId,
                                DB.NewDBParameter("@id", id),
                                DB.NewDBParameter("@os", temp));

                            returnObj.AddedRows.Add(new[] { temp, osId.ToString() });
                            success++;
                        }
                        catch (SqlException exception)
                        {
                            if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                            {
                                message = o + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                message += o + "failed to be added: " + exception.Message;
                            }
                        }
                        catch (SqlCeException ce)
                        {
                            if (ce.Errors[0].NativeError == 25016)
                            {
                                message = o + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                returnObj.Emsg += o + "failed to be added: " + ce.Message;
                            }
                        }
                    }
                }

                // As in AddSoftware, a partial success keeps Error false and returns the collected
                // failure text in Emsg.
                if (success == 0)
                    returnObj.Error = true;

                returnObj.Emsg = message;
            }
            catch (SqlException exception)
            {
                if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                {
                    returnObj.Emsg = current + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                }
                else
                {
                    returnObj.Emsg += current + "failed to be added: " + exception.Message;
                }
            }
            catch (SqlCeException ce)
            {
                if (ce.Errors[0].NativeError == 25016)
                {
                    returnObj.Emsg = current + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                }
                else
                {
                    returnObj.Emsg += current + "failed to be added: " + ce.Message;
                }
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF ADD OS

        private static void DocsTable()
        {
            // Edits the comment of a regular license document, matching on Doclink, which
            // LicensesubdocID carries.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var id = context.Request["LicensesubdocID"];
                var comments = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblSublicenseDocs SET Comments=@comment WHERE Doclink=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@comment", comments));
                returnObj.AddedRows.Add(new[] { comments });
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT LICENSE DOC

        private static void DownloadDoc()
        {
            // Streams a regular license document found by its Doclink (the id parameter) as an
            // attachment named with its stored Docname.
            var context = HttpContext.Current;
            try
            {
                var id = context.Request["id"];

                var dt =
                    DB.ExecuteDataset("SELECT * FROM tblSublicenseDocs WHERE Doclink=@id",
                        DB.NewDBParameter("@id", id));

                // With no matching row, Rows[0] throws, and the request ends in the 500 branch
                // below.
                var docToDownload = dt.Rows[0]["Doclink"] + "_" + dt.Rows[0]["Docname"];

                var docsFolder = FolderMethods.GetPath(LSFolder.LicenseDocs);
                // The combined path must resolve inside the documents folder, so a Docname holding
                // ".." or a separator cannot point outside it.
                if (!IsInFolder(docsFolder, docsFolder + docToDownload))
                    throw new CustomException("Invalid document name.");

                // The download is offered under the Docname the user saw; the GUID prefix only
                // exists on disk.
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"] + "\"");
                context.Response.ContentType = "application/octet-stream";

                context.Response.TransmitFile(docsFolder + docToDownload);

            }
            catch
            {
                // Any failure, including a missing row or a rejected path, becomes a 500 with
                // fixed text; the exception itself is not logged.
                context.Response.StatusCode = 500;
                context.Response.Write("Error while getting file");
            }
            context.Response.End(); // Mono's TransmitFile has sent the headers: the page renders nothing after the file
        }
        //END OF DOWNLOAD DOC

        private static void DownloadOSDoc()
        {
            // Same download steps as DownloadDoc, reading tblOSSublicenseDocs.
            var context = HttpContext.Current;
            try
            {
                var id = context.Request["id"];

                var dt =
                    DB.ExecuteDataset("SELECT * FROM tblOSSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", id));

                var docToDownload = dt.Rows[0]["Doclink"] + "_" + dt.Rows[0]["Docname"];

                var docsFolder = FolderMethods.GetPath(LSFolder.LicenseDocs);
                if (!IsInFolder(docsFolder, docsFolder + docToDownload))
                    throw new CustomException("Invalid document name.");

                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"] + "\"");
                context.Response.ContentType = "application/octet-stream";

                context.Response.TransmitFile(docsFolder + docToDownload);

            }
            catch
            {
                context.Response.StatusCode = 500;
                context.Response.Write("Error while getting file");
            }
            context.Response.End(); // Mono's TransmitFile has sent the headers: the page renders nothing after the file
        }
        //END OF DOWNLOAD DOC

        private static void DeleteDoc()
        {
            // Deletes a regular license document; same steps as DeleteOSDoc, on tblSublicenseDocs.
            var context = HttpContext.Current;
            var id = context.Request["LicensesubdocID"];

            var dt = DB.ExecuteDataset("SELECT * FROM tblSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", id));

            if (dt.Rows.Count != 0)
            {
                var docToDelete = dt.Rows[0]["Doclink"] + "_" + dt.Rows[0]["Docname"];

                DB.ExecuteNonQuery("DELETE FROM tblSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", id));

                var docsFolder = FolderMethods.GetPath(LSFolder.LicenseDocs);
                if (IsInFolder(docsFolder, docsFolder + docToDelete))
                    File.Delete(docsFolder + docToDelete);
            }

        }
        //END OF DELETE DOC

        internal static bool IsInFolder(string folder, string path)
        {
            // Checks that path resolves to a location under folder. Both are made absolute, the
            // folder gets a trailing separator, and the path must start with it, ignoring case.
            // For example, folder C:\docs becomes C:\docs\. Then C:\docs\a_b.pdf passes,
            // C:\docs\..\x.pdf resolves to C:\x.pdf and fails, and C:\docs2\y fails because of the
            // trailing separator. A null or empty folder means the current directory.
            var fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullFolder += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        private static void AddDoc()
        {
            // Saves an uploaded document and records it for a regular, OS or SQL license, chosen
            // by to. The file is stored as <guid>_<filename>, and the GUID becomes the Doclink
            // that the download and delete actions look up. The extension must be on
            // General.AllowedExtensions, and the final path must lie inside the target folder.
            // Both checks run before anything is written. The reply row holds an HTML-encoded
            // download link, the GUID and the comment.
            var context = HttpContext.Current;
            var Page = (Page)HttpContext.Current.Handler;

            var returnObj = new JsReturnObject();

            string uploadedFileName = "";

            var errorMessage = "";
            // Reads the upload and the text boxes from page controls with the IDs fileupload,
            // doccomment and docname, so the page must declare them.
            var fileUpload = (FileUpload)Page.FindControl("fileupload");
            if (fileUpload.PostedFile != null && fileUpload.PostedFile.ContentLength > 0)
            {
                try
                {
                    // GetFileName keeps only the last part of the client's file name and drops any
                    // folders the browser sent with it.
                    var filename = Path.GetFileName(fileUpload.PostedFile.FileName);

                    // A new GUID per upload gives every stored file a unique prefix, even when two
                    // uploads share a name.
                    var guid = Guid.NewGuid();
                    uploadedFileName = guid.ToString();

                    var id = int.Parse(context.Request["id"]);
                    var comments = ((TextBox)Page.FindControl("doccomment")).Text;

                    var allowedExtensions = General.AllowedExtensions;

                    // The extension comes from the uploaded name and is lowercased. It is kept
                    // even when docname replaces the name: uploading report.PDF with docname
                    // Contract stores Contract.pdf as the Docname.
                    var uploadedFileExtension = Path.GetExtension(fileUpload.FileName).ToLower();

                    if (((TextBox)Page.FindControl("docname")).Text != "")
                        filename = ((TextBox)Page.FindControl("docname")).Text + uploadedFileExtension;

                    var fileNameFound = false;
                    // Matching uses plain string equality, so each entry in AllowedExtensions must
                    // be lowercase and start with a dot for an upload to be accepted.
                    foreach (string ext in allowedExtensions)
                    {
                        if (ext == uploadedFileExtension)
                            fileNameFound = true;

                    }


                    // Creates the DOCS and DOCS\Licenses folders under the application root the
                    // first time a document is uploaded.
                    var folder = context.Server.MapPath("~") + "\\DOCS\\";
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }

                    folder += "Licenses\\";
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }

                    var path = context.Server.MapPath("~/") + @"DOCS\" + General.CombineStrings("Licenses", uploadedFileName + "_" + filename);

                    // An extension that is not allowed, or a path that resolves outside the
                    // folder, throws before SaveAs, so no file is written in either case.
                    if (fileNameFound == false)
                    {
                        errorMessage = errorMessage + "file extension ('" + uploadedFileExtension + "') is not allowed.";
                        throw new CustomException(errorMessage);
                    }

                    if (!IsInFolder(folder, path))
                    {
                        throw new CustomException("Invalid document name.");
                    }


                    // The file is written before the database row is inserted.
                    fileUpload.PostedFile.SaveAs(path);

                    //REGULAR SOFTWARE LICENSE
                    if (context.Request["to"] != "os" && context.Request["to"] != "sql")
                    {
                        // The to routing matches AddOrder: "os" writes to tblOSSublicenseDocs,
                        // "sql" to tblSqlLicenseDocs, and any other value to tblSublicenseDocs.
                        int addedId;
                        DB.ExecuteInsert(
                            "INSERT INTO tblSublicenseDocs(LicenseidID,Docname,Doclink,Comments) VALUES(@p1,@p2,@p3,@p4)",
                            out addedId,
                            DB.NewDBParameter("@p1", id),
                            DB.NewDBParameter("@p2", filename),
                            DB.NewDBParameter("@p3", uploadedFileName),
                            DB.NewDBParameter("@p4", comments));

                        // The link points to the download action that matches the table, with the
                        // GUID as id, and the whole anchor is HTML-encoded before it is put in the
                        // row.
                        string[] variable =
                        {

                            System.Web.HttpUtility.HtmlEncode("<a href='LicenseActions.aspx?action=getdocfile&id=" +
                                                uploadedFileName + "'>" + filename + "</a>"), uploadedFileName, comments
                        };

                        returnObj.AddedRows.Add(variable);
                    }
                    else if (context.Request["to"] != "sql")
                    {
                        int addedId;
                        DB.ExecuteInsert(
                            "INSERT INTO tblOSSublicenseDocs(OSLicenseidID,Docname,Doclink,Comments) VALUES(@p1,@p2,@p3,@p4)",
                            out addedId,
                            DB.NewDBParameter("@p1", id),
                            DB.NewDBParameter("@p2", filename),
                            DB.NewDBParameter("@p3", uploadedFileName),
                            DB.NewDBParameter("@p4", comments));

                        string[] variable =
                        {

                            System.Web.HttpUtility.HtmlEncode("<a href='LicenseActions.aspx?action=getosdocfile&id=" +
                                                uploadedFileName + "'>" + filename +
                                                "</a>"), uploadedFileName, comments
                        };

                        returnObj.AddedRows.Add(variable);
                    }
                    else
                    {
                        int addedId;
                        DB.ExecuteInsert(
                            "INSERT INTO tblSqlLicenseDocs(LicenseID,Docname,Doclink,Comments) VALUES(@p1,@p2,@p3,@p4)",
                            out addedId,
                            DB.NewDBParameter("@p1", id),
                            DB.NewDBParameter("@p2", filename),
                            DB.NewDBParameter("@p3", uploadedFileName),
                            DB.NewDBParameter("@p4", comments));

                        string[] variable =
                        {

                            System.Web.HttpUtility.HtmlEncode("<a href='LicenseActions.aspx?action=getsqldocfile&id=" +
                                                uploadedFileName + "'>" + filename + "</a>"), uploadedFileName, comments
                        };

                        returnObj.AddedRows.Add(variable);
                    }
                }
                catch (Exception exception)
                {
                    // Upload errors go back in Emsg and are not logged here.
                    returnObj.Error = true;
                    returnObj.Emsg = exception.Message;
                }
            }
            else
            {
                returnObj.Error = true;
                returnObj.Emsg = "No file was sent.";
            }

            // Clears the buffered page output, so the reply body holds only the JSON.
            context.Response.Clear();
            context.Response.Write(returnObj.GetJson());
        }
        //END OF ADD DOC

        private static void OSEditLicense()
        {
            // Renames an OS license by setting its OS column, with the same duplicate handling and
            // reply as EditLicenses.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                String value;
                int LicenseId = int.Parse(context.Request["LicenseidID"]);
                value = context.Request["value"];

                DB.ExecuteNonQuery(
                    "UPDATE tblOslicenses SET OS=@s WHERE OSLicenseidID=@p1",
                    DB.NewDBParameter("@p1", LicenseId),
                    DB.NewDBParameter("@s", value)
                    );
                returnObj.AddedRows.Add(new[] { value });

            }
            catch (SqlException exception)
            {
                returnObj.Error = true;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                if (exception.Errors[0].Number == 2601 || exception.Errors[0].Number == 2627)
                {
                    returnObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    returnObj.Emsg = exception.ErrorCode + ": " + exception.Message;
                }
            }
            catch (SqlCeException ce)
            {
                returnObj.Error = true;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                if (ce.Errors[0].NativeError == 25016)
                {
                    returnObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    returnObj.Emsg = ce.ErrorCode + ": " + ce.Message;
                }
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT OS LICENSE

        //ADD NEW OS
        private static void AddNewEmptyOS()
        {
            // Echoes the addOS value back as a one-cell row so the client can show a new OS line;
            // nothing is written to the database, and no reply is sent when addOS is missing.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            var os = context.Request["addOS"];

            if (os != null)
            {
                try
                {
                    returnObj.AddedRows.Add(new[] { os });
                }
                catch (Exception exception)
                {
                    context.Response.StatusCode = 500;
                    context.Response.Write(exception.Message);
                }

                context.Response.Write(returnObj.GetJson());
            }
        }
        //END OF ADD NEW OS


        //ADD NEW SOFTWARE AND LICENSE
        private static void AddNewSoftLicense()
        {
            // Echoes name, publisher and version back as a row for the client to show; nothing is
            // stored, and no reply is written when name is missing.
            var context = HttpContext.Current;

            string[] variable;


            var returnObj = new JsReturnObject();

            var name = context.Request["name"];
            var version = context.Request["version"];
            var publisher = context.Request["publisher"];

                if (name != null)
                {
                    try
                    {
                        variable = new[] { name, publisher, version };

                        returnObj.AddedRows.Add(variable);
                    }
                    catch (Exception exception)
                    {
                        context.Response.StatusCode = 500;
                        context.Response.Write(exception.Message);
                    }
                    context.Response.Write(returnObj.GetJson());
                }
        }
        //END OF ADD NEW SOFTWARE



        private static void SaveInfo()
        {
            // Saves the regular license form for id: comments, contact, contract flag, expiration,
            // owner, license type, type comments and price. Any exception sets Error and Emsg and
            // is not logged.
            var context = HttpContext.Current;

            var returnObj = new JsReturnObject();
            try
            {
                int LicenseId = int.Parse(context.Request["id"]);
                var comment = context.Request["Comments"];
                var contacts = context.Request["LicenseContact"];

                // A checked HTML checkbox posts "on", and an unchecked one posts nothing, so the
                // flag is stored as 1 or 0.
                var licensecontr = context.Request["LicenseContract"] == "on" ? 1 : 0;

                // An empty or missing expiration stores NULL; otherwise GetSaveDate's result is
                // stored, which is also DBNull.Value when the text does not parse.
                var LicenseExpiration = context.Request["LicenseExpiration"] == null ||
                                        context.Request["LicenseExpiration"] == ""
                    ? DBNull.Value
                    : General.GetSaveDate(context.Request["LicenseExpiration"]);

                var owner = context.Request["LicenseOwner"];
                // LicenseType must be numeric; int.Parse throws otherwise, and the save is
                // reported as an error.
                var LicenseType = int.Parse(context.Request["LicenseType"]);
                var LicenseTypeComments = context.Request["LicenseTypeComments"];
                var priceperlicense = new StringToDecimalConverter().ConvertPositivePrice(context.Request["Priceperlicense"]);

                DB.ExecuteNonQuery(
                    "UPDATE tblLicenses SET Comments=@comment,LicenseContact=@contact,LicenseContract=@licensecontr,LicenseExpiration=@savedate,LicenseOwner=@owner,LicenseType=@licensetype,LicenseTypeComments=@licensetypecomments, Priceperlicense=@price WHERE LicenseidID=@id",
                    DB.NewDBParameter("@id", LicenseId),
                    DB.NewDBParameter("@comment", comment),
                    DB.NewDBParameter("@contact", contacts),
                    DB.NewDBParameter("@licensecontr", licensecontr),
                    DB.NewDBParameter("@savedate", LicenseExpiration),
                    DB.NewDBParameter("@owner", owner),
                    DB.NewDBParameter("@licensetype", LicenseType),
                    DB.NewDBParameter("@licensetypecomments", LicenseTypeComments),
                    DB.NewDBParameter("@price", priceperlicense)
                    );

            }
            catch (Exception x)
            {
                returnObj.Error = true;
                returnObj.Emsg = x.Message;
            }

            context.Response.Write(JSONHelper.ToJSON(returnObj));
        }
        //END OF SAVE LICENSE INFO

        public static string FormatDateTime(string date)
        {
            // Formats a date with the DateTimeFormat of the WebUser kept in session and keeps only
            // the first 10 characters, so that format must produce at least 10. Text that
            // DateTime.TryParse rejects gives "".
            var context = HttpContext.Current;
            DateTime dt;
            if (DateTime.TryParse(date, out dt))
            {
                return string.Format("{0:" + ((WebUser)context.Session["Webuser"]).DateTimeFormat + "}", dt).Substring(0, 10);
            }

            return "";

        }
        //END OF FORMAT DATE

        #endregion <<<--------------------OS LICENSES------------------>>>

        #region DATA

        private static void GetSQLInfo(ref DataTable dt, ref DataTable dt_licensetypes)
        {
            // Loads one SQL license and every SQL license type for the form. Unlike GetInfo,
            // errors here set status 500 and write the message to the response instead of
            // throwing.
            var context = HttpContext.Current;

            try
            {
                if (context.Request["id"] == "")
                    return;

                int LicenseID = int.Parse(context.Request["id"]);

                dt = DB.ExecuteDataset("SELECT * FROM  tblSqlLicenses WHERE LicenseID=@p1",
                    DB.NewDBParameter("@p1", LicenseID));

                dt_licensetypes = DB.ExecuteDataset("SELECT * FROM tsysSqlLicenseTypes ORDER BY LicenseType");
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }

        }
        //END OF GET SQL LICENSE INFO


        #endregion DATA

        #region <<<-------------- SQL LICENSES ------------->>>

        private static void GetSQLLicensesList()
        {
            // Builds one page of the SQL Server picker as JSON. It lists distinct version, edition
            // and asset name rows on assets whose State is 1, with a filter on each of those three
            // columns. It leaves out any instance that a tblSqlSubServers row already covers, then
            // pages the rows in memory and ends the response, just like GetSoftwareList.
            var context = HttpContext.Current;

            var sEcho = int.Parse(context.Request.Params["sEcho"]);
            var iDisplayLength = int.Parse(context.Request.Params["iDisplayLength"]);
            var iDisplayStart = int.Parse(context.Request.Params["iDisplayStart"]);

            var sSearch1 = "%" + context.Request["sSearch_1"] + "%";
            var sSearch2 = "%" + context.Request["sSearch_2"] + "%";
            var sSearch3 = "%" + context.Request["sSearch_3"] + "%";

            var sSortDir = context.Request["sSortDir_0"];

            var matching = "";
            var match = "";

            string sqlq;

            var sb = new System.Text.StringBuilder();

            sb.Clear();

            sqlq = "";
            sqlq += matching;
            sqlq += match;
            // Each column filter is wrapped in %, so an empty filter matches every value that is
            // not null.
            sqlq += " tblSqlServers.displayVersion LIKE @p1 AND tblSqlServers.skuName LIKE @p2 AND tblAssets.AssetName LIKE @p3 ";
            // Stored Name and AssetName act as LIKE patterns against "<displayVersion> <skuName>"
            // and the asset name. A stored name containing % therefore hides every instance it
            // matches, not just one.
            sqlq += " AND NOT EXISTS(SELECT Name, AssetName FROM tblSqlSubServers WHERE (tblSqlServers.displayVersion + ' ' + tblSqlServers.skuName) LIKE Name AND tblAssets.AssetName LIKE AssetName) ";
            sqlq =
                "Select distinct tblSqlServers.displayVersion, tblSqlServers.skuName, tblAssets.AssetName From tblSqlServers, tblAssets, tblAssetCustom WHERE tblSqlServers.AssetID = tblAssets.AssetID AND tblAssets.AssetID = tblAssetCustom.AssetID AND tblAssetCustom.State = 1 AND " +
                sqlq;

            // The sort column is picked from fixed names by index; any index other than 0 or 1
            // sorts by asset name.
            switch (context.Request["iSortCol_0"])
            {
                case "0":
                    sqlq += "ORDER BY tblSqlServers.displayVersion";
                    break;
                case "1":
                    sqlq += "ORDER BY tblSqlServers.skuName";
                    break;
                default:
                    sqlq += "ORDER BY tblAssets.AssetName";
                    break;
            }

            sqlq += sSortDir == "desc" ? " DESC" : " ASC";

            var sqlmain = sqlq;

            var dt = DB.ExecuteDataset(sqlmain,
                DB.NewDBParameter("@p1", sSearch1),
                DB.NewDBParameter("@p2", sSearch2),
                DB.NewDBParameter("@p3", sSearch3)
                );

            var iTotalRecords = dt.Rows.Count;


            sb.Clear();
            var sLimit = string.Empty;


            var iTotalDisplayRecords = iTotalRecords;
            var iFilteredTotal = iTotalRecords;

            // Same in-memory paging and totals as GetSoftwareList.
            foreach (DataRow row in dt.AsEnumerable().Skip(iDisplayStart).Take(iDisplayLength))
            {
                //	Create the items per row
                sb.Append('{');
                // Every row gets DT_RowId 0; the client tells rows apart by their cell values,
                // which AddSQLServers receives back as [version, sku, asset].
                sb.Append(string.Format("\"DT_RowId\":{0},", 0));
                sb.Append(string.Format("\"0\":{0},", JSONHelper.ToJSON(@"<input type=""checkbox"" class=""chksqlserv""/>")));
                sb.Append(string.Format("\"1\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(row["displayVersion"].ToString()))));
                sb.Append(string.Format("\"2\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(row["skuName"].ToString()))));
                sb.Append(string.Format("\"3\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(row["AssetName"].ToString()))));
                sb.Append("\"4\":\"\"");
                sb.Append("},");
            }

            sLimit = sb.ToString();

            if (sLimit.Length > 1)
                sLimit = sLimit.Remove(sLimit.Length - 1);

            sb.Clear();

            sb.Append('{');
            sb.Append("\"sEcho\": ");
            sb.Append(sEcho);
            sb.Append(',');
            sb.Append("\"iTotalRecords\": ");
            sb.Append(iFilteredTotal);
            sb.Append(',');
            sb.Append("\"iTotalDisplayRecords\": ");
            sb.Append(iTotalDisplayRecords);
            sb.Append(',');
            sb.Append("\"aaData\": [");
            sb.Append(sLimit);
            sb.Append(']');
            sb.Append('}');
            sLimit = sb.ToString();

            context.Response.Clear();
            context.Response.Write(sLimit);
            context.Response.End();
        }
        //END OF GET SQL SERVERS LIST

        #region PUSH 1

        private static void AddSQLLicense()
        {
            // Creates a SQL license named by selected. It starts with LicenseType 1,
            // PricePerServer and PricePerTerm of 500, NrOfTerms 0, SharedCAL 0 and the current
            // time as expiration. The reply row is [name, new id], with the id formatted in the
            // invariant culture. Nothing is inserted or written when selected is the empty string.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            string selected = context.Request["selected"];

            if (selected != "")
            {
                try
                {
                    int addedId;
                    DB.ExecuteInsert("INSERT INTO tblSqlLicenses(LicenseType, PricePerServer, NrOfTerms, PricePerTerm, Name, SharedCAL, LicenseExpiration) VALUES(1, 500, 0, 500, @name, 0, @date)",
                        out addedId,
                         DB.NewDBParameter("@name", selected),
                         DB.NewDBParameter("@date", DateTime.Now));

                    returnObj.AddedRows.Add(new[] { selected, addedId.ToString(CultureInfo.InvariantCulture) });
                }
                catch (Exception exception)
                {
                    if (exception.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(exception);
                    }
                    returnObj.Error = true;
                    returnObj.Emsg = exception.Message;
                    returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                }

                context.Response.Write(returnObj.GetJson());
            }
        }

        #endregion PUSH 1

        private static void DeleteSQLLicense()
        {
            var context = HttpContext.Current;
            try
            {
                // Deletes the SQL license row by LicenseID; errors become a 500 with the exception
                // message.
                var licenseId = int.Parse(context.Request["LicenseID"]);

                DB.ExecuteNonQuery("DELETE tblSqlLicenses WHERE LicenseID=@p1",
                    DB.NewDBParameter("@p1", licenseId));
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }
        }
        //END OF DELETE SQL LICENSE

        private static void UpdateSQLLicense()
        {
            // Saves the SQL license form. Which price fields are kept depends on the license type,
            // and the expiration is written only when one was given. Errors are logged and
            // returned in Emsg.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                int LicenseId = int.Parse(context.Request["id"]);

                var licenseType = int.Parse(context.Request["LicenseTypeSQL"]);
                var LicenseTypeComments = context.Request["LicenseTypeComments"];
                var SharedCALs = context.Request["SharedCALs"] == "on" ? 1 : 0;
                // A missing NrOfTerms counts as 0; a value that is present but not numeric throws
                // and is reported as an error.
                var NrOfTerms = int.Parse(context.Request["NrOfTerms"] ?? "0");
                var contacts = context.Request["LicenseContact"];
                var owner = context.Request["LicenseOwner"];
                var comment = context.Request["Comments"];
                // An empty or missing expiration becomes ""; otherwise GetSaveDate's result, which
                // is DBNull.Value for text that does not parse.
                var LicenseExpiration = context.Request["LicenseExpirationSQL"] == null ||
                    context.Request["LicenseExpirationSQL"] == ""
                    ? ""
                    : General.GetSaveDate(context.Request["LicenseExpirationSQL"]);

                decimal priceDecimal;

                // Types 1 and 4 keep a price per server parsed from PriceperlicenseSQL; every
                // other type stores 0 there.
                switch(licenseType)
                {
                    case 1:
                    case 4:
                        var PricePerServer = context.Request["PriceperlicenseSQL"];
                        priceDecimal = new StringToDecimalConverter().ConvertPositivePrice(PricePerServer);
                        break;
                    default:
                        priceDecimal = new decimal(0);
                        break;
                }

                decimal pricePerTermDecimal;

                // Type 1 stores 0 as the price per term, and every other type parses PricePerTerm.
                // So type 4 keeps both prices, type 2 keeps only the term price, and type 1 keeps
                // only the server price.
                if(licenseType == 1)
                {
                    pricePerTermDecimal = new decimal(0);
                }
                else
                {
                    var pricePerTerm = context.Request["PricePerTerm"];
                    pricePerTermDecimal = new StringToDecimalConverter().ConvertPositivePrice(pricePerTerm);
                }

                
                

                // The LicenseExpiration assignment is added only when the value's text is not
                // empty. DBNull.Value.ToString() returns "", so an unparseable date leaves the
                // stored expiration unchanged, just as an empty one does.
                DB.ExecuteNonQuery("UPDATE tblSqlLicenses SET PricePerServer=@priceperlicense, LicenseType=@licensetype, LicenseTypeComments=@licensetypecomments, SharedCAL=@sharedCAL, NrOfTerms=@nrofterms, PricePerTerm=@priceperterm, Comments=@comment, LicenseContact=@contact, LicenseOwner=@owner" +
                (LicenseExpiration.ToString() == "" ? "" : ", LicenseExpiration=@licenseExpiration") + " WHERE LicenseID=@id",
                    DB.NewDBParameter("@id", LicenseId),
                    DB.NewDBParameter("@priceperlicense", priceDecimal),
                    DB.NewDBParameter("@licensetype", licenseType),
                    DB.NewDBParameter("@licensetypecomments", LicenseTypeComments),
                    DB.NewDBParameter("@sharedCAL", SharedCALs),
                    DB.NewDBParameter("@nrofterms", NrOfTerms),
                    DB.NewDBParameter("@priceperterm", pricePerTermDecimal),
                    DB.NewDBParameter("@comment", comment),
                    DB.NewDBParameter("@contact", contacts),
                    DB.NewDBParameter("@owner", owner),
                    DB.NewDBParameter("@licenseExpiration", LicenseExpiration)
                    );
            }
            catch (Exception x)
            {
                returnObj.Error = true;
                returnObj.Emsg = x.Message;
                ErrorLogging.LogToFile(x);
            }

            context.Response.Write(JSONHelper.ToJSON(returnObj));
        }
        //END OF UPDATE SQL LICENSE

        #endregion <<<--------------  SQL LICENSES ------------->>>

        #region <<<--------------- SQL DOCS ------------->>>

        private static void GetSQLDocuments(ref DataTable dt)
        {
            // Loads the document rows of a SQL license by LicenseID; errors become a 500 with the
            // message.
            var context = HttpContext.Current;
            try
            {
                if (context.Request["id"] == "")
                    return;

                int LicenseID = int.Parse(context.Request["id"]);

                dt = DB.ExecuteDataset("SELECT * FROM tblSqlLicenseDocs WHERE LicenseID=@p1",
                    DB.NewDBParameter("@p1", LicenseID));
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }
        }
        //END OF GET SQL DOCS

        private static void DeleteSQLDoc()
        {
            // Deletes a SQL license document with the same steps as DeleteDoc. Here the Doclink
            // arrives as LicensedocID, and errors are reported as a 500 instead of being thrown.
            var context = HttpContext.Current;
            try
            {
                var id = context.Request["LicensedocID"];

                var dt =
                    DB.ExecuteDataset("SELECT * FROM tblSqlLicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", id));


                if (dt.Rows.Count != 0)
                {
                    var docToDelete = dt.Rows[0]["Doclink"] + "_" + dt.Rows[0]["Docname"];

                    DB.ExecuteNonQuery("DELETE FROM tblSqlLicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", id));

                    var docsFolder = FolderMethods.GetPath(LSFolder.LicenseDocs);
                    if (IsInFolder(docsFolder, docsFolder + docToDelete))
                        File.Delete(docsFolder + docToDelete);
                }
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }
        }

        //END OF DELETE DOC

        private static void DownloadSQLDoc()
        {
            // Same download steps as DownloadDoc, reading tblSqlLicenseDocs.
            var context = HttpContext.Current;
            try
            {
                var id = context.Request["id"];

                var dt =
                 DB.ExecuteDataset("SELECT * FROM tblSqlLicenseDocs WHERE Doclink=@id",
                     DB.NewDBParameter("@id", id));

                var docToDownload = dt.Rows[0]["Doclink"] + "_" + dt.Rows[0]["Docname"];

                var docsFolder = FolderMethods.GetPath(LSFolder.LicenseDocs);
                if (!IsInFolder(docsFolder, docsFolder + docToDownload))
                    throw new CustomException("Invalid document name.");

                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"] + "\"");
                context.Response.ContentType = "application/octet-stream";

                context.Response.TransmitFile(docsFolder + docToDownload);
            }
            catch
            {
                context.Response.StatusCode = 500;
                context.Response.Write("Error during getting file");
            }
            context.Response.End(); // Mono's TransmitFile has sent the headers: the page renders nothing after the file
        }
        //END OF DOWNLOAD DOC

        #endregion <<<--------------- SQL DOCS ------------->>>

        #region <<<--------------- SQL ORDERS ------------->>>

        private static void GetSQLOrders(ref DataTable dt)
        {
            // Returns the plain and server orders of a SQL license in one table. Each source gets
            // a ServerOrder column, set to 0 for rows from tblSqlLicensesOrders and 1 for rows
            // from tblSqlLicensesServerOrders. Merge then adds the second set to the first. The
            // two tables must have matching columns for the merged rows to line up. The 1 and 0
            // match the serverorder values that DeleteSQLOrder and EditSQLOrders test for.
            var context = HttpContext.Current;
            try
            {
                if (context.Request["id"] == "")
                    return;

                int id = int.Parse(context.Request["id"]);

                dt = DB.ExecuteDataset("SELECT * FROM tblSqlLicensesOrders WHERE LicenseID=@p1",
                    DB.NewDBParameter("@p1", id));

                dt.Columns.Add("ServerOrder", typeof(bool));

                foreach (DataRow dr in dt.Rows)
                {
                    dr["ServerOrder"] = 0;
                }

                var dt2 = DB.ExecuteDataset("SELECT * FROM tblSqlLicensesServerOrders WHERE LicenseID=@p1",
                    DB.NewDBParameter("@p1", id));

                dt2.Columns.Add("ServerOrder", typeof(bool));

                foreach (DataRow dr in dt2.Rows)
                {
                    dr["ServerOrder"] = 1;
                }

                dt.Merge(dt2);
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }
        }
        //END GET SQL ORDERS

        private static void DeleteSQLOrder()
        {
            // Deletes a SQL license order from the server orders table when serverorder is "1",
            // and from the plain orders table for any other value; a missing serverorder throws
            // and becomes a 500.
            var context = HttpContext.Current;
            try
            {
                int id = int.Parse(context.Request["Licenseorderid"]);
                bool serverOrder = (context.Request["serverorder"]).ToString(CultureInfo.InvariantCulture) == ("1");

                if (serverOrder)
                {
                    DB.ExecuteNonQuery("DELETE tblSqlLicensesServerOrders WHERE Licenseorderid=@id",
                    DB.NewDBParameter("@id", id));
                }
                else
                {
                    DB.ExecuteNonQuery("DELETE tblSqlLicensesOrders WHERE Licenseorderid=@id",
                        DB.NewDBParameter("@id", id));
                }
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }
        }

        #endregion <<<--------------- SQL ORDERS ------------->>>

        #region <<<--------------- EDIT SQL LICENSE ------------->>>

        private static void EditSQLLicense()
        {
            // Renames a SQL license by setting its Name column; the reply echoes value, or
            // originalvalue after a logged error.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                string value = context.Request["value"];
                int LicenseId = int.Parse(context.Request["LicenseID"]);
                DB.ExecuteNonQuery("UPDATE tblSqllicenses SET Name=@s WHERE LicenseID=@p1", DB.NewDBParameter("@p1", LicenseId), DB.NewDBParameter("@s", value));
                returnObj.AddedRows.Add(new[] { value });
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT SQL LICENSE

        private static void EditSQLOrders()
        {
            // Edits a SQL license order inline, with the same fallbacks and date check as
            // OrdersTable. There is no license key, and the table is chosen by serverorder, either
            // of two fixed names.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var id = int.Parse(context.Request["Licenseorderid"]);

                var comments = context.Request["Comments"] ?? context.Request["value"];
                var ordernumber = context.Request["Ordernumber"] ?? context.Request["value"];
                var priceperlicense = context.Request["Priceperlicense"] ?? context.Request["value"];
                var priceperlicenseDecimal = new StringToDecimalConverter().ConvertPositivePrice(priceperlicense);
                var nrLicenses = int.Parse(context.Request["Nrlicenses"] ?? context.Request["value"]);
                var orderdate = context.Request["Orderdate"] ?? context.Request["value"];

                if(string.IsNullOrWhiteSpace(orderdate) || General.GetSaveDate(orderdate) == DBNull.Value)
                {
                    throw new CustomException("Invalid order date.");
                }

                bool serverOrder = (context.Request["serverorder"]).ToString(CultureInfo.InvariantCulture) == ("1");
                var tableName = serverOrder ? "tblSqlLicensesServerOrders" : "tblSqlLicensesOrders";

                DB.ExecuteNonQuery("UPDATE " + tableName + " SET Comments=@p1,Ordernumber=@p3,Priceperlicense=@p4,Nrlicenses=@p5,Orderdate=@p6 WHERE Licenseorderid=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@p1", comments),
                    DB.NewDBParameter("@p3", ordernumber),
                    DB.NewDBParameter("@p4", priceperlicenseDecimal),
                    DB.NewDBParameter("@p5", nrLicenses),
                    DB.NewDBParameter("@p6", General.GetSaveDate(orderdate))
                    );

                returnObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (SqlCeException ce)
            {
                if (ce.NativeError == 25005)
                {
                    returnObj.Emsg = "Invalid order date.";
                    returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                }
                returnObj.Error = true;
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                returnObj.Error = true;
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT SQL ORDER

        private static void SQLDocsTable()
        {
            // Edits the comment of a SQL license document matched by Doclink, which LicensedocID
            // carries.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                var id = context.Request["LicensedocID"];
                var comments = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblSqlLicenseDocs SET Comments=@p1 WHERE Doclink=@id",
                    DB.NewDBParameter("@p1", comments),
                    DB.NewDBParameter("@id", id));

                returnObj.AddedRows.Add(new[] { comments });
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT SQL LICENSE DOC

        #endregion <<<--------------- EDIT SQL LICENSE ------------->>>

        #region <<<--------------- SQL SERVERS ------------->>>

        private static void GetSQLServers(ref DataTable dt)
        {
            // Returns the server entries of a SQL license so that wildcard entries come last and
            // cover what they match. dt2 holds every entry. Each entry whose Name contains % adds
            // a NOT LIKE condition with parameters @n1, @n2 and so on, numbered by how many
            // parameters exist. The query then returns the entries that no wildcard covers,
            // ordered by SubServerID. The wildcard entries are appended after them, in SubServerID
            // order.
            var context = HttpContext.Current;
            try
            {
                if (context.Request["id"] == "")
                    return;

                int LicenseId = int.Parse(context.Request["id"]);
                string sqlq;
                var dt2 = DB.ExecuteDataset("SELECT * FROM tblSqlSubServers WHERE LicenseID=@p1 ORDER BY SubServerID ASC",
                    DB.NewDBParameter("@p1", LicenseId));

                var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@p1", LicenseId) };

                sqlq = "SELECT * FROM tblSqlSubServers WHERE LicenseID=@p1 ";
                foreach (DataRow dr in dt2.Rows)
                {
                    // Example: with entries "SQL 2019 Standard" and "SQL 2019%", the condition is
                    // Name NOT LIKE 'SQL 2019%'. That removes both entries, since a pattern
                    // matches itself, and the loop below then puts back only "SQL 2019%".
                    if (dr["Name"].ToString().IndexOf('%') > -1)
                    {
                        var parameterName = "@n" + parameters.Count;
                        sqlq += "AND Name NOT LIKE " + parameterName + " ";
                        parameters.Add(DB.NewDBParameter(parameterName, dr["Name"].ToString()));
                    }
                }

                dt = DB.ExecuteDataset(sqlq + "ORDER BY SubServerID ASC",
                    parameters.ToArray());

                // ImportRow copies each wildcard entry back, because the NOT LIKE filter above has
                // removed them along with the entries they cover.
                foreach (DataRow dr in dt2.Rows)
                {
                    if (dr["Name"].ToString().IndexOf('%') > -1)
                    {
                        dt.ImportRow(dr);
                    }
                }

                return;
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }
        }
        //END OF GET SQL SERVERS

        private static void AddSQLServers()
        {
            // Adds the SQL Server instances the client picked to license id. Each entry is a
            // [version, sku, asset name] array, stored with Name set to "<version> <sku>", which
            // is the same text the list and edit queries compare with LIKE. There is no per-item
            // try, so the first failure stops the loop, leaves earlier inserts in place and
            // reports the error.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            try
            {
                int id = int.Parse(context.Request["id"]);

                var serializer = new JavaScriptSerializer();
                var arr = (Array)serializer.DeserializeObject(context.Request["selected"]);

                foreach (object row in arr)
                {
                    var name = ((Array)row).GetValue(0).ToString();
                    var skuname = ((Array)row).GetValue(1).ToString();
                    var assetname = ((Array)row).GetValue(2).ToString();

                    int addedId;

                    DB.ExecuteInsert("INSERT INTO tblSqlSubServers(LicenseID,Name,AssetName) VALUES(@id,@name,@assetname)",
                        out addedId,
                        DB.NewDBParameter("@id", id),
                        DB.NewDBParameter("@name", name + " " + skuname),
                        DB.NewDBParameter("@assetname", assetname));

                    returnObj.AddedRows.Add(new[] { name + " " + skuname, addedId.ToString(CultureInfo.InvariantCulture), assetname });
                }
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                returnObj.Error = true;
                returnObj.Emsg = exception.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(returnObj.GetJson());
        }
        //END OF ADD SERVER

        private static void EditSQLServers()
        {
            // Edits a server entry's Name and AssetName inline. Each is read from its own
            // parameter, or from value when missing. The update is refused when the new patterns
            // would match an installed instance that another entry already covers.
            var context = HttpContext.Current;
            var returnObj = new JsReturnObject();
            var name = context.Request["Name"] ?? context.Request["value"];
            var assetname = context.Request["AssetName"] ?? context.Request["value"];
            int id = int.Parse(context.Request["SubServerID"]);
            // The check finds instances whose asset and "<version> <sku>" match the new patterns
            // and that some other entry (SubServerID not equal to this one) already matches
            // through LIKE. Any such row raises a CustomException, so the message reaches the
            // client without being logged.
            try
            {
                //NONE of the servers can already exist
                var dt = DB.ExecuteDataset(@"SELECT tblSqlServers.sqlServerId FROM tblSqlServers INNER JOIN tblAssets ON tblAssets.AssetID = tblSqlServers.AssetID 
                                    WHERE tblAssets.AssetName LIKE @p1 AND tblSqlServers.displayVersion + ' ' + tblSqlServers.skuName LIKE @p2 AND
                                    tblSqlServers.sqlServerId IN (SELECT tblSqlServers.sqlServerId FROM tblAssets INNER JOIN
                                      tblSqlServers ON tblAssets.AssetID = tblSqlServers.AssetID INNER JOIN tblSqlSubServers ON tblAssets.AssetName LIKE tblSqlSubServers.AssetName AND 
                                      tblSqlServers.displayVersion + ' ' + tblSqlServers.skuName LIKE tblSqlSubServers.Name WHERE tblSqlSubServers.SubServerID <> @p3)",
                    DB.NewDBParameter("@p1", assetname),
                    DB.NewDBParameter("@p2", name),
                    DB.NewDBParameter("@p3", id)
                    );

                if (dt.Rows.Count > 0)
                {
                    throw new CustomException("Some of these servers have already been added.");
                }

                // Runs only after the overlap check finds nothing; the reply echoes value, or
                // originalvalue after an error.
                DB.ExecuteNonQuery("UPDATE tblSqlSubServers SET Name=@name, AssetName=@assetname WHERE SubServerID=@p1",
                DB.NewDBParameter("@p1", id),
                DB.NewDBParameter("@name", name),
                DB.NewDBParameter("@assetname", assetname));

                returnObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception x)
            {
                if (x.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(x);
                }
                returnObj.Error = true;
                returnObj.Emsg = x.Message;
                returnObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(returnObj.GetJson());
        }
        //END OF EDIT SQL SERVER

        private static void DeleteSQLServer()
        {
            var context = HttpContext.Current;
            try
            {
                // Deletes one server entry by SubServerID; errors become a 500 with the exception
                // message.
                int id = int.Parse(context.Request["SubServerID"]);

                DB.ExecuteNonQuery("DELETE tblSqlSubServers WHERE SubServerID=@p1",
                    DB.NewDBParameter("@p1", id));
            }
            catch (Exception exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(exception.Message);
            }
        }
        //END OF DELETE SQL SERVER

        #endregion <<<--------------- SQL SERVERS ------------->>>
    } //END OF CLASS
}//END OF NAMESPACE
