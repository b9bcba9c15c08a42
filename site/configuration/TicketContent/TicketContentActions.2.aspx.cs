/*
 * Handles posted configuration forms for ticket types: states, priorities, custom fields and their
 * placement, ticket type settings, and ticket templates. Page_Init runs the inherited handleForms,
 * and Page_PreRender then selects one handler by formName. Each handler reads its values from the
 * request, parses ids with int.Parse (which throws on missing or non-numeric input), escapes some
 * strings with MySqlClient.EscapeValue, and hands the result to a static controller. Handlers keep
 * no state between requests.
 */
using System;
using System.Collections.Generic;
using System.Web;
using GARTATRO;
using GARTATRO.Extensions;
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.Enums;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using GARTATRO.Models.TicketTemplates;


public partial class configuration_TicketContent_TicketContentActions : common
{
    /// <summary>
    /// handleForms comes from the common base class and runs at Init, well before the PreRender
    /// dispatch below.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        handleForms();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }


    /// <summary>
    /// The dispatch runs in PreRender, after Init and Load. A form name that matches no case falls
    /// through with no action because the switch has no default.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        switch (formName)
        {
            case "frmAddDefaultTypeState":
                AddDefaultTypeState();
                break;
            case "frmConfigPopup2": // Add custom ticket type state
                AddTicketTypeState();
                break;
            case "frmConfigPopup3": // Add custom ticket type priority
                AddTicketTypePriority();
                break;
            case "frmCustomField": // Add custom field
                AddCustomField();
                break;
            case "frmFieldPlacement": // Change custom field placement
                ChangeCustomFieldPlacement();
                break;
            case "frmDeleteFieldPlacement": // Delete custom field placement
                DeleteFieldPlacement();
                break;
            case "frmAddCustomFieldToTicketType": // Add custom fields to ticket type
                AddCustomFieldToTicketType();
                break;
            case "frmChangeType": // Change ticket type
                ChangeTypes();
                break;
            case "frmChangeTypeApprove": // Change ticket type approvers
                ChangeTypeApproves();
                break;
            case "frmDeleteState": // Delete state
                deleteState();
                break;
            case "frmDeletePriority": // Delete priority
                deletePriority();
                break;
            case "frmChangeListOrder": // Change State/Priority order
                ChangeListOrder();
                break;
            case "frmChangeColor":
                ChangeColor();
                break;
            case "frmRemoveField":
                RemoveField();
                break;
            case "frmOrderFields":
                OrderFields();
                break;
            case "frmDeleteField":
                DeleteField();
                break;
            case "frmImportTemplate": // Import custom ticket template.
                ImportTicketTemplate();
                break;
            case "frmConfigPopupuplicateTemplate": // Duplcate custom ticket template.
                DuplicateTicketTemplate();
                break;
            case "frmShowTicketTemplateContent":
                break;
            case "frmDeleteTemplete": // Delete custom ticket template.
                DeleteTicketTemplate();
                break;
            case "frmExportTemplate":
              
                break;
            case "frmChangeTemplateOrder": // Change template order
                ChangeTemplateOrder();
                break;      
            case "frmChangeTemplateTextName": // Change text name of the template
                ChangeTemplateTextName();
                break;           
        }
    }

    /// <summary>
    /// Request[...] searches the query string, form, cookies and server variables, so these values
    /// may arrive by GET or POST. The success message is added only if the controller call returns
    /// without throwing.
    /// </summary>
    private void ChangeTemplateTextName() 
    {
        string typeId = Request["typeId"];
        string textName = Request["textName"];
        TicketTemplatesController.SetTemplateTextName(textName, typeId);

        infoBar.AddSuccess("Template name changed successfully");
    }

    /// <summary>
    /// Only the exact lowercase value "state" updates a state. Any other type value updates a
    /// priority with the same id and color.
    /// </summary>
    private void ChangeColor()
    {
        string color = MySqlClient.EscapeValue(Request.Form["colorSelect"]);
        // Throws if id is absent or not an integer, before any update is attempted.
        int id = int.Parse(Request.Form["id"]);
        string type = Request.Form["type"];
        if (type.Equals("state"))
        {
            TicketController.UpdateTicketState(id, color, "");
        }
        else
        {
            TicketController.UpdateTicketPriority(id, color, "");
        }
    }

    /// <summary>
    /// Both ids must parse as integers. The type string is passed on unchecked and unescaped.
    /// </summary>
    private void ChangeListOrder()
    {
        int id1 = int.Parse(Request.Form["listid1"]);
        int id2 = int.Parse(Request.Form["listid2"]);
        string type = Request.Form["type"];


        TicketController.changeTicketListOrder(id1, id2, type);
    }

    /// <summary>
    /// Parse failures of typeid and missing text fields throw outside the try block, so only
    /// controller errors reach the catch below.
    /// </summary>
    private void AddTicketTypeState() // Also used for editing state.
    {
        string stateName = MySqlClient.EscapeValue(Request.Form["statename"].ToString());
        string color = MySqlClient.EscapeValue(Request.Form["color"].ToString());
        string description = MySqlClient.EscapeValue(Request.Form["description"].ToString());
        int trackAsWork = 0;
        // A checkbox is posted only when it is ticked, so the field's presence alone sets
        // trackAsWork to 1, whatever its value.
        if (Request.Form["trackaswork"] != null)
        {
            trackAsWork = 1;
        }
        // typeid is required even when editing, although only the add branch uses it.
        int typeId = int.Parse(Request.Form["typeid"]);
        int stateId;
        // A parsable stateid selects editing. For example, stateid "12" updates state 12, while an
        // empty or absent stateid adds a new state under typeId. trackAsWork is applied only when
        // adding.
        bool result = int.TryParse(Request.Form["stateid"], out stateId); // Do not need to escapestring, int parse for safety

        try
        {
            if (result)
            {
                TicketController.UpdateTicketState(stateId, color, stateName, description);
            }
            else
            {
                TicketController.AddTicketTypeState(stateName, color, typeId, trackAsWork, description);
            }
        }
        catch (Exception ex)
        {
            // The exception message is written into the response body rather than redirecting.
            Response.Write("Something went wrong when adding a new state.<br />" + ex.Message);
        }
    }

    /// <summary>
    /// Same add-or-edit choice as AddTicketTypeState, keyed on priorityid. New priorities always
    /// get 0 as the description argument.
    /// </summary>
    private void AddTicketTypePriority()
    {
        string priority = MySqlClient.EscapeValue(Request.Form["priority"].ToString());
        string color = MySqlClient.EscapeValue(Request.Form["color"].ToString());
        int typeId = int.Parse(Request.Form["typeid"]);
        int stateId;
        int description = 0;
        bool result = int.TryParse(Request.Form["priorityid"], out stateId); // Do not need to escapestring, int parse for safety
        
        try
        {
            if (result)
            {
                TicketController.UpdateTicketPriority(stateId, color, priority);
            }
            else
            {
                TicketController.AddTicketTypePriority(priority, color, typeId, description);
            }
        }
        catch (Exception ex)
        {
            // redirect to info page
            Response.Redirect("/d7eb5094ab56a78e0d344e49a1b05b5c/info.aspx?message=" + StringHelper.URLEncode(ex.Message));
        }
    }

    /// <summary>
    /// The posted id fills the first argument of UpdateTicketState, the slot that holds a state id
    /// in the other calls, with null in the name slot and two descriptions.
    /// </summary>
    protected void AddDefaultTypeState()
    {
        int typeid = int.Parse(Request.Form["id"]);
        string color = MySqlClient.EscapeValue(Request.Form["color"]);
        string description1 = MySqlClient.EscapeValue(Request.Form["description1"]);
        string description2 = MySqlClient.EscapeValue(Request.Form["description2"]);

        try
        {
            TicketController.UpdateTicketState(typeid, color, null, description1, description2);
        }
        catch (Exception ex)
        {
            // redirect to info page
            Response.Redirect("/d7eb5094ab56a78e0d344e49a1b05b5c/info.aspx?message=" + StringHelper.URLEncode(ex.Message));
        }
    }

    /// <summary>
    /// stateid must be an integer, or int.Parse throws before the delete runs.
    /// </summary>
    private void deleteState()
    {
        int stateId = int.Parse(Request.Form["stateid"]);
        TicketController.deleteTicketState(stateId);
    }

    private void deletePriority()
    {
        int stateId = int.Parse(Request.Form["priorityid"]);
        TicketController.deleteTicketPriority(stateId);
    }


    /// <summary>
    /// The whole form collection goes to the controller along with the escaped name.
    /// </summary>
    private void AddCustomField()
    {
        string fieldName = MySqlClient.EscapeValue(Request.Form["name"]);

        int fieldID = HDCustomFieldController.AddCustomField(fieldName, Request.Form);
        // Replies with a small JSON object such as { "id": 42} when the controller returns 42.
        HttpContext.Current.Response.Write("{ \"id\": " + fieldID + "}");
        // Response.End stops the request here, so the page does not render and the client receives
        // only the JSON.
        HttpContext.Current.Response.End();
    }

    private void ChangeCustomFieldPlacement()
    {
        string placements = Request["placements"];
        string typeid = Request["typeid"];
        int? configparent = null;

        // configparent stays null when absent or empty. A non-numeric value throws.
        if (!string.IsNullOrEmpty(Request["configparent"]))
            configparent = int.Parse(Request["configparent"]);

        // Ticket types are loaded before the placement change is applied.
        TicketController.LoadTicketTypes();

        TicketTypeCustomFieldController.ChangeCustomFieldPlacement(placements, typeid, configparent);
    }

    private void DeleteFieldPlacement()
    {
        // The controller takes a list, so the single posted id is wrapped in a one-item list.
        var id = new List<int> { Int32.Parse(Request["id"]) };
        string typeid = Request["typeid"];

        TicketTypeCustomFieldController.DeleteTicketTypeCustomFields(id, typeid);
    }

    private void AddCustomFieldToTicketType()
    {
        var ids = Request["ids"];
        var id = Request["id"];

        // Both values are passed as raw strings, so any parsing of the id list happens in the
        // controller.
        TicketTypeCustomFieldController.AddCustomFieldsToTicketType(ids, id);
    }

    /// <summary>
    /// autospam, closetickets and closedays are all required integers. isdefault counts as true
    /// only for the exact string "true", so "True" or "1" gives false.
    /// </summary>
    private void ChangeTypes()
    {
        string typeid = Request["typeid"];
        string name = Request["name"];
        string isdefault = Request["isdefault"];
        int autospam = Int32.Parse(Request["autospam"]);
        int closetickets = Int32.Parse(Request["closetickets"]);
        int closedays = Int32.Parse(Request["closedays"]);

        TicketController.UpdateTicketType(Int32.Parse(typeid), name, isdefault == "true", closetickets, closedays, autospam);
    }

    private void ChangeTypeApproves()
    {
        string typeid = Request["typeid"];
        string approves = Request["approves"];

        TicketController.UpdateTicketTypeApprove(typeid, approves);
    }

    private void RemoveField()
    {
        // Both id and typeid must parse as integers. The single field id is wrapped in a list for
        // the controller.
        HDCustomFieldController.DissociateCustomField(new List<int>() { Int32.Parse(Request["id"]) }, Int32.Parse(Request["typeid"]));
    }

    private void OrderFields()
    {
        // order, typeid and parent are passed through as unparsed strings.
        HDCustomFieldController.OrderCustomFieldLinks(Request["order"], Request["typeid"], Request["parent"]);
    }

    private void DeleteField()
    {
        // Unlike RemoveField, the id stays a string inside the one-item list.
        HDCustomFieldController.DeleteCustomFields(new List<string>() { Request["id"] });

    }
    
    /// <summary>
    /// importType -1 imports a template into typeid. Any other value is treated as the source type
    /// id to copy from. For example, importType 7 with typeid "3" duplicates from "7" into "3".
    /// </summary>
    private void ImportTicketTemplate()
    {
        int importTypeId = Int32.Parse(Request["importType"]);
        string typeid = Request["typeid"];

        if (importTypeId == -1) 
        {
            TicketTemplatesController.ImportTicketTemplate(typeid);
        }
        else
        {
            TicketTemplatesController.DuplicateTicketTemplate(importTypeId.ToString(), typeid);
        }
    }

    private void DuplicateTicketTemplate()
    {
        string typeid = Request.Form["typeid"];
        string oldTypeId = Request.Form["oldId"];
        string oldTextName = Request.Form["oldTextName"];

        // This call also passes the old text name, unlike the two-argument duplicate used by the
        // import path.
        TicketTemplatesController.DuplicateTicketTemplate(oldTypeId, typeid, oldTextName);

        infoBar.AddSuccess("Template duplicated successfully");
    }

    private void DeleteTicketTemplate()
    {
        string typeid = Request.Form["typeid"];
        string title = Request.Form["title"];

        // The template is identified by its type id together with its title.
        TicketTemplatesController.DeleteTicketTemplate(typeid, title);
    }

    private void ChangeTemplateOrder()
    {
        string index = Request.Form["index"];
        string title = Request.Form["title"];

        // index and title are posted strings and are passed on without parsing.
        TicketTemplatesController.UpdateTicketTemplateOrder(index, title);
    }
}
