/*
 * Builds two posting popup forms for the helpdesk actions page, each storing itself in its field
 * and drawing its content through a render delegate rather than child controls. The custom-field
 * form lists the custom fields not yet attached to the ticket named by the tid request value.
 */
#region Using

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;

#endregion


public partial class helpdesk_HelpdeskActions : GARTATRO.NoViewStatePage
{
    protected HtmlForm customfieldselect;
    protected HtmlForm duplicateticketfrm;

    protected HtmlForm __BuildControlcustomfieldselect()
    {
        HtmlForm form = new HtmlForm();
        customfieldselect = form;
        form.ID = "customfieldselect";
        form.Method = "post";
        ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
        form.Enctype = "multipart/form-data";
        form.SetRenderMethodDelegate(new RenderMethod(RenderCustomFieldSelect));
        return form;
    }

    private void RenderCustomFieldSelect(HtmlTextWriter writer, Control container)
    {
        // The hidden fieldid input is written first and is the form's only input; the list items
        // carry no input of their own.
        writer.Write("\r\n<input type=\"hidden\" id=\"fieldid\" name=\"fieldid\" />\r\n");
        // int.Parse throws if tid is missing or not a number, so rendering fails rather than
        // listing fields for ticket 0.
        DataTable fields = GARTATRO.DB.ExecuteDataset(
            "SELECT fieldid,name,type,labeltext FROM htblcustomfields WHERE fieldid NOT IN (SELECT fieldid FROM htblticketcustomfield WHERE ticketid=@tid)",
            new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@tid", int.Parse(Request["tid"])) });
        writer.Write("\r\n<dl>\r\n    ");
        foreach (DataRow row in fields.Rows)
        {
            // Each field becomes one dd whose data-aid holds the encoded field id, followed by its
            // name and its label text in parentheses.
            writer.Write("\r\n    <dd data-aid=\"");
            writer.Write(HttpUtility.HtmlEncode(row["fieldid"]));
            writer.Write("\">\r\n        ");
            writer.Write(HttpUtility.HtmlEncode(row["name"]));
            writer.Write("\r\n        (");
            writer.Write(HttpUtility.HtmlEncode(row["labeltext"]));
            writer.Write(")</dd>\r\n    ");
        }
        writer.Write("\r\n</dl>\r\n");
    }

    protected HtmlForm __BuildControlduplicateticketfrm()
    {
        HtmlForm form = new HtmlForm();
        duplicateticketfrm = form;
        form.ID = "duplicateticketfrm";
        form.Method = "post";
        ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
        form.Enctype = "multipart/form-data";
        form.SetRenderMethodDelegate(new RenderMethod(__Renderduplicateticketfrm));
        return form;
    }
}
