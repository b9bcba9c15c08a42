/*
 * Serves a dialog page for deployment package steps, their conditions and their exit codes, with
 * the request's action value choosing the work. Page_Load sets the dialog title, opens one
 * database connection and runs every handler whose action matches, so several can run in one
 * request: loaders first, then writers. Loaders fill page fields such as steps, ConditionTypes,
 * ConditionNames, StepConditions, StepExitcodes and CurrentStep. Writers change rows, then queue a
 * JavaScript call that runs on page load and either refreshes or closes the parent dialog or shows
 * an error. Exit codes are stored as Conditions rows with ConditionTypeID 4.
 */
using GsfControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class Deployment_DeploymentActions : GsfPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GsfDefaultMaster currentMaster = (GsfDefaultMaster)Master;
        Db db = db = new Db(currentMaster.LangID);

        // The title is set before the action check, so a request without an action still gets the
        // edit-step heading before the response is cut off.
        dialogTitle();

        if (Request["action"] == null)
        {
            // Response.End stops the page, so nothing below runs when the action is missing and
            // the reply holds only the noAction text.
            Response.Clear();
            Response.Write(GetResource("noAction"));
            Response.End();
        }

        try
        {
            db.OpenConnection();
            AddJSFile("DeploymentActions.js");
            AddCSSFile("DeploymentActions.aspx.css");

            // The add dialogs for conditions and exit codes skip the condition type lists. Every
            // other action loads them, including delete and set actions that only write.
            if (Request["action"] != "addCondition" && Request["action"] != "addExitcodes")
                FillConditionTypes(db);

            // These are separate ifs rather than else-ifs. For example, editStep loads the current
            // step, the step list and the conditions, in that order, and editCondition loads the
            // conditions and the typeless names before AddEditCondition writes.
            if (Request["action"] == "editStep")
                GetCurrentStepData(db);
            if (Request["action"] == "addStep" || Request["action"] == "editStep")
                GetSteps(db);
            if (Request["action"] == "editStep")
                GetConditions(db);
            if (Request["action"] == "deleteCondition")
                DeleteCondition(db);
            if (Request["action"] == "editCondition" || Request["action"] == "addCondition")
            {
                GetConditions(db);
                GetConditionNames(db);
            }
            if (Request["action"] == "editExitcodes")
                GetCurrentConditionData(db);
            if (Request["action"] == "setFailure" || Request["action"] == "setSuccess")
                SetFailureSuccess(db);
            if (Request["action"] == "addStepComment" || Request["action"] == "editStepComment")
                AddEditStepComment(db);
            if (Request["action"] == "addCondition" || Request["action"] == "editCondition")
                AddEditCondition(db);
            if (Request["action"] == "addExitcodes" || Request["action"] == "editExitcodes")
                AddEditExitcodes(db);
        }
        catch (Exception ex)
        {
            // The message and stack trace go through EncJsStr, so quotes in them cannot end the
            // JavaScript string literal passed to showMessage.
            JSCall(JSEvent.onLoad, "showMessage('" + GetResource("mGeneralServerError") + EncJsStr(ex.Message + ex.StackTrace) + "', 'Error');");
        }
        finally
        {
            // Runs on success and on error, so the connection opened above is closed whichever
            // handler threw.
            db.CloseConnection();
        }
    }

    /// <summary>
    /// Lists the steps of one package under one deployment root, with the stepId value used as the
    /// root id. PackageStepID breaks ties when two steps share a StepNr.
    /// </summary>
    void GetSteps(Db db)
    {
        // The ids are cast to varchar so the caller receives them as text rather than as numbers.
        string query = "SELECT cast(PackageStepID as varchar)PackageStepID, StepNr, StepName from PackageSteps where DeploymentrootID = @ID " +
                       " and PackageID = @pID order by StepNr, PackageStepID";
        DbCommand command = new DbCommand(query, db);
        command.AddParameterWithValue("ID", Request["stepId"]);
        command.AddParameterWithValue("pID", Request["packageID"]);
        steps = db.GetData(command);
    }

    /// <summary>
    /// Loads every condition type, then the condition names for types 1, 2 and 3. Each name list
    /// also holds the names with no type, which the OR IS NULL clause adds. Slot 0 of
    /// ConditionNames is left for GetConditionNames.
    /// </summary>
    void FillConditionTypes(Db db)
    {
        string query = "SELECT ConditionType, ConditionTypeID, TypeName from ConditionTypes";
        ConditionTypes = db.GetData(query);

        query =
            "SELECT ConditionNameID, ConditionName, Type from ConditionNames WHERE ConditionTypeID = @ID " +
            "OR ConditionTypeID IS NULL";
        DbCommand command = new DbCommand(query, db);

        // The same command object runs three times, with a new ID value added before each run.
        command.AddParameterWithValue("ID", "1");
        ConditionNames[1] = db.GetData(command);

        command.AddParameterWithValue("ID", "2");
        ConditionNames[2] = db.GetData(command);

        command.AddParameterWithValue("ID", "3");
        ConditionNames[3] = db.GetData(command);
    }

    /// <summary>
    /// Fills StepConditions with every condition of the step, joined to its type and name in
    /// ConditionID order. It also fills StepExitcodes with the newest exit code row, the type-4 row
    /// with the highest ConditionID. The stepID key reads the same value as stepId elsewhere,
    /// because request collections ignore key case.
    /// </summary>
    void GetConditions(Db db)
    {
        string query = "SELECT ConditionTypes.ConditionType, ConditionTypes.TypeName, Conditions.ConditionTypeID," +
                       " cast(Conditions.ConditionID as varchar)ConditionID, Conditions.SpecificationOne, " +
                       "Conditions.SpecificationTwo, Conditions.value, ConditionNames.ConditionName, Conditions.ConditionNameID, " +
                       "ConditionNames.ConditionNameID FROM Conditions INNER JOIN ConditionTypes ON Conditions.ConditionTypeID =" +
                       " ConditionTypes.ConditionTypeID INNER JOIN ConditionNames ON Conditions.ConditionNameID = " +
                       "ConditionNames.ConditionNameID WHERE Conditions.PackageStepID = @PackageStepID  ORDER BY Conditions.ConditionID";
        DbCommand command = new DbCommand(query, db);
        command.AddParameterWithValue("PackageStepID", Request["stepID"]);
        StepConditions = db.GetData(command);

        // TOP 1 with a descending order keeps only the latest exit code row when a step has
        // several.
        query = "SELECT TOP 1 cast(ConditionID as varchar)ConditionID, ConditionNameID, Value FROM Conditions WHERE ConditionTypeID = 4 and PackageStepID = @PackageStepID ORDER BY ConditionID Desc";
        command = new DbCommand(query, db);
        command.AddParameterWithValue("PackageStepID", Request["stepID"]);
        StepExitcodes = db.GetData(command);
    }

    /// <summary>
    /// Stores in slot 0 of ConditionNames the names that belong to no condition type.
    /// </summary>
    void GetConditionNames(Db db)
    {
        string query =
            "SELECT ConditionTypeID, ConditionNameID, ConditionName from ConditionNames WHERE ConditionTypeID is null";
        ConditionNames[0] = db.GetData(query);
    }

    /// <summary>
    /// The inner join to MSIs means a step with no matching MSIID returns no row. Indexing row 0
    /// then throws, and Page_Load's catch reports the error.
    /// </summary>
    void GetCurrentStepData(Db db)
    {
        string query = "SELECT cast(ps.PackageStepID as varchar)PackageStepID, ps.StepName, ps.Commandline, ps.Parameters, ps.Path, ps.Exitcodes, ps.OnSuccess, ps.OnFailure, ps.StepType " +
                       ", ms.MSIVersion, ms.MSIName, ps.MSIParameters FROM PackageSteps ps Join MSIs ms on ms.MSIID = ps.MSIID WHERE PackageStepID = @ID";
        var cmd = new DbCommand(query, db);
        cmd.AddParameterWithValue("ID", Request["stepId"]);
        CurrentStep = db.GetData(cmd).Rows[0];
    }

    /// <summary>
    /// Reuses the CurrentStep field for a condition row, keeping only its Value and
    /// SpecificationOne, so the exit code editor reads the same field as the step editor.
    /// </summary>
    void GetCurrentConditionData(Db db)
    {
        string query = "SELECT Value, SpecificationOne FROM Conditions WHERE ConditionID = @ID";
        var cmd = new DbCommand(query, db);
        cmd.AddParameterWithValue("ID", Request["id"]);
        CurrentStep = db.GetData(cmd).Rows[0];
    }

    /// <summary>
    /// Writes the comment box text into a deploymentRoots column named by the stepName value. On
    /// success it hands any reordered steps and the step id to the parent's closeSelectBox.
    /// </summary>
    void AddEditStepComment(Db db)
    {
        string reorderedSteps = "";
        // reorderedSteps stays empty unless reorder() is true, so the parent then receives an
        // empty string.
        if (reorder())
        {
            Int64 tempr;
            reorderDataRows(out reorderedSteps, out tempr);
        }
        
        // The column name cannot be a parameter, so it is wrapped in brackets with every ]
        // doubled, the T-SQL escape for a delimited identifier. A missing stepName gives an empty
        // name.
        string query = "UPDATE deploymentRoots SET [" + (Request["stepName"] ?? "").Replace("]", "]]") + "] = @comment " +
                            "WHERE deploymentRootID = @ID";

        var cmd = new DbCommand(query, db);
        cmd.AddParameterWithValue("comment", Request["commentBox"]);
        cmd.AddParameterWithValue("ID", Request["stepId"]);

        int affected = cmd.ExecuteNonQuery();
        // One affected row means the root id matched. Zero rows shows the not-found message.
        if (affected == 1)
        {
            JSCall(JSEvent.onLoad, "parent.closeSelectBox('Deployment', '" + reorderedSteps + "', '" + EncJsStr(Request["stepId"] ?? "") + "');");
        }
        else
        {
            JSCall(JSEvent.onLoad, "showMessage('Deployment Step wasn\\'t found in the database', 'Error');");
        }
    }

    /// <summary>
    /// Picks the heading by action. Every action not named here falls to the step heading, which
    /// itself tells addStep apart from all other actions.
    /// </summary>
    void dialogTitle()
    {
        if (Request["action"] == "addExitcodes" || Request["action"] == "editExitcodes")
        {
            dialogTitleExitcodes();
        } else if (Request["action"] == "addCondition")
        {
            dialogTitleAddCondition();
        } else if (Request["action"] == "editCondition")
        {
            dialogTitleEditCondition();
        } else
        {
            dialogTitleEditStep();
        }
    }
    /// <summary>
    /// Deletes by the id value and queues no script afterwards, unlike the other writers.
    /// </summary>
    void DeleteCondition(Db db)
    {
        string query = "DELETE FROM Conditions WHERE ConditionID = @id";
        DbCommand command = new DbCommand(query, db);
        command.AddParameterWithValue("id", Request["id"]);
        command.ExecuteNonQuery();
    }

    void dialogTitleExitcodes()
    {
        Page.Title = GetResource("pExitcodeTitle");
        Literal lit = new Literal();
        lit.Text += "<h2 class=\"iconExit\">" + GetResource("hExitcodeTitle") + "</h2>";
        PlaceHolderTop.Controls.Add(lit);
    }

    /// <summary>
    /// Chooses the add or the edit title from the action, so a call with any action other than
    /// addCondition shows the edit condition title.
    /// </summary>
    void dialogTitleAddCondition()
    {
        if (Request["action"] == "addCondition")
        {
            Page.Title = GetResource("pAddConditionTitle");
            Literal lit = new Literal();
            lit.Text += "<h2 class=\"iconCondition\">" + GetResource("hAddConditionTitle") + "</h2>";
            PlaceHolderTop.Controls.Add(lit);
        }
        else
        {
            Page.Title = GetResource("pEditConditionTitle");
            Literal lit = new Literal();
            lit.Text += "<h2 class=\"iconCondition\">" + GetResource("hEditConditionTitle") + "</h2>";
            PlaceHolderTop.Controls.Add(lit);
        }
    }

    void dialogTitleEditCondition()
    {
        Page.Title = GetResource("pEditConditionTitle");
        Literal lit = new Literal();
        lit.Text += "<h2 class=\"iconCondition\">" + GetResource("hEditConditionTitle") + "</h2>";
        PlaceHolderTop.Controls.Add(lit);
    }

    void dialogTitleEditStep()
    {
        if (Request["action"] == "addStep")
        {
            Page.Title = GetResource("pAddStepTitle");
            Literal lit = new Literal();
            lit.Text += "<h2 class=\"iconCondition\">" + GetResource("hAddStepTitle") + "</h2>";
            PlaceHolderTop.Controls.Add(lit);
        }
        else
        {
            Page.Title = GetResource("pEditStepTitle");
            Literal lit = new Literal();
            lit.Text += "<h2 class=\"iconCondition\">" + GetResource("hEditStepTitle") + "</h2>";
            PlaceHolderTop.Controls.Add(lit);
        }
    }

    /// <summary>
    /// Adds or updates one Conditions row from the form values. Condition type 4 uses SQL text that
    /// leaves out SpecificationTwo. The add path needs stepId, while the edit path needs id.
    /// </summary>
    void AddEditCondition(Db db)
    {
        string query;
        DbCommand command;
        string clearedQuery;
        bool isNullOrWhiteSpace;

        if (Request["action"] == "addCondition")
        {

            query =
                "INSERT INTO Conditions ([ConditionTypeID], [SpecificationOne], [SpecificationTwo], [ConditionNameID], [Value], [PackageStepID]) " +
                "VALUES (@condition, @specification1, @specification2, @conditionName, @value, @stepID)";

            // For type 4 the column list has no SpecificationTwo, so that column is left at its
            // default.
            if (Request["condition"] == "4")
            {
                query =
                    "INSERT INTO Conditions ([ConditionTypeID], [SpecificationOne], [ConditionNameID], [Value], [PackageStepID]) " +
                    "VALUES (@condition, @specification1, @conditionName, @value, @stepID)";
            }

            command = new DbCommand(query, db);
            command.AddParameterWithValue("condition", Request["condition"]);
            command.AddParameterWithValue("specification1", Request["specificationOne"]);
            clearedQuery = query.Replace("@specification2", "");
            isNullOrWhiteSpace = String.IsNullOrWhiteSpace(Request["specificationTwo"]);
            if (!isNullOrWhiteSpace)
            {
                command.AddParameterWithValue("specification2", Request["specificationTwo"]);
                query = clearedQuery;
            }
            command.AddParameterWithValue("conditionName", Request["conditionName"]);
            command.AddParameterWithValue("value", Request["value"]);
            command.AddParameterWithValue("stepID", Request["stepId"]);

            // Exactly one inserted row triggers a forced refresh of the parent's Deployment select
            // box. Any other count shows an error.
            if (command.ExecuteNonQuery() == 1)
                JSCall(JSEvent.onLoad, "parent.dataSelectBox.submitForm('Deployment', 'forceRefresh', '');");
            else
                JSCall(JSEvent.onLoad, "showMessage('Couldn\\'t add condition to the database', 'Error');");
        } else
        {

            query =
                "UPDATE Conditions SET ConditionTypeID=@condition, SpecificationOne =@specification1, SpecificationTwo = @specification2, " +
                "ConditionNameID = @conditionName, Value = @value WHERE ConditionID=@id";

            // As with the insert, a type-4 update does not touch SpecificationTwo, so its stored
            // value is kept.
            if (Request["condition"] == "4")
            {
                 query =
                     "UPDATE Conditions SET ConditionTypeID=@condition, SpecificationOne =@specification1, ConditionNameID = @conditionName" +
                     ", Value = @value WHERE ConditionID=@id";
            }

            command = new DbCommand(query, db);
            command.AddParameterWithValue("condition", Request["condition"]);
            command.AddParameterWithValue("specification1", Request["specificationOne"]);
            clearedQuery = query.Replace("@specification2", "");
            isNullOrWhiteSpace = String.IsNullOrWhiteSpace(Request["specificationTwo"]);
            if (!isNullOrWhiteSpace)
            {
                command.AddParameterWithValue("specification2", Request["specificationTwo"]);
                query = clearedQuery;
            }
            command.AddParameterWithValue("conditionName", Request["conditionName"]);
            command.AddParameterWithValue("value", Request["value"]);
            command.AddParameterWithValue("id", Request["id"]);

            // One updated row means the id matched. Zero rows shows the not-found message.
            if (command.ExecuteNonQuery() == 1)
                JSCall(JSEvent.onLoad, "parent.dataSelectBox.submitForm('Deployment', 'forceRefresh', '');");
            else
                JSCall(JSEvent.onLoad, "showMessage('ERROR: condition was\\'nt found in the database', 'Error');");
        }


    }

    /// <summary>
    /// Sets OnFailure or OnSuccess of a step to the param value. The action picks between two fixed
    /// column names, so no request text enters the SQL.
    /// </summary>
    void SetFailureSuccess(Db db)
    {
        var query = "UPDATE PackageSteps SET ";

        if (Request["action"] == "setFailure")
            query += "OnFailure = @param";
        else
            query += "OnSuccess = @param";

        query += " WHERE PackageStepID = @stepID";

        var cmd = new DbCommand(query, db);
        cmd.AddParameterWithValue("stepID", Request["stepId"]);
        cmd.AddParameterWithValue("param", Request["param"]);
        cmd.ExecuteNonQuery();
        // Runs whether or not a row was updated: it sends the opener to the step's exit codes and
        // closes this window.
        JSCall(JSEvent.onLoad, "caller.goToStepExitcodes('" + EncJsStr(Request["stepId"] ?? "") + "'); window.close();");
    }

    /// <summary>
    /// Stores exit codes as a Conditions row with type 4 and a fixed ConditionNameID of 11. Adding
    /// needs stepId, while editing changes only Value on the row named by id.
    /// </summary>
    void AddEditExitcodes(Db db)
    {
        var query = "";
        if (Request["action"] == "addExitcodes")
        {
            query = "INSERT INTO Conditions (ConditionTypeID, Value, ConditionNameID,  PackageStepID) VALUES (4, @codes, 11, @stepID)";
            DbCommand cmd = new DbCommand(query, db);
            cmd.AddParameterWithValue("stepID", Request["stepId"]);
            cmd.AddParameterWithValue("codes", Request["exitcodes"]);

            if (cmd.ExecuteNonQuery() == 1)
                JSCall(JSEvent.onLoad, "parent.dataSelectBox.submitForm('Deployment', 'forceRefresh', '');");
            else
                JSCall(JSEvent.onLoad, "showMessage('Couldn\\'t add exitcodes to the database', 'Error');");
        }
        else
        {
            query = "UPDATE Conditions SET Value = @codes WHERE ConditionID = @ID";
            DbCommand cmd = new DbCommand(query, db);
            cmd.AddParameterWithValue("ID", Request["id"]);
            cmd.AddParameterWithValue("codes", Request["exitcodes"]);
            int rowsAffected = cmd.ExecuteNonQuery();

            // Any positive count counts as success here, while the other writers require exactly
            // one row.
            if (rowsAffected > 0)
            {
                JSCall(JSEvent.onLoad, "parent.dataSelectBox.submitForm('Deployment', 'forceRefresh', '');");
            }
            else
            {
                JSCall(JSEvent.onLoad, "showMessage('An unknown error occurred while editing exitcodes', 'Error');");
            }
        }
    }
}
