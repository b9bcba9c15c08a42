/*
 * Handles the deployment page's server-side requests: Load reads the request's "action" value and
 * hands it to one static handler per action, or loads the server list when no action is given.
 * Handlers read their inputs from HttpContext.Current.Request, change the package, step and
 * condition tables through DB, record each change with AuditLog, and most write a JSON reply built
 * with JsReturnObject straight to the response; the Load helpers instead fill the ref tables the
 * page renders. Steps route to each other by StepNr through OnSuccess and OnFailure, so the
 * handlers that renumber steps also rewrite those columns, and most package edits end with
 * UpdatePackage to stamp the editor and time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using GARTATRO.Exceptions;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using System.Xml.Resolvers;
using System.Text;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    /// <summary>
    /// Holds no per-request fields: every handler fetches HttpContext.Current itself, so these
    /// methods only work while an ASP.NET request is being processed, and the request field names
    /// they read form the contract with the page's client code.
    /// </summary>
    public static class DeploymentActions
    {
        /// <summary>
        /// Cached projection from an OS row to its OSName. It is created on the first add-step load
        /// and then reused by every later request, because the field is static and lives as long as
        /// the application.
        /// </summary>
        static Func<DataRow, string> _selectOsName;
        /// <summary>
        /// Same kind of cached projection as _selectOsName, but created and used only by the
        /// edit-step load. Both delegates read the same OSName column, so either could serve both
        /// forms.
        /// </summary>
        static Func<DataRow, string> _selectStepOsName;
        #region Load
        /// <summary>
        /// Basic load for Server view
        /// </summary>
        public static void Load(ref DataTable stepTypes, ref DataTable packages, ref DataTable steps, ref DataTable stepConditions,
                                ref DataRow currentStep, ref DataRow currentPackage,
                                ref DataTable conditionTypes, ref Dictionary<Int32, DataTable> conditionNames, ref DataTable software,
                                ref DataTable servers, ref Int32 licensedAssets, ref List<String> oss)
        {
            // The permission check runs before any action is dispatched or any data is loaded, so
            // every branch below, including the plain server list, is covered by it.
            User.Current().CheckRoleRedirect(Permission.Deployment);

            // The current handler is cast to Page only to read IsPostBack. A non-postback request
            // with an action is a command or a data load; a postback with an action is a form
            // submit handled by the second switch.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // Without an "action" value the request is a plain view of the page, and only the
            // server list and the licensed asset count are prepared. With one, the server list is
            // loaded only by the default case.
            if (context.Request["action"] != null)
            {
                if (!page.IsPostBack)
                {
                    // Determine the action
                    switch (context.Request["action"].ToLower())
                    {
                        #region Server cases


                        // Changes the global default run mode stored in tsysConfig, not the run
                        // mode of a single package; per-package run mode is changed by the
                        // editrunmode action.
                        case "changerunmode":
                            ChangeRunMode();
                            break;
                        case "clearlogs":
                            // ClearLogs is reached only when the role test passes, so the log
                            // delete runs only for users holding the Deployment permission;
                            // otherwise the action writes nothing and no audit entry is made.
                            if (User.Current().IsInRole(Permission.Deployment))
                            {
                                ClearLogs();
                            }
                            break;
                        // Fills the packages table for the package list, keyed by PackageID so the
                        // page can look rows up directly.
                        case "loadpackages":
                            LoadPackages(ref packages);
                            break;

                        #endregion

                        #region packages cases

                        // Loads one package row into currentPackage using the "id" request field;
                        // a missing package leaves currentPackage as it was, because LoadPackage
                        // swallows the error.
                        case "editpackage":
                            LoadPackage(ref currentPackage);
                            break;
                        case "editpackagedescription":
                            EditPackageDescription();
                            break;
                        // packagetbl and editpackagename both rename a package, just as
                        // chkpackagetbl and editenabled both toggle Enabled, so either request
                        // name reaches the same handler and the same request fields are read.
                        case "packagetbl":
                            EditPackageName();
                            break;
                        case "editshutdownoption":
                            EditShutdownOption();
                            break;
                        case "editshutdowntime":
                            EditShutdownTime();
                            break;
                        case "editenabled":
                            EditPackageEnabled();
                            break;
                        case "editpackagename":
                            EditPackageName();
                            break;
                        case "edittimeout":
                            EditTimeOut();
                            break;
                        case "editrescan":
                            EditPackageRescan();
                            break;
                        case "editrunmode":
                            EditPackageRunMode();
                            break;
                        // If the database refuses the delete, DeletePackage replies with Action
                        // "cascadePackage"; that action name, lowercased, matches the
                        // cascadepackage case below, which removes the package's schedules and
                        // then the package.
                        case "delpackage":
                            DeletePackage();
                            break;
                        case "cascadepackage":
                            DeletePackageCascade();
                            break;
                        case "duplicatepackage":
                            DuplicatePackage();
                            break;
                        case "chkpackagetbl":
                            EditPackageEnabled();
                            break;
                        case "isshutdownpackage":
                            IsShutdownPackage();
                            break;
                        case "getpackagerunmode":
                            GetPackageRunMode();
                            break;
                        // Streams an XML file as a download instead of a JSON reply; it uses the
                        // "PackageID" request field.
                        case "exportpackage":
                            ExportPackage();
                            break;
                        // Reads an uploaded XML file posted under the name "XML" and recreates the
                        // package from it.
                        case "importpackage":
                            ImportPackage();
                            break;
                        #endregion

                        #region Steps cases

                        // Without a postback, addstep and editstep only fill the tables the step
                        // form needs (routing choices, types, condition names and OS names); the
                        // same two action names on postback are saved by AddStep in the second
                        // switch.
                        case "addstep":
                            LoadStep(ref stepTypes, ref steps, ref conditionTypes, ref conditionNames, ref software, ref oss);
                            break;
                        case "editstep":
                            LoadStep(ref steps, ref currentStep, ref stepTypes, ref stepConditions, ref conditionTypes,
                                     ref conditionNames, ref oss);
                            break;
                        // Swaps the positions of two steps and rewrites routing so that success
                        // and failure targets keep pointing at the same steps after the swap.
                        case "changestepnr":
                            ChangeStepOrder();
                            break;
                        case "steptbl":
                            EditStepName();
                            break;
                        case "delstep":
                            DeleteStep();
                            break;
                        // Loads the package's step list and the package row itself; both read the
                        // "id" request field, so that field must hold a PackageID.
                        case "getsteps":
                            LoadSteps(ref steps, ref currentPackage);
                            break;
                        case "getsoftwarelist":
                            GetSoftwareList();
                            break;
                        case "isreferenced":
                            IsStepReferenced();
                            break;
                        #endregion

                        // Any action text not listed above falls back to loading the server list,
                        // so a misspelled action shows the server view rather than an error.
                        default: // No case = no valid case = default
                            LoadServers(ref servers);
                            break;
                    }
                }
                else if (context.Request["action"] != null)
                {
                    // Only three actions are accepted on postback; addstep and editstep both go to
                    // AddStep, which later tells them apart by the exact, case-sensitive action
                    // text.
                    switch (context.Request["action"].ToLower())
                    {
                        case "addstep":
                            AddStep();
                            break;
                        case "addpackage":
                            AddPackage();
                            break;
                        case "editstep":
                            AddStep();
                            break;
                    }
                }
            }
            else
            {
                // This branch runs only when no action is given; licensedAssets is set nowhere
                // else, so action requests leave the caller's value untouched.
                LoadServers(ref servers);

                // Assets of type 208 are left out of the count. TryParse sets licensedAssets to 0
                // when the scalar's text is not an integer, so a failed parse shows zero instead
                // of throwing.
                Int32.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out licensedAssets);
            }
        }

        /// <summary>
        /// Deletes every tsysPackageLogs row for the server named in "ServerName" and writes an
        /// audit entry naming that server; a name with no log rows still produces the audit entry.
        /// </summary>
        private static void ClearLogs()
        {
            HttpContext context = HttpContext.Current;

            String serverName = context.Request["ServerName"];

            DB.ExecuteNonQuery("DELETE tsysPackageLogs WHERE servername = @servername", DB.NewDBParameter("@servername", serverName));
            AuditLog.Log(3, "Deployment Log of server '" + serverName + "' cleared.", User.Current());
        }

        /// <summary>
        /// Replaces the servers table with every tsysASServers row, sorted by ServerName.
        /// </summary>
        private static void LoadServers(ref DataTable servers)
        {
            servers = DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY ServerName");
        }

        #endregion

        #region Steps

        /// <summary>
        /// Add a Step to the database
        /// </summary>
        private static void AddStep()
        {
            // Entry point for saving both a new step and an edited one. It parses the package id,
            // routing targets and step type from the request, then hands off to the handler for
            // that type, which validates its own fields and writes the JSON reply.
            HttpContext context = HttpContext.Current;

            String name;

            try
            {
                Int32 packageID = int.Parse(context.Request["id"]);
                name = context.Request["stepName"];
                // Only an empty string is rejected here; a request with no stepName field gives
                // null, which passes this test.
                if (name == "")
                    throw new ArgumentException("Step name must be filled in!");

                // type, fail and success must be integer text; int.Parse throws on anything else,
                // and the catch below turns that exception into an error reply.
                Int32 stepType = int.Parse(context.Request["type"]);
                Int32 failStep = int.Parse(context.Request["fail"]);
                Int32 successStep = int.Parse(context.Request["success"]);

                // Step types 1 to 6 each have a handler; any other number matches no case, so
                // nothing is saved and nothing at all is written to the response.
                switch (stepType)
                {
                    case 1:
                        AddExeStep(packageID, name, stepType, failStep, successStep);
                        break;
                    case 2:
                        AddDelayStep(packageID, name, stepType, failStep, successStep);
                        break;
                    case 3:
                        AddForceProcessStep(packageID, name, stepType, failStep, successStep);
                        break;
                    case 4:
                        AddCmdInterpreter(packageID, name, stepType, failStep, successStep);
                        break;
                    case 5:
                        AddConditionStep(packageID, name, stepType, failStep, successStep);
                        break;
                    case 6:
                        AddMsiInstaller(packageID, name, stepType, failStep, successStep);
                        break;
                }
            }
            catch (Exception exc)
            {
                // The type test is exact, so only CustomException itself skips the error log file;
                // subclasses and validation ArgumentExceptions are logged. Either way the message
                // is sent back to the client.
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                JsReturnObject jsonObject = new JsReturnObject { Error = true, Emsg = exc.Message };
                context.Response.Write(jsonObject.GetJson());
            }
        }

        static void AddExeStep(Int32 id, String name, Int32 type, Int32 fail, Int32 success)
        {
            // Saves step type 1. Command and success codes must not be empty. The path test
            // compares against a single comma, so only a path value of exactly "," counts as not
            // filled in, while an empty path passes.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();

            try
            {
                String path = context.Request["path"];
                if (path == ",")
                    throw new ArgumentException("There is no path filled in!");

                String command = context.Request["command"];
                if (command == "")
                    throw new ArgumentException("There is no command!");

                // The request field is spelled "succesCodes"; every step handler in this class
                // reads that same spelling, so the client must send it that way.
                String successCodes = context.Request["succesCodes"];
                if (successCodes == "")
                    throw new ArgumentException("You must at least fill in one success code!");

                String parameters = context.Request["parameters"];
                var msiParameters = new StringBuilder();
                // The three MSI options are joined with single spaces in this fixed order. With
                // operation "x" and the other two empty the result is "x  ", with two trailing
                // spaces; only the edit branch in AddStep trims it before storing.
                String msiOperation = context.Request["msiOperation"] ?? "";
                String msiQuiet = context.Request["msiQuiet"] ?? "";
                String msiNoRestart = context.Request["msiNoRestart"] ?? "";
                // editMode is true only when the request carries exactly "on", the value a checked
                // HTML checkbox posts when it has no value attribute.
                Boolean editMode = context.Request["editMode"] == "on";
                msiParameters.Append(msiOperation + " " + msiQuiet + " " + msiNoRestart);

                // AddStep fills stepID and stepNr through ref; both stay 0 when the action text
                // matches neither of its branches.
                int stepID = 0;
                int stepNr = 0;
                AddStep(id, ref stepID, ref stepNr, name, type, fail, success, successCodes, command, path, parameters, msiParameters.ToString(), "", "", editMode);

                // The reply row holds step number, step id, HTML-encoded name, step type name,
                // success and failure targets, and two empty cells, in that order; every step
                // handler sends the same shape.
                List<String[]> addedRows = returnMessage.AddedRows;
                // GetStepTypeName runs another query here; an unknown step type throws, and the
                // catch turns that into an error reply even though the step was already saved.
                addedRows.Add(new[] { stepNr.ToString(), stepID.ToString(), HttpUtility.HtmlEncode(name), GetStepTypeName(type), success.ToString(), fail.ToString(), "", "" });
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
            }

            context.Response.Write(returnMessage.GetJson());
        }

        static void AddConditionStep(Int32 id, String name, Int32 type, Int32 fail, Int32 success)
        {
            // Saves step type 5 and synchronises its conditions with the JSON object in
            // "conditions": entries whose id starts with "new" are inserted, the others update
            // their stored row, and stored conditions missing from the JSON are deleted.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();
            JsonReader jsonReader = new JsonReader();

            try
            {
                String conditionsJson = context.Request["conditions"];
                // Only the literal text "{}" is rejected as having no conditions; any other text
                // is passed on to the JSON reader.
                if (conditionsJson == "{}")
                    throw new ArgumentException("You must create at least one condition!");

                int stepID = 0;
                int stepNr = 0;
                // The step row is written before any condition so that stepID is known. Command,
                // path, parameters and success codes are all stored empty for this type, and edit
                // mode is false.
                AddStep(id, ref stepID, ref stepNr, name, type, fail, success, "", "", "", "", "", "", "", false);

                try
                {
                    DataTable existingConditions = null;
                    // existingConditions is read before any new condition is inserted, so rows
                    // added in this call are never in it and cannot be removed by the cleanup
                    // below. When stepID is 0 the cleanup is skipped.
                    if (stepID != 0)
                    {
                        existingConditions = DB.ExecuteDataset("SELECT ConditionID FROM tsysPackageStepConditions WHERE PackageStepID = @stepID",
                            DB.NewDBParameter("@stepID", stepID));
                    }

                    // Each value in the object is an array read by position: 0 condition type, 1
                    // stored ConditionID or a key starting with "new_", 2 first specification, 3
                    // second specification, 4 condition name id, 5 value.
                    Hashtable conditions = (Hashtable)jsonReader.Read(conditionsJson);
                    foreach (ArrayList condition in conditions.Values)
                    {
                        // condition[0] must hold integer text; it is cast to
                        // DeploymentConditionType, and the Registry member is the one that changes
                        // how SpecificationTwo is stored.
                        var conditionType = (DeploymentConditionType)int.Parse(condition[0].ToString());

                        String specOne = "";
                        if (condition[2] != null)
                            specOne = condition[2].ToString().Trim();

                        // A null name id stays 0, which both the update below and AddStepCondition
                        // store as NULL rather than as 0.
                        Int32 conditionNameID = 0;
                        if (condition[4] != null)
                            conditionNameID = int.Parse(condition[4].ToString());

                        String specTwo = "";
                        if (condition[3] != null)
                            specTwo = condition[3].ToString().Trim();

                        String value = "";
                        if (condition[5] != null)
                            value = condition[5].ToString().Trim();

                        // The id is split on underscores: "new_3" gives "new" and inserts a row,
                        // while "42" updates the row whose ConditionID is 42.
                        if (condition[1].ToString().Split('_')[0] == "new")
                        {
                            AddStepCondition(stepID, conditionType, specOne, specTwo, value, conditionNameID);
                        }
                        else
                        {
                            // For a Registry condition whose second specification is "(default)"
                            // in any letter case, SpecificationTwo is stored as NULL instead of
                            // the text; AddStepCondition applies the same rule when inserting.
                            DB.ExecuteNonQuery("UPDATE tsysPackageStepConditions SET ConditionNameID = @Condition, ConditionTypeID = @ConditionTypeID, SpecificationOne = @SpecificationOne, SpecificationTwo = @SpecificationTwo, Value = @Value WHERE ConditionID = @ConditionID",
                                DB.NewDBParameter("@Condition", conditionNameID != 0 ? (object)conditionNameID : DBNull.Value),
                                DB.NewDBParameter("@ConditionTypeID", conditionType),
                                DB.NewDBParameter("@SpecificationOne", specOne),
                                DB.NewDBParameter("@SpecificationTwo", !(conditionType == DeploymentConditionType.Registry &&
                                                                         specTwo.ToLowerInvariant() == "(default)")
                                                                           ? (object)specTwo
                                                                           : DBNull.Value),
                                DB.NewDBParameter("@ConditionID", condition[1].ToString()),
                                DB.NewDBParameter("@Value", value));
                        }
                    }

                    // Remove the conditions that are no longer part of the step
                    if (existingConditions != null)
                    {
                        // A stored row is deleted when no submitted entry has its ConditionID at
                        // position 1. With stored ids 10 and 11 and submitted entries "10" and
                        // "new_1", only 11 is deleted. The scan is nested, so it costs stored
                        // times submitted comparisons.
                        foreach (DataRow row in existingConditions.Rows)
                        {
                            bool removed = true;
                            foreach (ArrayList condition in conditions.Values)
                            {
                                if (row["ConditionID"].ToString() == condition[1].ToString())
                                    removed = false;
                            }

                            if (removed)
                            {
                                DB.ExecuteNonQuery("DELETE tsysPackageStepConditions WHERE ConditionID=@p1",
                                    DB.NewDBParameter("@p1", row["ConditionID"]));
                            }
                        }
                    }
                }
                catch (ArgumentException exc)
                {
                    // An ArgumentException from the condition work is reported as an error, but
                    // the step row is still added to the reply below; any other exception goes on
                    // to the outer catch.
                    returnMessage.Error = true;
                    returnMessage.Emsg = exc.Message;
                }
                catch (Exception)
                {
                    throw;
                }

                // The row is built with the stepNr and stepID that AddStep returned, in the same
                // shape as the other step handlers.
                List<String[]> addedRows = returnMessage.AddedRows;
                addedRows.Add(new[] { stepNr.ToString(), stepID.ToString(), HttpUtility.HtmlEncode(name), GetStepTypeName(type), success.ToString(), fail.ToString(), "", "" });
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
            }

            context.Response.Write(returnMessage.GetJson());
        }

        static void AddForceProcessStep(Int32 id, String name, Int32 type, Int32 fail, Int32 success)
        {
            // Saves step type 3. Command, success codes and process name are required. The process
            // name is stored in the Path column, and the two force options are joined with one
            // space into Parameters, so "a" and "b" give "a b".
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();

            try
            {
                String command = context.Request["command"];
                if (command == "")
                    throw new ArgumentException("There is no command!");

                String successCodes = context.Request["succesCodes"];
                if (successCodes == "")
                    throw new ArgumentException("You must at least fill in one success code!");

                String processName = context.Request["processName"];
                if (processName == "")
                    throw new ArgumentException("The process Name is not filled in!");

                String forceParam = context.Request["forceParam"];
                String childKillParam = context.Request["childKillParam"];
                Boolean editMode = context.Request["editMode"] == "on";
                int stepID = 0;
                int stepNr = 0;
                String parameters = forceParam + " " + childKillParam;

                AddStep(id, ref stepID, ref stepNr, name, type, fail, success, successCodes, command, processName, parameters, "", "", "", editMode);

                List<String[]> addedRows = returnMessage.AddedRows;
                addedRows.Add(new[] { stepNr.ToString(), stepID.ToString(), HttpUtility.HtmlEncode(name), GetStepTypeName(type), success.ToString(), fail.ToString(), "", "" });
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
            }

            context.Response.Write(returnMessage.GetJson());
        }

        static void AddCmdInterpreter(Int32 id, String name, Int32 type, Int32 fail, Int32 success)
        {
            // Saves step type 4 with the same path, command and success code checks as type 1, but
            // without MSI options, so MSIParameters, MSIName and MSIVersion are stored empty.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();

            try
            {
                String path = context.Request["path"];
                if (path == ",")
                    throw new ArgumentException("There is no path filled in!");

                String command = context.Request["command"];
                if (command == "")
                    throw new ArgumentException("There is no command!");

                String successCodes = context.Request["succesCodes"];
                if (successCodes == "")
                    throw new ArgumentException("You must at least fill in one success code!");

                String parameters = context.Request["parameters"];
                int stepID = 0;
                int stepNr = 0;
                Boolean editMode = context.Request["editMode"] == "on";

                // Path, command and parameters go straight to AddStep, which passes them through
                // General.TransformQuotes before storing.
                AddStep(id, ref stepID, ref stepNr, name, type, fail, success, successCodes, command, path, parameters, "", "", "", editMode);
                List<String[]> addedRows = returnMessage.AddedRows;

                addedRows.Add(new[] { stepNr.ToString(), stepID.ToString(), HttpUtility.HtmlEncode(name), GetStepTypeName(type), success.ToString(), fail.ToString(), "", "" });
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
            }

            context.Response.Write(returnMessage.GetJson());
        }

        static void AddDelayStep(Int32 id, string name, Int32 type, Int32 fail, Int32 success)
        {
            // Saves step type 2. Only command and success codes are required and stored; path,
            // parameters and the MSI fields are empty, and edit mode is always false regardless of
            // the request.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();

            try
            {
                String command = context.Request["command"];
                if (command == "")
                    throw new ArgumentException("There is no command!");

                String successCodes = context.Request["succesCodes"];
                if (successCodes == "")
                    throw new ArgumentException("You must at least fill in one success code!");

                int stepID = 0;
                int stepNr = 0;
                AddStep(id, ref stepID, ref stepNr, name, type, fail, success, successCodes, command, "", "", "", "", "", false);

                List<String[]> addedRows = returnMessage.AddedRows;
                addedRows.Add(new[] { stepNr.ToString(), stepID.ToString(), HttpUtility.HtmlEncode(name), GetStepTypeName(type), success.ToString(), fail.ToString(), "", "" });
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
            }

            context.Response.Write(returnMessage.GetJson());
        }

        static void AddMsiInstaller(Int32 id, string name, Int32 type, Int32 fail, Int32 success)
        {
            // Saves step type 6. The software name and version go to MSIName and MSIVersion,
            // command and path are stored empty, and only the name and success codes are required;
            // the version may be empty.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();

            try
            {
                String successCodes = context.Request["succesCodes"];
                if (successCodes == "")
                    throw new ArgumentException("You must at least fill in one success code!");

                String msiName = context.Request["MSIName"];
                if (msiName == "")
                    throw new ArgumentException("The software name must be filled in!");

                String msiVersion = context.Request["MSIVersion"];
                int stepID = 0;
                int stepNr = 0;

                AddStep(id, ref stepID, ref stepNr, name, type, fail, success, successCodes, "", "", "", "", msiName, msiVersion, false);
                List<String[]> addedRows = returnMessage.AddedRows;
                addedRows.Add(new[] { stepNr.ToString(), stepID.ToString(), HttpUtility.HtmlEncode(name), GetStepTypeName(type), success.ToString(), fail.ToString(), "", "" });
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
            }

            context.Response.Write(returnMessage.GetJson());
        }

        static void AddStep(Int32 id, ref Int32 stepID, ref Int32 stepNr, String name, Int32 type, Int32 fail, Int32 success,
                            String successCodes, String command, String path, String parameters, String msiParameters, String msiName, String msiVersion, Boolean editMode)
        {
            // Shared writer for all step types. The action text decides between appending a new
            // step to the package and updating the step named by "stepID". The test is exact, so
            // only "addStep" and "editStep" match; any other casing writes nothing.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();

            try
            {
                if (context.Request["action"] == "addStep")
                {
                    // MaxStepNr returns the number of steps in the package, so a package with
                    // steps 1, 2 and 3 gets step 4. This depends on numbers staying contiguous
                    // from 1, which DeleteStep keeps by renumbering.
                    stepNr = MaxStepNr(id) + 1;
                    stepID = AddStepToDatabase(id, stepNr, name, type, fail, success, successCodes, command, path, parameters, msiParameters, msiName, msiVersion, editMode);

                    // Step has been added so the order is now correct, so update the package
                    UpdatePackage(id);
                }
                else if (context.Request["action"] == "editStep")
                {
                    // The stored StepNr is read back so the reply row shows the step at its
                    // current position; Rows[0] throws if no step has this id.
                    stepID = Int32.Parse(context.Request["stepID"]);

                    DataTable ip = DB.ExecuteDataset("SELECT stepNr FROM tsysPackageSteps WHERE PackageStepID = @p", DB.NewDBParameter("@p", stepID));
                    stepNr = Int32.Parse(ip.Rows[0]["StepNr"].ToString());

                    // Edited text values are trimmed, and path, command and both parameter strings
                    // pass through General.TransformQuotes before storage. StepNr and PackageID
                    // are not changed by an edit.
                    DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET
                        StepName = @StepName
                        , StepType = @StepType
                        , Path = @Path
                        , Commandline = @Commandline
                        , Parameters = @Parameters
                        , MSIParameters = @MSIParameters
                        , Exitcodes = @Exitcodes
                        , OnFailure = @Failure
                        , OnSuccess = @Success
                        , MSIVersion = @MSIVersion
                        , MSIName = @MSIName
                        , EditMode = @EditMode 
                         WHERE PackageStepID = @StepID"
                                    , DB.NewDBParameter("@StepName", name.Trim())
                                    , DB.NewDBParameter("@StepType", type)
                                    , DB.NewDBParameter("@Path", General.TransformQuotes(path.Trim()))
                                    , DB.NewDBParameter("@Commandline", General.TransformQuotes(command.Trim()))
                                    , DB.NewDBParameter("@MSIParameters", General.TransformQuotes(msiParameters.Trim()))
                                    , DB.NewDBParameter("@Parameters", General.TransformQuotes(parameters.Trim()))
                                    , DB.NewDBParameter("@Exitcodes", successCodes.Trim())
                                    , DB.NewDBParameter("@Failure", fail)
                                    , DB.NewDBParameter("@Success", success)
                                    , DB.NewDBParameter("@StepID", stepID)
                                    , DB.NewDBParameter("@MSIName", msiName.Trim())
                                    , DB.NewDBParameter("@MSIVersion", msiVersion.Trim())
                                    , DB.NewDBParameter("@EditMode", editMode));
                    UpdatePackage(id);

                    // The package name is fetched only to build the audit text; it is not used for
                    // anything else.
                    object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                        DB.NewDBParameter("@id", id));
                    AuditLog.Log(1, "Altered step '" + name + "' in package '" + packageNaam + "' (Packages).", User.Current());
                }
            }
            catch (Exception exc)
            {
                // The error is logged and then rethrown, so the type-specific caller's catch
                // writes the actual error reply.
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
                throw;
            }
        }

        static Int32 AddStepToDatabase(Int32 packageID, Int32 stepNr, String stepName, Int32 stepType, Int32 failStepID, Int32 passStepID,
                                       String successCodes, String commandlineName, String path, String parameters, String MSIParameters, String MSIName, String MSIVersion, Boolean editMode)
        {
            // Inserts one step row and returns the new PackageStepID given back by
            // DB.ExecuteInsert, then writes an audit entry naming the package. AddStep and
            // ImportPackage both use it; ImportPackage passes StepNr and routing straight from the
            // file.
            Int32 stepID;
            try
            {
                DB.ExecuteInsert(
                    @"INSERT INTO tsysPackageSteps(PackageID, StepNr, StepName, StepType, Path, Commandline, Parameters, MSIParameters, Exitcodes, OnFailure, OnSuccess, MSIName, MSIVersion, EditMode) 
                        VALUES(@PackageID, @StepNr, @StepName, @StepType, @Path, @Commandline,@Parameters, @MSIParameters, @Exitcodes, @Failure, @Succes, @MSIName, @MSIVersion, @EditMode)",
                    out stepID
                    , DB.NewDBParameter("@StepName", stepName)
                    , DB.NewDBParameter("@StepType", stepType)
                    , DB.NewDBParameter("@Path", General.TransformQuotes(path))
                    , DB.NewDBParameter("@Commandline", General.TransformQuotes(commandlineName))
                    , DB.NewDBParameter("@MSIParameters", General.TransformQuotes(MSIParameters))
                    , DB.NewDBParameter("@Parameters", General.TransformQuotes(parameters))
                    , DB.NewDBParameter("@Exitcodes", successCodes)
                    , DB.NewDBParameter("@Failure", failStepID)
                    , DB.NewDBParameter("@Succes", passStepID)
                    , DB.NewDBParameter("@PackageID", packageID)
                    , DB.NewDBParameter("@StepNr", stepNr)
                    , DB.NewDBParameter("@MSIName", MSIName)
                    , DB.NewDBParameter("@MSIVersion", MSIVersion)
                    , DB.NewDBParameter("@EditMode", editMode)
                    );

                // The package name is looked up after the insert only for the audit text.
                object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                    DB.NewDBParameter("@id", packageID));
                AuditLog.Log(2, "Added step '" + stepName + "' to package '" + packageNaam + "' (Packages).", User.Current());
            }
            catch (Exception)
            {
                stepID = 0;
                throw;
            }
            return stepID;
        }

        private static void EditStepName()
        {
            // Renames a step in place with the value as sent, untrimmed, stamps the owning package
            // through UpdatePackage, and replies with the HTML-encoded new name for the edited
            // cell.
            HttpContext context = HttpContext.Current;
            DB.ExecuteNonQuery("UPDATE tsysPackageSteps SET StepName=@p WHERE PackageStepID=@id",
                DB.NewDBParameter("@id", context.Request["stepID"]),
                DB.NewDBParameter("@p", context.Request["value"])
                );

            var stepId = context.Request["stepID"];

            // The package id is looked up from the step, because the request only carries the step
            // id.
            int packageID =
                int.Parse(DB.ExecuteScalar("SELECT PackageID FROM tsysPackageSteps WHERE PackageStepID = @PackageStepID",
                             DB.NewDBParameter("@PackageStepID", stepId)).ToString());
            UpdatePackage(packageID);

            var ReturnMessage = new JsReturnObject();
            ReturnMessage.AddedRows.Add(new[] { HttpUtility.HtmlEncode(context.Request["value"]) });
            context.Response.Write(ReturnMessage.GetJson());
        }

        private static void ChangeStepOrder()
        {
            // Swaps two steps. Request fields: "stepID" and "stepNr" are the moved step and its
            // current number; "swapID" and "swapNr" are the step that now holds the target number.
            HttpContext context = HttpContext.Current;
            var eStep = Int32.Parse(context.Request["stepNr"]);

            // After the two StepNr updates the moved step holds swapNr and the other step holds
            // stepNr. Routing is then swapped using 0 as a temporary marker: OnSuccess targets of
            // stepNr become 0, targets of swapNr become stepNr, and finally the 0s become swapNr.
            int packageID = int.Parse(context.Request["packageID"]);

            #region Set step
            // Set the wanted Stepnr of the step
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET StepNr=@StepNr WHERE PackageStepID=@PackageStepID",
                                DB.NewDBParameter("@StepNr", Int32.Parse(context.Request["swapNr"])),
                                DB.NewDBParameter("@PackageStepID", Int32.Parse(context.Request["stepID"]))
                );

            // Set the stepnr of the swaped step
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET StepNr=@StepNr WHERE PackageStepID=@PackageStepID",
                                DB.NewDBParameter("@StepNr", eStep),
                                DB.NewDBParameter("@PackageStepID", Int32.Parse(context.Request["swapID"]))
                    );
            #region change routing of switching steps

            // change routing so they don't point at eachover

            #region Switching steps
            // Change the routing so they don't point to each-other
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnSuccess=0 WHERE OnSuccess=@stepNr AND StepNr <> @swapNr AND PackageID=@PackageID",
                                DB.NewDBParameter("@stepNr", eStep),
                                DB.NewDBParameter("@swapNr", Int32.Parse(context.Request["swapNr"])),
                                DB.NewDBParameter("@PackageID", packageID)
                                );

            // Order matters: the 0 marker must be set before this update reuses stepNr, or both
            // groups would end up on the same number. With stepNr 2 and swapNr 3, a step routing
            // OnSuccess to 2 goes 2, then 0, then 3; one routing to 3 goes to 2. The StepNr <>
            // conditions leave the two swapped steps' own routing out of these first updates.
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnSuccess=@stepNr WHERE OnSuccess=@swapNr AND StepNr <> @stepNr AND PackageID=@PackageID",
                                DB.NewDBParameter("@stepNr", eStep),
                                DB.NewDBParameter("@swapNr", Int32.Parse(context.Request["swapNr"])),
                                DB.NewDBParameter("@PackageID", packageID)
                                );
            #endregion

            #region [0] steps

            // Change the routing of [0] steps
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnSuccess=@swapNr WHERE OnSuccess=0 AND PackageID=@PackageID",
                                DB.NewDBParameter("@swapNr", Int32.Parse(context.Request["swapNr"])),
                                DB.NewDBParameter("@PackageID", packageID)
                                );
            #endregion

            #region Switching steps - Failures
            // Change the routing so they don't point to each-other - FAILURES
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnFailure=0 WHERE OnFailure=@swapNr AND StepNr <> @stepNr AND PackageID=@PackageID",
                                DB.NewDBParameter("@swapNr", Int32.Parse(context.Request["swapNr"])),
                                DB.NewDBParameter("@stepNr", eStep),
                                DB.NewDBParameter("@PackageID", packageID)
                                );

            // Failure routing uses the reverse order: targets of swapNr go to 0 first, targets of
            // stepNr become swapNr, then the 0s become stepNr. The end mapping is the same swap as
            // for OnSuccess.
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnFailure=@swapNr WHERE OnFailure=@stepNr AND StepNr <> @swapNr AND PackageID=@PackageID",
                                DB.NewDBParameter("@swapNr", Int32.Parse(context.Request["swapNr"])),
                                DB.NewDBParameter("@stepNr", eStep),
                                DB.NewDBParameter("@PackageID", packageID)
                                );
            #endregion

            #region [0] steps - FAILURES

            // Change the routing of [0] steps
            DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnFailure=@stepNr WHERE OnFailure=0 AND PackageID=@PackageID",
                                DB.NewDBParameter("@stepNr", eStep),
                                DB.NewDBParameter("@PackageID", packageID)
                                );
            #endregion

            #endregion

            #endregion

            // The package is stamped after all routing updates; the step and package names are
            // then read only to build the audit entry, which also records the old and new
            // positions.
            UpdatePackage(packageID);
            string stepName =
                (string)DB.ExecuteScalar("SELECT StepName FROM tsysPackageSteps WHERE PackageStepID = @id ",
                    DB.NewDBParameter("@id", Int32.Parse(context.Request["stepID"]))
                    );

            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                  DB.NewDBParameter("@id", packageID));
            AuditLog.Log(1, "Altered order of step '" + stepName + "' in package '" + packageNaam + "' (Packages).",
                            eStep, Int32.Parse(context.Request["swapNr"]), User.Current());
        }

        private static void DeleteStep()
        {
            // Removes one step and keeps the package consistent: later steps move up one number,
            // routing to the removed step becomes -1, and routing to any later step drops by one.
            HttpContext context = HttpContext.Current;

            /* Make sure that NO onSuccess or onFailure references
             * to this step are made!
             */

            // Get stepID
            var stepID = Int32.Parse(context.Request["stepID"]);

            // Inside the routing loop, packageID holds each row's PackageStepID; the package
            // itself is held in packageID_.
            int stepNr, onSuccess, onFailure, packageID;
            DataTable steps;


            // Fetch package ID
            var packageID_ = int.Parse(DB.ExecuteScalar("SELECT PackageID FROM tsysPackageSteps WHERE PackageStepID = @id ",
                DB.NewDBParameter("@id", stepID)).ToString());

            // Fetch and edit steps

            // Select all steps of the package
            steps = DB.ExecuteDataset("SELECT PackageStepID, StepNr, onSuccess, onFailure FROM tsysPackageSteps WHERE PackageID = @p ORDER BY StepNr ",
                DB.NewDBParameter("@p", packageID_));


            // A primary key on PackageStepID lets Rows.Find locate the step. The rows are ordered
            // by StepNr, so a row's index is its position in the package.
            DataColumn[] columnKey = new DataColumn[1];
            columnKey[0] = steps.Columns["PackageStepID"];
            steps.PrimaryKey = columnKey;

            //Get Stepnr of the step that should be deleted
            var removeIndex = steps.Rows.IndexOf(steps.Rows.Find(stepID));
            // removeStep is the index of the last row; when the removed step is the last one, no
            // later step needs a new number.
            var removeStep = (steps.Rows.Count - 1);
            stepNr = Int32.Parse(steps.Rows[removeIndex]["StepNr"].ToString());

            // If the step is not the last one of the package
            // decrease the stepnr of the following steps
            // otherwise the list would become incorrect
            if (removeIndex != removeStep)
            {
                // Each following row gets stepNr + i - 1, so deleting number 3 of five steps sets
                // the rows numbered 4 and 5 to 3 and 4. The in-memory steps table keeps the old
                // numbers, which the routing loop below relies on.
                for (int i = 1; (i + removeIndex) < steps.Rows.Count; i++)
                {
                    int nextPackageStepId =
                        Int32.Parse(steps.Rows[removeIndex + i]["PackageStepID"].ToString());

                    DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps 
                                        SET StepNr=@p WHERE PackageStepID=@id",
                                       DB.NewDBParameter("@id", nextPackageStepId),
                                       DB.NewDBParameter("@p", stepNr + i - 1)
                        );
                }
            }

            #region Delete step

            // Look for other steps which point to the step that should be deleted

            // Any step that points to the one being deleted is updated
            foreach (DataRow row in steps.Rows)
            {
                // Routing is compared against the old numbers. With stepNr 3, a target of 3
                // becomes -1, a target of 5 becomes 4, and targets 1, 2, 0 or -1 stay as they are.
                // The removed step's own row is updated too, just before it is deleted.
                onSuccess = Int32.Parse(row["onSuccess"].ToString());
                onFailure = Int32.Parse(row["onFailure"].ToString());
                packageID = Int32.Parse(row["PackageStepID"].ToString());

                if (onSuccess == stepNr)
                {
                    DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnSuccess = @onSuccess WHERE PackageStepID = @StepID",
                                        DB.NewDBParameter("@onSuccess", -1),
                                        DB.NewDBParameter("@StepID", packageID)
                        );
                }
                else if (onSuccess > stepNr)
                {
                    DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnSuccess = @onSuccess WHERE PackageStepID = @StepID",
                                        DB.NewDBParameter("@onSuccess", (onSuccess - 1)),
                                        DB.NewDBParameter("@StepID", packageID));
                }

                if (onFailure == stepNr)
                {
                    DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnFailure = @OnFailure WHERE PackageStepID = @StepID",
                                        DB.NewDBParameter("@OnFailure", -1),
                                        DB.NewDBParameter("@StepID", packageID)
                    );
                }
                else if (onFailure > stepNr)
                {
                    DB.ExecuteNonQuery(@"UPDATE tsysPackageSteps SET OnFailure = @OnFailure WHERE PackageStepID = @StepID",
                                        DB.NewDBParameter("@OnFailure", (onFailure - 1)),
                                        DB.NewDBParameter("@StepID", packageID)
                    );
                }
            }

            // The name is read before the row is deleted so it can be quoted in the audit entry.
            string stepName =
                (string)DB.ExecuteScalar("SELECT StepName FROM tsysPackageSteps WHERE PackageStepID = @id ",
                    DB.NewDBParameter("@id", stepID)
                    );

            // Delete selected step
            DB.ExecuteNonQuery("DELETE tsysPackageSteps WHERE PackageStepID=@p1",
                DB.NewDBParameter("@p1", stepID)
                );


            // The package is stamped only after the row is gone, then its name is read for the
            // audit text.
            UpdatePackage(packageID_);

            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                  DB.NewDBParameter("@id", packageID_));
            AuditLog.Log(1, "Deleted step '" + stepName + "' in package '" + packageNaam + "' (Packages).", User.Current());

            #endregion
        }

        static void LoadStep(ref DataTable stepTypes, ref DataTable steps, ref DataTable conditionTypes, ref Dictionary<int, DataTable> conditionNames, ref DataTable software, ref List<string> oss)
        {
            // Prepares the add-step form: the package's steps for routing choices, step and
            // condition types, the names each condition type offers, every distinct software name
            // and version, and the OS names. LoadConditionNames needs conditionTypes, so it must
            // run after LoadConditionTypes.
            LoadSteps(ref steps);
            LoadStepTypes(ref stepTypes);
            LoadConditionTypes(ref conditionTypes);
            LoadConditionNames(ref conditionNames, conditionTypes);
            software = DB.ExecuteDataset(@"SELECT DISTINCT su.SoftwareName, s.SoftwareVersion FROM tblSoftware s
                                           JOIN tblSoftwareUni su ON su.SoftID = s.SoftID");
            // OS rows whose code is '0' are left out. Names with several rows are grouped into one
            // and ordered by their highest SortOrder, largest first.
            DataTable dtOss = DB.ExecuteDataset("SELECT DISTINCT OSName, MAX(SortOrder) as SortOrder FROM tsysOS WHERE OSCode <> '0' GROUP BY OSName ORDER BY SortOrder DESC");
            // The delegate is created on first use and kept in the static field for later calls.
            if (_selectOsName == null)
                _selectOsName = SelectOsName;
            oss = dtOss.AsEnumerable().Select(_selectOsName).ToList();
        }

        static void GetSoftwareList()
        {
            // Answers a grid search over MSI software: "sSearch_0" filters the name and
            // "sSearch_1" the version, each wrapped in % so an empty search matches everything.
            // The reply has iTotalRecords, iTotalDisplayRecords and an aaData array of {"0": name,
            // "1": version} objects.
            var JSON = new StringBuilder();

            var context = HttpContext.Current;

            var softwareName = "%" + context.Request["sSearch_0"] + "%";
            var version = "%" + context.Request["sSearch_1"] + "%";

            var distinctSoft =
                DB.ExecuteDataset(@"SELECT DISTINCT su.SoftwareName, s.SoftwareVersion FROM tblSoftware s
                             JOIN tblSoftwareUni su ON su.SoftID = s.SoftID
                             WHERE s.MSI = @msi
                             AND su.SoftwareName LIKE @softName
                             AND s.SoftwareVersion LIKE @version",
                                    DB.NewDBParameter("@softName", softwareName),
                                    DB.NewDBParameter("@version", version),
                                    DB.NewDBParameter("@msi", true));

            // Both counts are the filtered row count, and no paging is applied, so every matching
            // row is sent in one reply.
            int softwareCount = distinctSoft.Rows.Count;
            int totalRecords = softwareCount;

            foreach (DataRow drSoft in distinctSoft.AsEnumerable())
            {
                JSON.Append('{');
                // Each value is HTML-encoded first and then turned into a JSON string by
                // JSONHelper.ToJSON, so the client receives encoded text.
                JSON.Append(string.Format("\"0\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(drSoft["softwareName"].ToString()))));
                JSON.Append(string.Format("\"1\":{0}", JSONHelper.ToJSON(HttpUtility.HtmlEncode(drSoft["softwareVersion"].ToString()))));
                JSON.Append("},");
            }

            var result = JSON.ToString();

            // Drops the trailing comma left by the loop. With no rows the string is empty, nothing
            // is removed, and the reply ends with "aaData": [].
            if (result.Length > 1)
            {
                result = result.Remove(result.Length - 1);
            }

            JSON.Clear();
            JSON.Append('{');
            JSON.Append("\"iTotalRecords\": ");
            JSON.Append(totalRecords);
            JSON.Append(',');
            JSON.Append("\"iTotalDisplayRecords\": ");
            JSON.Append(softwareCount);
            JSON.Append(',');

            JSON.Append("\"aaData\": [");

            JSON.Append(result);
            JSON.Append(']');

            JSON.Append('}');

            result = JSON.ToString();

            // Clearing first discards any output already buffered, so the JSON text is the whole
            // response body.
            context.Response.Clear();
            context.Response.Write(result);
        }

        static void LoadSteps(ref DataTable steps, ref DataRow package)
        {
            // Both loads read the same "id" request field, which must hold a PackageID.
            LoadSteps(ref steps);
            LoadPackage(ref package);
        }

        static void LoadSteps(ref DataTable steps)
        {
            // Reads the steps of the package in "id", ordered by StepNr, with the step type's name
            // joined in as StepType; the inner join leaves out steps whose type has no row in
            // tsysPackageStepTypes.
            HttpContext context = HttpContext.Current;
            var packageID = int.Parse(context.Request["id"]);

            steps =
                DB.ExecuteDataset(@"SELECT s.PackageStepID, s.StepNr, s.StepName , s.OnFailure, s.OnSuccess, st.StepTypeName StepType 
                                        FROM tsysPackageSteps s 
                                        JOIN tsysPackageStepTypes st ON st.StepType = s.StepType 
                                        WHERE s.PackageID = @p1 
                                        ORDER BY s.StepNr",
                                  DB.NewDBParameter("@p1", packageID));

            // The primary key lets callers find a step row by PackageStepID with Rows.Find.
            DataColumn[] columnKey = new DataColumn[1];
            columnKey[0] = steps.Columns["PackageStepID"];
            steps.PrimaryKey = columnKey;

        }

        static void LoadStep(ref DataTable steps, ref DataRow currentStep, ref DataTable stepTypes,
                            ref DataTable stepConditions, ref DataTable conditionTypes, ref Dictionary<int, DataTable> conditionNames, ref List<string> oss)
        {
            // Prepares the edit-step form with the same lists as adding a step, plus the step row
            // itself and its conditions; Rows[0] throws if "stepId" names no step.
            HttpContext context = HttpContext.Current;
            var stepId = int.Parse(context.Request["stepId"]);

            currentStep =
                DB.ExecuteDataset("SELECT * FROM tsysPackageSteps WHERE PackageStepID = @p1",
                           DB.NewDBParameter("@p1", stepId)).Rows[0];

            LoadStepTypes(ref stepTypes);
            LoadSteps(ref steps);
            LoadStepConditions(ref stepConditions);
            LoadConditionTypes(ref conditionTypes);
            LoadConditionNames(ref conditionNames, conditionTypes);
            // Same OS query as the add-step form: code '0' excluded, grouped by name, highest
            // SortOrder first.
            DataTable dtOss = DB.ExecuteDataset("SELECT DISTINCT OSName, MAX(SortOrder) as SortOrder FROM tsysOS WHERE OSCode <> '0' GROUP BY OSName ORDER BY SortOrder DESC");
            if (_selectStepOsName == null)
                _selectStepOsName = SelectStepOsName;
            oss = dtOss.AsEnumerable().Select(_selectStepOsName).ToList();
        }

        static void LoadStepTypes(ref DataTable stepTypes)
        {
            // Loads every step type row, used for the type choice on the step forms.
            stepTypes = DB.ExecuteDataset("SELECT * FROM tsysPackageStepTypes");
        }

        static String GetStepTypeName(Int32 stepType)
        {
            // Looks up the readable name for a step type number; Rows[0] throws
            // IndexOutOfRangeException when the type does not exist.
            var getStepTypeName =
                DB.ExecuteDataset("SELECT StepTypeName FROM tsysPackageStepTypes WHERE StepType = @p",
                DB.NewDBParameter("@p", stepType));

            return getStepTypeName.Rows[0][0].ToString();
        }

        static Boolean IsStepReferenced()
        {
            // Writes True or False to the response: True when another step in the same package
            // routes to this step's StepNr on success or on failure. The step itself is excluded,
            // so a step routing to itself does not count.
            HttpContext context = HttpContext.Current;

            var stepID = int.Parse(context.Request["id"]);

            var steps = DB.ExecuteDataset("SELECT PackageStepID FROM tsysPackageSteps WHERE (OnSuccess IN (SELECT StepNr FROM tsysPackageSteps WHERE PackageStepID = @id) OR OnFailure IN (SELECT StepNr FROM tsysPackageSteps WHERE PackageStepID = @id))AND PackageID IN (SELECT PackageID FROM tsysPackageSteps WHERE PackageStepID = @id) AND PackageStepID <> @id",
                                          DB.NewDBParameter("@id", stepID));

            bool ret = steps.Rows.Count > 0;
            // RETURN STATEMENT 
            context.Response.Write(ret);
            return ret;
        }
        #endregion

        #region Packages

        static void AddPackage()
        {
            // Handles the new-package form: validates name and maximum duration, converts times to
            // seconds, inserts the package and replies with a row for the package list.
            HttpContext context = HttpContext.Current;
            String packageName;

            var returnMessage = new JsReturnObject();
            try
            {
                packageName = context.Request["packageName"];
                if (packageName == "")
                    throw new ArgumentException("Name must be filled in!");

                Int32 shutdownReboot;
                Int32 timeout, timeoutHours, timeoutMinutes;
                Int32 shutdown, shutdownHours, shutdownMinutes;

                String description = context.Request["description"];

                timeoutMinutes = Int32.Parse(context.Request["timeOutMins"]);
                timeoutHours = Int32.Parse(context.Request["timeOutHours"]);
                // Maximum duration in seconds: 30 minutes and 1 hour give 30 * 60 + 3600 = 5400. A
                // total of 0 is rejected with a message asking for at least one minute.
                timeout = timeoutMinutes * 60 + timeoutHours * 3600;

                if (timeout == 0)
                    throw new ArgumentException("Maximum duration must be at least 1 minute!");

                // Without "shutdownOption" the final action is 0 and the shutdown time fields are
                // never read, so the stored ShutdownTime is 0.
                shutdownReboot = 0;
                if (context.Request["shutdownOption"] != null)
                    shutdownReboot = int.Parse(context.Request["shutdownOption"]);

                shutdown = 0;
                shutdownMinutes = 0;
                shutdownHours = 0;
                if (shutdownReboot != 0)
                {
                    shutdown = int.Parse(context.Request["shutdownSec"]);
                    shutdownMinutes = int.Parse(context.Request["shutdownMin"]);
                    shutdownHours = int.Parse(context.Request["shutdownHour"]);
                }
                // For example 30 seconds, 2 minutes and 1 hour give 30 + 120 + 3600 = 3750
                // seconds.
                int shutdownTime = shutdown + shutdownMinutes * 60 + shutdownHours * 3600;

                // Rescan is true whenever the field is present, whatever its value, since a posted
                // checkbox is only sent when ticked.
                Boolean rescan = context.Request["rescan"] != null;

                var runMode = int.Parse(context.Request["runMode"]);

                var packageId = AddPackage(packageName, description, shutdownReboot, timeout, shutdownTime, rescan, runMode);

                List<String[]> addedRows = returnMessage.AddedRows;

                // The reply row holds the enabled flag as "True", an empty cell, the encoded name,
                // the new id and another empty cell.
                addedRows.Add((new[] { true.ToString(), "", HttpUtility.HtmlEncode(packageName), (packageId).ToString(), "" }));
                // Request lookups ignore case, so "packagename" reads the same field as
                // "packageName" above.
                AuditLog.Log(2, "Added package: '" + context.Request["packagename"] + "' (Packages).", User.Current());
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                returnMessage.Error = true;
                returnMessage.Emsg = exc.Message;
            }

            context.Response.Write(returnMessage.GetJson());
        }

        static Int32 AddPackage(String name, String description, Int32 shutdownReboot, Int32 timeout, Int32 shutdownTime, Boolean rescan, int runMode)
        {
            // Inserts a package row with the current user's display name as creator and returns
            // the new PackageID. The name is trimmed, the description stored as given.
            // ImportPackage also calls this.
            Int32 packageID;
            try
            {
                DB.ExecuteInsert(@"INSERT INTO tsysPackages(PackageName, Description, Timeout, Rescan ,ShutdownOption, ShutdownTime, Createdby, RunMode) VALUES( @PackageName, @Description, @Timeout, @Rescan, @ShutdownOption, @ShutdownTime, @Createdby, @RunMode)",
                    out packageID
                    , DB.NewDBParameter("@Description", description)
                    , DB.NewDBParameter("@PackageName", name.Trim())
                    , DB.NewDBParameter("@ShutdownOption", shutdownReboot)
                    , DB.NewDBParameter("@Timeout", timeout)
                    , DB.NewDBParameter("@Rescan", rescan)
                    , DB.NewDBParameter("@ShutdownTime", shutdownTime)
                    , DB.NewDBParameter("@Createdby", User.Current().Displayname)
                    , DB.NewDBParameter("@RunMode", runMode)
                    );
            }
            catch (Exception)
            {
                packageID = 0;
                throw;
            }
            return packageID;
        }

        private static void EditPackageName()
        {
            // The old name is read before the update so the audit entry can show old and new
            // values; the reply echoes the HTML-encoded new value for the edited cell.
            HttpContext context = HttpContext.Current;

            var value = context.Request["value"];
            var packageId = context.Request["PackageID"];

            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                DB.NewDBParameter("@id", packageId));
            // Only PackageName is set by this statement; UpdatePackage then stamps Changedby and
            // Lastchanged.
            DB.ExecuteNonQuery("UPDATE tsysPackages SET PackageName = @PackageName WHERE PackageID=@PackageID",
                DB.NewDBParameter("@PackageID", packageId),
                DB.NewDBParameter("@PackageName", value.Trim()),
                DB.NewDBParameter("@Changedby", User.Current().Displayname)
            );

            var returnMessage = new JsReturnObject();
            returnMessage.AddedRows.Add(new[] { HttpUtility.HtmlEncode(value) });
            UpdatePackage(Int32.Parse(packageId));
            context.Response.Write(returnMessage.GetJson());


            AuditLog.Log(1, "Altered name of package: '" + packageNaam + "' (Packages).",
                            packageNaam, value, User.Current());
        }

        private static void EditPackageDescription()
        {
            // Changes the package description, stored untrimmed. Old description and name are read
            // first so the audit entry can show the change.
            HttpContext context = HttpContext.Current;

            Object oPackageID;
            var value = context.Request["value"];
            oPackageID = context.Request["id"];

            object packageDescription = DB.ExecuteScalar("Select description from tsyspackages WHERE PackageID=@id",
                                                DB.NewDBParameter("@id", oPackageID));
            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                    DB.NewDBParameter("@id", oPackageID));

            DB.ExecuteNonQuery("UPDATE tsysPackages SET Description=@Description WHERE PackageID=@id",
               DB.NewDBParameter("@id", oPackageID),
               DB.NewDBParameter("@Description", value),
                DB.NewDBParameter("@Changedby", User.Current().Displayname));
            UpdatePackage(Int32.Parse(context.Request["id"]));

            AuditLog.Log(1, "Altered description of package: '" + packageNaam + "' (Packages).",
                       packageDescription, value, User.Current());

        }

        private static void EditShutdownOption()
        {
            // Changes the final action. SendUpdateMessage runs before the new value is stored, and
            // the old value is read for the audit entry.
            HttpContext context = HttpContext.Current;
            Object oPackageID;

            Int32 option = Int32.Parse(context.Request["value"]);
            oPackageID = context.Request["id"];

            SendUpdateMessage(Convert.ToString(oPackageID));

            int shutdownOption = (int)DB.ExecuteScalar("Select ShutdownOption from tsyspackages WHERE PackageID=@id",
                                                DB.NewDBParameter("@id", oPackageID));
            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                    DB.NewDBParameter("@id", oPackageID));

            DB.ExecuteNonQuery("UPDATE tsysPackages SET ShutdownOption=@ShutdownOption WHERE PackageID=@id",
               DB.NewDBParameter("@id", oPackageID),
               DB.NewDBParameter("@ShutdownOption", option),
                DB.NewDBParameter("@Changedby", User.Current().Displayname));

            UpdatePackage(Int32.Parse(context.Request["id"]));


            string oldvalue = "";
            string value = "";

            // Labels for the audit entry: 0, 1 and 2 map to the texts below; any other number
            // leaves the label empty.
            switch (shutdownOption)
            {
                case 0:
                    oldvalue = "No final action";
                    break;
                case 1:
                    oldvalue = "Shutdown";
                    break;
                case 2:
                    oldvalue = "Reboot";
                    break;
            }
            switch (option)
            {
                case 0:
                    value = "No final action";
                    break;
                case 1:
                    value = "Shutdown";
                    break;
                case 2:
                    value = "Reboot";
                    break;
            }



            AuditLog.Log(1, "Altered final action of package: '" + packageNaam + "' (Packages).",
                            oldvalue, value, User.Current());
        }

        private static void EditShutdownTime()
        {
            // Changes the shutdown delay, given as seconds, minutes and hours and stored as total
            // seconds; the old value is read first so the audit entry can show both.
            HttpContext context = HttpContext.Current;
            object oPackageID;

            var secs = Int32.Parse(context.Request["secs"]);
            var mins = Int32.Parse(context.Request["mins"]);
            var hours = Int32.Parse(context.Request["hours"]);
            oPackageID = context.Request["id"];
            // Convert to seconds
            var time = secs + mins * 60 + hours * 3600;

            object shutdown =
                DB.ExecuteScalar("Select ShutdownTime from tsyspackages WHERE PackageID=@id",
                DB.NewDBParameter("@id", oPackageID));
            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                    DB.NewDBParameter("@id", oPackageID));

            // Update the shutdownTime
            SendUpdateMessage(Convert.ToString(oPackageID));
            DB.ExecuteNonQuery("UPDATE tsysPackages SET ShutdownTime=@ShutdownTime WHERE PackageID=@id",
               DB.NewDBParameter("@id", oPackageID),
               DB.NewDBParameter("@ShutdownTime", time)
                );
            UpdatePackage(Int32.Parse(context.Request["id"]));


            var value = hours + " hours, " + mins + " mins, " + secs + " secs";

            // Split the previous seconds into hours, minutes and seconds
            var vSecs = ((int)shutdown % 3600) % 60;
            var vMins = Math.Floor(((int)shutdown % 3600) / 60d);
            var vHours = Math.Floor(((int)shutdown) / 3600d);


            var packageShutdown = vHours + " hours, " + vMins + " mins, " + vSecs + " secs";



            AuditLog.Log(1, "Altered shutdown time of package: '" + packageNaam + "' (Packages).",
                            packageShutdown, value, User.Current());
        }

        private static void EditTimeOut()
        {
            // Changes the maximum duration, given in minutes and hours and stored as seconds; 1
            // hour and 30 minutes store 5400. This edit does not call SendUpdateMessage.
            HttpContext context = HttpContext.Current;
            object oPackageID;

            var mins = Int32.Parse(context.Request["mins"]);
            var hours = Int32.Parse(context.Request["hours"]);
            oPackageID = context.Request["id"];
            // Convert to seconds
            var time = mins * 60 + hours * 3600;

            // shutdown holds the old Timeout here; it is only used to build the audit text.
            object shutdown =
                DB.ExecuteScalar("Select Timeout from tsyspackages WHERE PackageID=@id",
                DB.NewDBParameter("@id", oPackageID));
            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                    DB.NewDBParameter("@id", oPackageID));

            // Update the timeout
            DB.ExecuteNonQuery("UPDATE tsysPackages SET Timeout=@Timeout WHERE PackageID=@id",
               DB.NewDBParameter("@id", oPackageID),
               DB.NewDBParameter("@Timeout", time)
                );
            UpdatePackage(Int32.Parse(context.Request["id"]));

            var value = hours + " hours, " + mins + " mins, ";

            // Split the previous seconds into hours and minutes
            var vMins = Math.Floor(((int)shutdown % 3600) / 60d);
            var vHours = Math.Floor(((int)shutdown) / 3600d);

            var packageShutdown = vHours + " hours, " + vMins + " mins";


            AuditLog.Log(1, "Altered max. duration of package: '" + packageNaam + "' (Packages).",
                                      packageShutdown, value, User.Current());
        }

        private static void EditPackageEnabled()
        {
            // "enabled" must be integer text; 1 means enabled and any other number disabled.
            // SendUpdateMessage runs before the change is stored.
            HttpContext context = HttpContext.Current;
            object oPackageID;

            var value = Int32.Parse(context.Request["enabled"]) == 1;

            oPackageID = context.Request["packageID"];
            SendUpdateMessage(Convert.ToString(oPackageID));
            //Fetch packagename for log
            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                DB.NewDBParameter("@id", oPackageID));
            DB.ExecuteNonQuery("UPDATE tsysPackages SET Enabled=@Enabled WHERE PackageID=@id",
               DB.NewDBParameter("@id", oPackageID),
               DB.NewDBParameter("@Enabled", value)
                );
            UpdatePackage(Int32.Parse(context.Request["packageID"]));

            // The old value in the audit entry is the inverse of the new one, not a value read
            // from the database.
            AuditLog.Log(1, "Altered 'Enabled' checkbox of package: '" + packageNaam + "' (Packages).",
                            !value, value, User.Current());
        }

        private static void EditPackageRescan()
        {
            // Boolean.Parse accepts only "true" or "false" in any letter case; any other value
            // throws.
            HttpContext context = HttpContext.Current;

            var value = Boolean.Parse(context.Request["value"]);
            var packageId = context.Request["id"];

            SendUpdateMessage(Convert.ToString(packageId));
            object packageNaam = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                DB.NewDBParameter("@id", packageId));
            DB.ExecuteNonQuery("UPDATE tsysPackages SET Rescan=@Rescan WHERE PackageID=@id",
               DB.NewDBParameter("@id", packageId),
               DB.NewDBParameter("@Rescan", value));
            UpdatePackage(Int32.Parse(packageId));

            AuditLog.Log(1, "Altered 'Rescan' checkbox of package: '" + packageNaam + "' (Packages).",
                            !value, value, User.Current());
        }

        static void SendUpdateMessage(String ID)
        {
            // Triggers a deployment update through UpdateController only when the package has at
            // least one schedule that is both enabled and visible; otherwise the change is just
            // stored.
            string schedule =
                "SELECT * FROM tsysPackageSchedule WHERE PackageID= @id AND Enabled=1 AND Visible=1";
            var dt = DB.ExecuteDataset(schedule,
DB.NewDBParameter("@id", ID));
            if (dt.Rows.Count > 0)
            {
                UpdateController.Update(UpdateItem.Deployment);
            }
        }

        private static void EditPackageRunMode()
        {
            // Changes a package's run mode. A value of -1 skips SendUpdateMessage; any other value
            // triggers it when the package has an active schedule.
            HttpContext context = HttpContext.Current;

            var value = Int32.Parse(context.Request["value"]);
            var packageId = context.Request["id"];

            if (value != -1)
                SendUpdateMessage(Convert.ToString(packageId));

            object packageName = DB.ExecuteScalar("Select packagename from tsyspackages WHERE PackageID=@id",
                                                DB.NewDBParameter("@id", packageId));
            // The old run mode is read before the update so the audit entry shows both labels; the
            // cast expects the column to come back as an int.
            int packageRunMode = (int)DB.ExecuteScalar("Select runmode from tsyspackages WHERE PackageID=@id",
                DB.NewDBParameter("@id", packageId));

            DB.ExecuteNonQuery("UPDATE tsysPackages SET RunMode=@RunMode WHERE PackageID=@id",
               DB.NewDBParameter("@id", packageId),
               DB.NewDBParameter("@RunMode", value));
            UpdatePackage(Int32.Parse(packageId));

            string value1 = "";
            // Labels for the audit entry; -1, 1, 2 and 3 have texts and any other number gives an
            // empty label.
            switch (value)
            {
                case (-1):
                    {
                        value1 = "Select On Deployment";
                        break;
                    }
                case (1):
                    {
                        value1 = "System Account";
                        break;
                    }
                case (2):
                    {
                        value1 = "Scanning Credentials";
                        break;
                    }
                case (3):
                    {
                        value1 = "Currently Logged On";
                        break;
                    }
            }

            string packageRunMode1 = "";
            switch (packageRunMode)
            {
                case (-1):
                    {
                        packageRunMode1 = "Select On Deployment";
                        break;
                    }
                case (1):
                    {
                        packageRunMode1 = "System Account";
                        break;
                    }
                case (2):
                    {
                        packageRunMode1 = "Scanning Credentials";
                        break;
                    }
                case (3):
                    {
                        packageRunMode1 = "Currently Logged On";
                        break;
                    }
            }

            AuditLog.Log(1, "Altered run mode of package: '" + packageName + "' (Packages).", packageRunMode1, value1, User.Current());
        }

        /// <summary>
        /// Update the 'Changedby' and 'Lastchanged' field of a package
        /// </summary>
        /// <param name="packageID"></param>
        static void UpdatePackage(Int32 packageID)
        {
            // Errors are logged to file and not passed on, so a failed stamp never stops the edit
            // that called it.
            JsReturnObject ReturnMessage = new JsReturnObject();
            try
            {
                DB.ExecuteNonQuery("UPDATE tsysPackages SET Changedby = @Changedby, Lastchanged = getDate() WHERE PackageID=@PackageID",
                    DB.NewDBParameter("@PackageID", packageID)
                    , DB.NewDBParameter("@Changedby", User.Current().Displayname)
                 );
            }
            catch (Exception exc)
            {
                if (exc.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(exc, "");
                ReturnMessage.Error = true;
                ReturnMessage.Emsg = exc.Message;
            }
        }

        private static void DuplicatePackage()
        {
            // Copies a package, its steps and their conditions under the name "Copy - " plus the
            // old name. Steps keep their StepNr, OnSuccess and OnFailure, which are step numbers,
            // so routing stays valid inside the copy; each condition is reinserted under its new
            // step's id.
            HttpContext context = HttpContext.Current;
            var ReturnMessage = new JsReturnObject();

            int oldPackageId = int.Parse(context.Request["packageid"]);

            #region Duplicate Package

            // First get the package we want to duplicate
            DataRow packageRow =
                DB.ExecuteDataset("SELECT * FROM tsysPackages WHERE PackageID = @id",
                    DB.NewDBParameter("@id", oldPackageId)).Rows[0];

            // Insert Duplicate
            int newPackageId;
            // The creator is the current user; the other listed columns are copied from the source
            // row.
            DB.ExecuteInsert(@" INSERT INTO tsysPackages (PackageName, Description, CreatedBy, Enabled, ShutdownOption, ShutdownTime, Timeout, Rescan) 
                                VALUES (@PackageName,@Description,@CreatedBy,@Enabled,@ShutdownOption,@ShutdownTime,@Timeout,@Rescan)", out newPackageId
                , DB.NewDBParameter("@CreatedBy", User.Current().Displayname)
                , DB.NewDBParameter("@PackageName", "Copy - " + packageRow["PackageName"])
                , DB.NewDBParameter("@Description", packageRow["Description"])
                , DB.NewDBParameter("@Enabled", packageRow["Enabled"])
                , DB.NewDBParameter("@ShutdownOption", packageRow["ShutdownOption"])
                , DB.NewDBParameter("@ShutdownTime", packageRow["ShutdownTime"])
                , DB.NewDBParameter("@Timeout", packageRow["Timeout"])
                , DB.NewDBParameter("@Rescan", packageRow["Rescan"]
                ));

            // Now get all the steps of the package we want to duplicate
            DataTable packageSteps =
            DB.ExecuteDataset("SELECT * FROM tsysPackageSteps WHERE PackageID = @id",
                  DB.NewDBParameter("@id", oldPackageId));

            // Each step is inserted first so its new id is known before its conditions are copied.
            foreach (DataRow psRow in packageSteps.Rows)
            {
                int newStepId;
                DB.ExecuteInsert(@" INSERT INTO tsysPackageSteps (PackageID, StepNr, StepType, StepName, OnSuccess, OnFailure, Path, Parameters, Exitcodes,Commandline, MSIParameters, MSIName, MSIVersion, EditMode) 
                                    VALUES(@PackageID,@StepNr, @StepType, @StepName, @OnSuccess, @OnFailure, @Path, @Parameters, @Exitcodes, @Commandline, @MSIParameters, @MSIName, @MSIVersion, @EditMode)", out newStepId,
                                DB.NewDBParameter("@PackageID", newPackageId),
                                DB.NewDBParameter("@StepNr", psRow["StepNr"]),
                                DB.NewDBParameter("@StepType", psRow["StepType"]),
                                DB.NewDBParameter("@StepName", psRow["StepName"]),
                                DB.NewDBParameter("@OnSuccess", psRow["OnSuccess"]),
                                DB.NewDBParameter("@OnFailure", psRow["OnFailure"]),
                                DB.NewDBParameter("@Path", psRow["Path"]),
                                DB.NewDBParameter("@Parameters", psRow["Parameters"]),
                                DB.NewDBParameter("@Exitcodes", psRow["Exitcodes"]),
                                DB.NewDBParameter("@Commandline", psRow["Commandline"]),
                                DB.NewDBParameter("@MSIParameters", psRow["MSIParameters"]),
                                DB.NewDBParameter("@MSIName", psRow["MSIName"]),
                                DB.NewDBParameter("@MSIVersion", psRow["MSIVersion"]),
                                DB.NewDBParameter("@EditMode", psRow["EditMode"])
                                );

                // Insert all the step conditions
                DataTable stepConditions =
                    DB.ExecuteDataset("SELECT * FROM tsysPackageStepConditions WHERE PackageStepID = @id",
                        DB.NewDBParameter("@id", psRow["PackageStepID"]));

                foreach (DataRow scRow in stepConditions.Rows)
                {
                    DB.ExecuteNonQuery(@"INSERT INTO tsysPackageStepConditions (PackageStepID, ConditionTypeID, SpecificationOne, SpecificationTwo, ConditionNameID, Value) 
                                         VALUES (@PackageStepID, @ConditionTypeID, @SpecificationOne, @SpecificationTwo, @ConditionNameID, @Value)",
                        DB.NewDBParameter("@PackageStepID", newStepId),
                        DB.NewDBParameter("@ConditionTypeID", scRow["ConditionTypeID"]),
                        DB.NewDBParameter("@SpecificationOne", scRow["SpecificationOne"]),
                        DB.NewDBParameter("@SpecificationTwo", scRow["SpecificationTwo"]),
                        DB.NewDBParameter("@ConditionNameID", scRow["ConditionNameID"]),
                        DB.NewDBParameter("@Value", scRow["Value"]));
                }
            }

            // The new row is read back so the reply shows the values as stored, including Enabled.
            DataRow newPackageRow =
                DB.ExecuteDataset("SELECT * FROM tsysPackages WHERE PackageID = @id",
                    DB.NewDBParameter("@id", newPackageId)).Rows[0];

            List<string[]> addedRows = ReturnMessage.AddedRows;

            addedRows.Add((new[] { newPackageRow["enabled"].ToString(), "", HttpUtility.HtmlEncode(newPackageRow["PackageName"].ToString()), newPackageRow["PackageID"].ToString(), "" }));

            context.Response.Write(ReturnMessage.GetJson());

            #endregion

        }

        private static void DeletePackage()
        {
            // Tries a plain delete. If SQL Server or SQL Server Compact rejects it with an
            // exception, the reply is an error of type "Cascade" with Action "cascadePackage",
            // letting the client ask for confirmation.
            HttpContext context = HttpContext.Current;
            JsReturnObject returnMessage = new JsReturnObject();

            try
            {
                var packageID = Int32.Parse(context.Request["packageID"]);
                DB.ExecuteNonQuery("DELETE tsysPackages WHERE PackageID=@p1",
                    DB.NewDBParameter("@p1", packageID)
                    );

                // The name in the audit text comes from the request, not from the deleted row.
                AuditLog.Log(3, "Deleted package '" + context.Request["packagename"] + "' (Packages).", User.Current());
            }
            catch (SqlException)
            {
                // The packageID is probably still being referenced in another table
                // The package is probably being used in a "deployment configuration"

                // Send detailed error-message to client-side
                returnMessage.Error = true;
                returnMessage.ErrorType = "Cascade";
                returnMessage.Emsg =
                    "There is still one or more deployment configuration(s) linked to this package!<br/>Do you want to delete this package with its configurations?";
                returnMessage.Action = "cascadePackage";

            }
            catch (SqlCeException)
            {
                // The packageID is probably still being referenced in another table
                // The package is probably being used in a "deployment configuration"

                // Send detailed error-message to client-side
                returnMessage.Error = true;
                returnMessage.ErrorType = "Cascade";
                returnMessage.Emsg =
                    "There is still one or more deployment configuration(s) linked to this package!<br/>Do you want to delete this package with its configurations?";
                returnMessage.Action = "cascadePackage";
            }
            context.Response.Write(returnMessage.GetJson());
        }

        static void DeletePackageCascade()
        {
            // Deletes the package's schedule rows first, then the package itself; it writes
            // nothing to the response and makes no audit entry.
            HttpContext context = HttpContext.Current;
            var packageId = Int32.Parse(context.Request["id"]);
            DB.ExecuteNonQuery("DELETE tsysPackageSchedule WHERE PackageID=@p1",
                DB.NewDBParameter("@p1", packageId)
                );
            DB.ExecuteNonQuery("DELETE tsysPackages WHERE PackageID=@p1",
                DB.NewDBParameter("@p1", packageId)
                );
        }

        static void ImportPackage()
        {
            XmlNode stepNode;
            String[] addedRows;
            JsReturnObject returnMessage;

            // Builds a package from an uploaded XML file in the format ExportPackage writes. If a
            // step or its conditions fail, the failing step's row and the package row are deleted
            // before the error is reported.
            HttpContext context = HttpContext.Current;
            returnMessage = new JsReturnObject();

            try
            {
                // The file must be posted under the name "XML", with content type exactly
                // "text/xml", and at most 1,000,000 bytes.
                if (context.Request.Files["XML"] == null)
                {
                    throw new CustomException("No file was selected", "");
                }
                HttpPostedFile file = context.Request.Files["XML"];


                if (file.ContentType != "text/xml")
                {
                    throw new CustomException("The uploaded file has a wrong extension. Please select an xml file.", "");
                }

                if (file.ContentLength > 1000000)
                {
                    throw new CustomException("This package is too big. Packages of this size are not allowed", "");
                }

                // Import the XML-file
                XmlDocument _xml = new XmlDocument() { XmlResolver = null };
                // XmlResolver is null, so external entities and DTDs referenced by the upload are
                // not fetched.
                _xml.Load(file.InputStream);


                // Create the package
                var packageNode = _xml.GetElementsByTagName("Package")[0];

                // Text values are HTML-decoded. A missing element makes SelectSingleNode return
                // null and the access throws, ending in the generic error reply.
                var packageName = HttpUtility.HtmlDecode(packageNode.SelectSingleNode("Name").InnerText);
                var packageDescription = HttpUtility.HtmlDecode(packageNode.SelectSingleNode("Description").InnerText);
                var shutdownOption = Int32.Parse(packageNode.SelectSingleNode("ShutdownOption").InnerText);
                var shutdownTime = Int32.Parse(packageNode.SelectSingleNode("ShutdownTime").InnerText);
                var maxDuration = Int32.Parse(packageNode.SelectSingleNode("MaxDuration").InnerText);
                var rescan = Boolean.Parse(packageNode.SelectSingleNode("Rescan").InnerText);
                // Files without a RunMode element get -1.
                var runMode = packageNode.SelectSingleNode("RunMode") == null ? -1 : Int32.Parse(packageNode.SelectSingleNode("RunMode").InnerText);


                // The package is inserted before its steps so they have a PackageID; the catch
                // below removes it if any step fails.
                var packageID = AddPackage(packageName, packageDescription, shutdownOption, maxDuration, shutdownTime, rescan, runMode);

                // Try... If any steps exist, they should be added as well
                try
                {
                    // Get the step nodes
                    XmlNodeList stepsNode = packageNode.SelectSingleNode("Steps").SelectNodes("Step");
                    foreach (XmlNode node in stepsNode)
                    {
                        stepNode = node;

                        // Step numbers and routing are taken from the file as they are, not
                        // renumbered or checked.
                        int stepNr = Int32.Parse(stepNode.SelectSingleNode("Nr").InnerText);
                        String stepName = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("Name").InnerText);
                        int stepType = Int32.Parse(stepNode.SelectSingleNode("Type").InnerText);
                        String exitCode = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("ReturnCodes").InnerText);
                        int passStepId = Int32.Parse(stepNode.SelectSingleNode("Success").InnerText);
                        int failStepId = Int32.Parse(stepNode.SelectSingleNode("Failure").InnerText);

                        String path = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("Path").InnerText);
                        String parameters = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("Parameters").InnerText);
                        String msiParameters = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("MSIParameters").InnerText);
                        String msiName = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("MSIName").InnerText);
                        String msiVersion = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("MSIVersion").InnerText);
                        String command = HttpUtility.HtmlDecode(stepNode.SelectSingleNode("Command").InnerText);
                        Boolean editmode;
                        
                        // Files without an EditMode element store false.
                        if (stepNode.SelectSingleNode("EditMode") != null)
                        {
                            editmode = Boolean.Parse(stepNode.SelectSingleNode("EditMode").InnerText);
                        }
                        else
                        {
                            editmode = false; 
                        }

                        // Insert the step
                        int stepId =
                            AddStepToDatabase(packageID, stepNr, stepName, stepType, failStepId, passStepId, exitCode, command,
                                              path, parameters, msiParameters, msiName, msiVersion, editmode);

                        // Now try to insert all the conditions as well
                        try
                        {
                            // A step without a Conditions element throws here, which removes that
                            // step and then the package.
                            XmlNodeList conditionsNode = stepNode.SelectSingleNode("Conditions").SelectNodes("Condition");
                            foreach (XmlNode condition in conditionsNode)
                            {
                                var cType =
                                    (DeploymentConditionType)Int32.Parse(condition.SelectSingleNode("Type").InnerText);
                                var specOne = HttpUtility.HtmlDecode(condition.SelectSingleNode("SpecOne").InnerText);
                                var specTwo = HttpUtility.HtmlDecode(condition.SelectSingleNode("SpecTwo").InnerText);
                                String value;
                                Int32 operatorNr;
                                // Operator carries the ConditionNameID written by ExportPackage;
                                // empty or non-numeric text leaves 0, which AddStepCondition
                                // stores as NULL.
                                Int32.TryParse(condition.SelectSingleNode("Operator").InnerText, out operatorNr);

                                value = HttpUtility.HtmlDecode(condition.SelectSingleNode("Value").InnerText);

                                AddStepCondition(stepId, cType, specOne, specTwo, value, operatorNr);
                            }
                        }
                        catch (Exception)
                        {
                            // Error while inserting. Rollback step
                            string q = "DELETE tsysPackageSteps WHERE packageStepID = @PackageStepID";
                            // Removes the step just inserted, then rethrows to the outer catch.
                            DB.ExecuteNonQuery(q,
                                DB.NewDBParameter("@PackageStepID", stepId));

                            // Rethrow exception. The rollback of the package insertion happens
                            // in the outer try-catch.
                            throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // Error while inserting the steps. Rollback package
                    const string s = "DELETE tsysPackages WHERE packageID = @packageID";
                    // Removes the package inserted above, then rethrows to the outermost catch.
                    DB.ExecuteNonQuery(s,
                        DB.NewDBParameter("@packageID", packageID));

                    // Rethrow exception
                    throw;
                }

                AuditLog.Log(1, "Package '" + packageName + "' imported (Packages).", User.Current());
                List<string[]> activeRows = returnMessage.AddedRows;

                addedRows = new[] { true.ToString(), "", HttpUtility.HtmlEncode(packageName), packageID.ToString(), "" };
                activeRows.Add(addedRows);
            }
            catch
            {
                // Every error, including the CustomException checks above, is replaced with this
                // one message, and nothing is written to the error log.
                returnMessage.Error = true;
                returnMessage.Emsg = "Could not process this file. The package might be invalid";
            }

            context.Response.Write(returnMessage.GetJson());
        }


        static void ExportPackage()
        {
            XElement package, packageName, packageDescription, shutdownOption, shutdownTime, maxDuration, rescan, steps, runmode, softwareVersion;
            XElement stepNode, stepNr, stepName, stepType, exitCode, passStepId, failStepId, path, parameters, msiParameters, msiName, msiVersion, command, editmode, conditions;
            XElement conditionNode, conditionType, specOne, specTwo, operatorNr, cValue;
            MemoryStream docOut;
            DataRow stepRow;
            // Writes the package, its steps ordered by StepNr and each step's conditions as an XML
            // download; the element names match what ImportPackage reads.
            HttpContext context = HttpContext.Current;
            XDocument Xml = new XDocument();

            int packageID = int.Parse(context.Request["PackageID"]);

            DataRow packageRow =
                   DB.ExecuteDataset("SELECT * FROM tsysPackages WHERE PackageID = @PackageID",
                    DB.NewDBParameter("@PackageID", packageID)).Rows[0];

            // The application's version text is written as SoftwareVersion; ImportPackage does not
            // read it back.
            var webVersion = context.Application["webversion"].ToString();

            // Create package-element
            package = new XElement("Package");

            // Create all config-elements for this specific package
            packageName = new XElement("Name");
            packageDescription = new XElement("Description");
            shutdownOption = new XElement("ShutdownOption");
            shutdownTime = new XElement("ShutdownTime");
            maxDuration = new XElement("MaxDuration");
            rescan = new XElement("Rescan");
            steps = new XElement("Steps");
            runmode = new XElement("RunMode");
            softwareVersion = new XElement("SoftwareVersion");

            // Fill package-elements
            packageName.Value = packageRow["PackageName"].ToString();
            package.Add(packageName);

            packageDescription.Value = packageRow["Description"].ToString();
            package.Add(packageDescription);

            shutdownOption.Value = packageRow["ShutdownOption"].ToString();
            package.Add(shutdownOption);

            shutdownTime.Value = packageRow["ShutdownTime"].ToString();
            package.Add(shutdownTime);

            // The TimeOut column is exported as MaxDuration, the element ImportPackage passes on
            // as the timeout.
            maxDuration.Value = packageRow["TimeOut"].ToString();
            package.Add(maxDuration);

            rescan.Value = packageRow["Rescan"].ToString();
            package.Add(rescan);

            runmode.Value = packageRow["RunMode"].ToString();
            package.Add(runmode);

            DataTable dataTable =
                DB.ExecuteDataset("SELECT * FROM tsysPackageSteps WHERE PackageID = @PackageID ORDER BY StepNr ASC",
                    DB.NewDBParameter("@PackageID", packageID));


            foreach (DataRow row in dataTable.Rows)
            {
                stepRow = row;
                stepNode = new XElement("Step");
                stepNr = new XElement("Nr");
                stepName = new XElement("Name");
                stepType = new XElement("Type");
                exitCode = new XElement("ReturnCodes");
                passStepId = new XElement("Success");
                failStepId = new XElement("Failure");
                path = new XElement("Path");
                parameters = new XElement("Parameters");
                msiParameters = new XElement("MSIParameters");
                msiName = new XElement("MSIName");
                msiVersion = new XElement("MSIVersion");
                command = new XElement("Command");
                editmode = new XElement("EditMode");
                conditions = new XElement("Conditions");

                // Create Step element for this step
                stepNr.Value = stepRow["StepNr"].ToString();
                stepNode.Add(stepNr);

                stepName.Value = stepRow["StepName"].ToString();
                stepNode.Add(stepName);

                stepType.Value = stepRow["StepType"].ToString();
                stepNode.Add(stepType);

                exitCode.Value = stepRow["Exitcodes"].ToString();
                stepNode.Add(exitCode);

                passStepId.Value = stepRow["OnSuccess"].ToString();
                stepNode.Add(passStepId);

                failStepId.Value = stepRow["OnFailure"].ToString();
                stepNode.Add(failStepId);

                path.Value = stepRow["Path"].ToString();
                stepNode.Add(path);

                parameters.Value = stepRow["Parameters"].ToString();
                stepNode.Add(parameters);

                msiParameters.Value = stepRow["MSIParameters"].ToString();
                stepNode.Add(msiParameters);

                msiName.Value = stepRow["MSIName"].ToString();
                stepNode.Add(msiName);

                msiVersion.Value = stepRow["MSIVersion"].ToString();
                stepNode.Add(msiVersion);

                command.Value = stepRow["Commandline"].ToString();
                stepNode.Add(command);

                editmode.Value = stepRow["EditMode"].ToString();
                stepNode.Add(editmode);

                DataTable dataTable2 =
                    DB.ExecuteDataset("SELECT * FROM tsysPackageStepConditions WHERE PackageStepID = @StepID",
                        DB.NewDBParameter("@StepID", stepRow["PackageStepID"]));

                // Add all the conditions of this step
                foreach (DataRow r in dataTable2.Rows)
                {
                    conditionNode = new XElement("Condition");
                    conditionType = new XElement("Type");
                    specOne = new XElement("SpecOne");
                    specTwo = new XElement("SpecTwo");
                    operatorNr = new XElement("Operator");
                    cValue = new XElement("Value");

                    conditionType.Value = r["ConditionTypeID"].ToString();
                    conditionNode.Add(conditionType);

                    specOne.Value = r["SpecificationOne"].ToString();
                    conditionNode.Add(specOne);

                    specTwo.Value = r["SpecificationTwo"].ToString();
                    conditionNode.Add(specTwo);

                    // ConditionNameID is written under Operator, and ImportPackage reads it back
                    // from the same element.
                    operatorNr.Value = r["ConditionNameID"].ToString();
                    conditionNode.Add(operatorNr);

                    cValue.Value = r["Value"].ToString();
                    conditionNode.Add(cValue);

                    conditions.Add(conditionNode);
                }
                stepNode.Add(conditions);
                steps.Add(stepNode);
            }

            package.Add(steps);

            // Create version element
            softwareVersion.Value = webVersion;
            package.Add(softwareVersion);

            // Add package to XML-file
            Xml.Add(package);

            // Send the XML file as a download
            HttpContext.Current.Response.ContentType = "application/XML";
            // The download file name is the package name plus ".xml".
            HttpContext.Current.Response.AppendHeader("Content-Disposition",
                "attachment; filename=\"" + packageRow["PackageName"] + ".xml\"");

            // The document is saved to a memory stream first and then copied to the response
            // output.
            using (docOut = new MemoryStream())
            {
                Xml.Save(docOut);
                docOut.WriteTo(context.Response.OutputStream);
            }
        }

        private static void LoadPackages(ref DataTable packages)
        {
            // Loads every package sorted by name, keyed by PackageID for lookups.
            packages = DB.ExecuteDataset("SELECT * FROM tsysPackages ORDER BY PackageName");
            DataColumn[] columnKey = new DataColumn[1];
            columnKey[0] = packages.Columns["PackageID"];
            packages.PrimaryKey = columnKey;

        }

        private static void LoadPackage(ref DataRow package)
        {
            // Errors while loading, including no matching row, are swallowed and leave package
            // unchanged; the id is parsed before the try, so bad id text still throws.
            HttpContext context = HttpContext.Current;
            var packageID = int.Parse(context.Request["id"]);
            try
            {
                DataTable g =
                    DB.ExecuteDataset("SELECT * FROM tsysPackages WHERE PackageID = @p1",
                                   DB.NewDBParameter("@p1", packageID));

                package = g.Rows[0];
            }
            catch (Exception)
            {

            }
        }

        static int MaxStepNr(int packageID)
        {
            // Returns the number of steps in the package, which AddStep treats as the highest
            // StepNr.
            DataTable stepNr =
                DB.ExecuteDataset("SELECT COUNT(*) FROM tsysPackageSteps WHERE PackageID = @p",
                DB.NewDBParameter("@p", packageID));

            return int.Parse(stepNr.Rows[0][0].ToString());
        }

        static Boolean IsShutdownPackage()
        {

            // Writes True to the response when the package's ShutdownOption is nonzero, otherwise
            // False, and returns the same value.
            HttpContext context = HttpContext.Current;

            var shutdown = false;

            // database request: packageID -> shutdownpackage?
            int shutdownOption =
                int.Parse(
                    DB.ExecuteScalar("SELECT ShutdownOption FROM tsysPackages WHERE packageID = @ID",
                    DB.NewDBParameter("@ID", context.Request["packageID"])).ToString());

            // file uses shutdownoption?
            if (shutdownOption != 0)
            {
                // Set shutdown
                shutdown = true;
            }

            context.Response.Write(shutdown);

            // RETURN STATEMENT 
            return shutdown;
        }

        static int GetPackageRunMode()
        {
            // Writes the package's RunMode number to the response and returns it.
            HttpContext context = HttpContext.Current;
            var packageid = int.Parse(context.Request["PackageID"]);

            int packagerunmode =
                int.Parse(
                    DB.ExecuteScalar("SELECT TOP 1 RunMode FROM tsysPackages WHERE PackageID = @PackageID",
                    DB.NewDBParameter("@PackageID", packageid)).ToString());

            // RETURN STATEMENT 
            context.Response.Write(packagerunmode);
            return packagerunmode;
        }

        static void LoadStepConditions(ref DataTable stepConditions)
        {
            // The LEFT JOIN keeps conditions whose ConditionNameID is NULL, while the inner join
            // on condition types drops any condition whose type is missing. The primary key allows
            // lookup by ConditionID.
            HttpContext context = HttpContext.Current;
            var stepId = int.Parse(context.Request["stepId"]);

            stepConditions =
                DB.ExecuteDataset(@"SELECT c.ConditionID, c.PackageStepID, c.ConditionTypeID, ct.TypeName AS ConditionType, c.SpecificationOne, c.SpecificationTwo, c.ConditionNameID, c.Value, cn.ConditionName 
                                            FROM tsysPackageStepConditions c
                                            LEFT JOIN tsysPackageStepConditionNames cn ON c.ConditionNameID = cn.ConditionNameID
                                            JOIN tsysPackageStepConditionTypes ct ON c.ConditionTypeID = ct.ConditionTypeID
                                            WHERE PackageStepID=@PackageStepID",
                                  DB.NewDBParameter("@PackageStepID", stepId));

            DataColumn[] columnKey = new DataColumn[1];
            columnKey[0] = stepConditions.Columns["ConditionID"];
            stepConditions.PrimaryKey = columnKey;
        }

        static void LoadConditionTypes(ref DataTable conditionTypes)
        {
            // Loads every condition type row; LoadConditionNames uses it.
            conditionTypes = DB.ExecuteDataset("SELECT * FROM tsysPackageStepConditionTypes");
        }

        /// <summary>
        /// For every condition an extra list is needed which contains the symbols for that condition
        /// This method Loads all possibilities for every condition
        /// </summary>
        /// <param name="conditionNames"></param>
        /// <param name="conditionTypes"></param>
        static void LoadConditionNames(ref Dictionary<int, DataTable> conditionNames, DataTable conditionTypes)
        {
            // Runs one query per condition type and stores the result under its ConditionTypeID; a
            // repeated type id would make Dictionary.Add throw.
            conditionNames = new Dictionary<int, DataTable>();

            foreach (DataRow condition in conditionTypes.Rows)
            {
                var qGet =
                    @"SELECT * FROM tsysPackageStepConditionNames c 
                                           JOIN tsysPackageStepConditionLinks l ON c.ConditionNameID = l.ConditionNameID
                                           WHERE l.ConditionTypeID = @id";
                DataTable dataTable =
                    DB.ExecuteDataset(qGet,
                                      DB.NewDBParameter("@id", condition["ConditionTypeID"]));

                conditionNames.Add(int.Parse(condition["ConditionTypeID"].ToString()), dataTable);
            }
        }

        #region Data manipulation
        private static int AddStepCondition(Int32 packageStepID, DeploymentConditionType conditionType, string specOne,
                                    string specTwo, string value, Int32 conditionNameID)
        {
            // Inserts one condition and returns its new ConditionID; a name id of 0 is stored as
            // NULL, and a Registry "(default)" second specification as NULL.
            int returnValue;

            DB.ExecuteInsert(@"INSERT INTO tsysPackageStepConditions(PackageStepID, ConditionTypeID, ConditionNameID, SpecificationOne, SpecificationTwo, Value) 
                               VALUES( @PackageStepID, @ConditionTypeID, @ConditionNameID, @SpecificationOne, @SpecificationTwo, @Value)", out returnValue
                             , DB.NewDBParameter("@ConditionTypeID", conditionType)
                             , DB.NewDBParameter("@ConditionNameID", conditionNameID == 0 ? DBNull.Value : (object)conditionNameID)
                             , DB.NewDBParameter("@SpecificationOne", specOne)
                             , DB.NewDBParameter("@SpecificationTwo", !(conditionType == DeploymentConditionType.Registry &&
                                                                        specTwo.ToLowerInvariant() == "(default)")
                                                                          ? (object)specTwo
                                                                          : DBNull.Value)
                             , DB.NewDBParameter("@Value", value)
                             , DB.NewDBParameter("@PackageStepID", packageStepID)
                );

            return returnValue;
        }
        #endregion




        #endregion

        #region change runmode from default runmode to a packages runmode


        private static void ChangeRunMode()
        {
            // Sets DeploymentRunMode on every tsysConfig row, since the update has no WHERE, tells
            // UpdateController, and logs old and new labels.
            HttpContext context = HttpContext.Current;

            var value = Int32.Parse(context.Request["runMode"]);

            var oldValue = (int)DB.ExecuteScalar("Select TOP 1 DeploymentRunMode from tsysConfig");

            DB.ExecuteNonQuery(
                "UPDATE tsysConfig SET DeploymentRunMode = @RunMode",
                DB.NewDBParameter("@RunMode", value)
                );

            UpdateController.Update(UpdateItem.TsysConfig);

            string value1 = "";
            // Labels for the audit entry: -1, 1, 2 and 3 have texts, any other number an empty
            // label.
            switch (value)
            {
                case -1:
                    value1 = "Select On Deployment";
                    break;
                case 1:
                    value1 = "System Account";
                    break;
                case 2:
                    value1 = "Scanning Credentials";
                    break;
                case 3:
                    value1 = "Currently Logged On";
                    break;
            }

            string oldValue1 = "";
            switch (oldValue)
            {
                case -1:
                    oldValue1 = "Select On Deployment";
                    break;
                case 1:
                    oldValue1 = "System Account";
                    break;
                case 2:
                    oldValue1 = "Scanning Credentials";
                    break;
                case 3:
                    oldValue1 = "Currently Logged On";
                    break;
            }

            AuditLog.Log(1, "Default run mode altered (Deployment).",
                            oldValue1, value1, User.Current());
        }

        /// <summary>
        /// Check if sharename field is filled in
        /// </summary>
        /// <returns>
        /// TRUE, when everthing is filled in
        /// FALSE, when something not filled in
        /// </returns>
        public static bool IsShareFilledIn()
        {
            // Reads the first tsysConfig row; Rows[0] throws if the table is empty.
            var correct = true;

            // If share exists
            var configs = DB.ExecuteDataset("SELECT DefaultPackageShare, DefaultShareUsername, DefaultSharePassword FROM tsysConfig");
            DataRow drConfig = configs.Rows[0];

            // A NULL column gives an empty string through ToString and counts as not filled in.
            var configShareName = drConfig["DefaultPackageShare"].ToString();
            var configUsername = drConfig["DefaultShareUsername"].ToString();
            var configPassword = drConfig["DefaultSharePassword"].ToString();

            if (String.IsNullOrEmpty(configShareName) || String.IsNullOrEmpty(configUsername) ||
                String.IsNullOrEmpty(configPassword))
            {
                // Something is not filled in. Deployment can not run
                correct = false;
            }

            return correct;
        }

        #endregion

        private static String SelectOsName(DataRow i)
        {
            // Casts OSName straight to String, so a DBNull value throws InvalidCastException.
            return (String)i["OSName"];
        }

        private static String SelectStepOsName(DataRow i)
        {
            // Same projection as SelectOsName, used for the edit-step form.
            return (String)i["OSName"];
        }
    }
}
