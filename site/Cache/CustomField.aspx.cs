/*
 * Writes cached custom fields to the response: id 0 or no id prints every field with separators,
 * and any other id prints that one field or "Item not found".
 */
using System;
using System.Web;
using System.Data.SqlClient;

public partial class Cache_CustomField : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int id = Int32.Parse(Request["id"] ?? "0");

        var customFields = GARTATRO.Controllers.HDCustomFieldController.GetClonedCachedCustomFields();
        if (id == 0)
        {
            foreach (var kb in customFields.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(kb).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (customFields.ContainsKey(id))
            {
                // Line breaks in the value's text become break tags only after encoding, so markup
                // from the data itself stays escaped.
                Response.Write(HttpUtility.HtmlEncode(customFields[id]).Replace("\n", "</br>"));
            }
            else
            {
                Response.Write("Item not found");
            }
        }
    }
}
