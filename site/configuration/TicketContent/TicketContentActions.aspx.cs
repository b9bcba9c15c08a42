/*
 * Builds an editor page for ticket-type custom fields by writing HTML straight to the response.
 * Page_Load hands the three public fields to an external loader, and renderCustomField writes one
 * field as a draggable block with three checkboxes and a list of its values. Each non-empty value
 * gets a droppable box holding the fields linked to it for the ticket type in the request's "id",
 * drawn by calling renderCustomField again. Output follows call order, so every opening div write
 * needs its matching close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Dynamic;

public partial class configuration_TicketContent_TicketContentActions : System.Web.UI.Page
{
    /// <summary>
    /// Passed by ref to the loader in Page_Load, so whatever it assigns lands on these fields.
    /// </summary>
    public List<string> icons;
    public DataTable DsCustomFields;
    public DataTable CustomFieldTypes;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.CF.TicketContentActions.Load(sender, e, ref icons, ref DsCustomFields, ref CustomFieldTypes);
    }

    /// <summary>
    /// Expects a row with fieldid, name, type, agentOnly, requiredOnCreation and requiredOnClosing
    /// columns. The recursion stops only when no linked field has non-empty values with further
    /// links for the current ticket type.
    /// </summary>
    void renderCustomField(DataRow customField)
    {
        // Gets every value of this field joined to the field's own row, so each value row also has
        // the field's type column used below.
        DataTable dbValues = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblcustomfieldvalues JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid WHERE htblcustomfields.fieldid=@fieldid ORDER BY visible", GARTATRO.DB.NewDBParameter("@fieldid", customField["fieldid"]));
        // Each flag becomes "checked" or an empty string dropped into its input tag. The cast to
        // bool throws if the column holds DBNull.
        string agents = (bool)customField["agentOnly"] ? "checked" : "";
        string required = (bool)customField["requiredOnCreation"] ? "checked" : "";
        string requiredForClosing = (bool)customField["requiredOnClosing"] ? "checked" : "";
        // The data-id carries the field id with a prefix, so fieldid 7 gives "custom_7".
        Response.Write("<div class=\"draggable drag ui-draggable ui-draggable-handle selected\" data-id=custom_" + customField["fieldid"] + " style=\"position: relative; z-index: auto; left: 0px; top: 0px;margin: 7px 0px 7px 25px;\">");
        Response.Write("<div class=\"titleBar\">");
        Response.Write("<img src=\"" + GARTATRO.General.PathPrefix() + "images/drag.png\" width=\"13\" height=\"13\" class=\"moveImg\" title=\"Drag me\" style=\"margin-right: 5px;\">");
        Response.Write(HttpUtility.HtmlEncode(customField["name"]));
        // The numeric type column is cast to the enum and its description is HTML-encoded before
        // being written.
        Response.Write("<span style='font-size: 10px;color: rgb(168, 168, 168);margin-left:5px;'>(" + HttpUtility.HtmlEncode(GARTATRO.Enums.CustomFieldTypeMethods.GetDescription((GARTATRO.Enums.CustomFieldType) customField["type"])) + ")</span>");
        Response.Write("<img src=\"" + GARTATRO.General.PathPrefix() + "images/close.png\" class=\"close\">");
        Response.Write("<img src=\"" + GARTATRO.General.PathPrefix() + "images/minus2.png\" class=\"minimize\">");
        Response.Write("</div>");
        Response.Write("<div class=\"fieldContent\">");
        Response.Write("<div class=\"checkBoxContainer\" style=\"border: 1px solid rgb(206, 206, 206); border-radius: 3px; padding: 3px; margin: 10px 0px 10px 25px; box-shadow: rgb(198, 198, 198) 1px 1px 3px; color: rgb(0, 0, 0); font-weight: normal; background: white;\">");
        Response.Write("<div>");
        Response.Write("<input type=\"checkbox\" class=\"agentsOnly\" " + agents + ">" + "<span>" + "Agents Only" + "</span>");
        Response.Write("</div>");
        Response.Write("<div>");
        Response.Write("<input type=\"checkbox\" class=\"req\" " + required + ">" + "<span>" + "Required" + "</span>");
        Response.Write("</div>");
        Response.Write("<div>");
        Response.Write("<input type=\"checkbox\" class=\"requiredOnClosing\" " + requiredForClosing + ">" + "<span>" + "Required for Closing" + "</span>");
        Response.Write("</div>");
        Response.Write("</div>");
        Response.Write("<div>");
        Response.Write("<p class='valueTitle'>Values</p>");
        Response.Write("</div>");
        foreach (DataRow dbValue in dbValues.Rows)
        {
            // The "as string" cast gives null for non-string values, so those are skipped along
            // with null and empty ones.
            if (!String.IsNullOrEmpty(dbValue["value"] as string))
            {
                // Finds the fields linked to this value under the requested ticket type, in
                // orderindex order, to nest them inside the value's box.
                DataTable customFields = GARTATRO.DB.ExecuteDataset(@"SELECT * FROM htbltickettypecustomfield 
                JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                WHERE fieldvalueid = @fieldvalueid AND htbltickettypecustomfield.tickettypeid = @ticketType
                ORDER BY orderindex", GARTATRO.DB.NewDBParameter("@fieldvalueid", dbValue["fieldvalueid"]), GARTATRO.DB.NewDBParameter("@ticketType", Request["id"]));
                //Display the draggable value field
                string visible = "";
                // This always comes out as a white background.
                visible += "background: white;";
                Response.Write("<div>");
                Response.Write("<img style='float: left;margin-left:3px;  margin-top: 5px;' alt='' src='/images/angle.png' valign='absbottom' width='16' height='16'>");
                // The box id is the value id with a prefix, so fieldvalueid 12 gives
                // "fieldValue_12".
                Response.Write("<div class=\"droppable fieldValue ui-droppable\" id=\"fieldValue_" + dbValue["fieldvalueid"] + "\" style=\"padding: 3px 10px; border-radius: 4px; border: 1px solid rgb(211, 211, 211); color: rgb(255, 152, 62); font-weight: bold; margin:3px 0px 3px 25px;" + HttpUtility.HtmlEncode(visible) + "\">");
                Response.Write("<div class='titlebar noSort' style=\"margin-bottom: 5px;\">");
                // For type 3, the value "1" shows as On and "0" as Off, and any other value is
                // shown HTML-encoded.
                Response.Write("<span class=\"titleSpan\">" + ((int)dbValue["type"] == 3 && (string)dbValue["value"] == "1" ? "On" : (int)dbValue["type"] == 3 && (string)dbValue["value"] == "0" ? "Off" : HttpUtility.HtmlEncode(dbValue["value"])) + "</span>" + "<img src=\"" + GARTATRO.General.PathPrefix() + "images/small_plus.png\" class=\"dropImg\" style=\"float: right;\">");
                Response.Write("</div>");
                foreach (DataRow customFieldR in customFields.Rows)
                {
                    // Recursing here writes each linked field's whole block inside this value's
                    // box before the box is closed.
                    renderCustomField(customFieldR);
                }
                Response.Write("</div>");
                Response.Write("</div>");
            }
        }
        // Closes the fieldContent div opened at the start of the block, then the outer draggable
        // div.
        Response.Write("</div>");
        Response.Write("</div>");
    }
}
