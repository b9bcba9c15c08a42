/*
 * Builds two popup forms for a helpdesk ticket page and writes the body of one of them. Each build
 * method creates an HtmlForm, stores it in a page field, sets its attributes and attaches a render
 * delegate, so the body is written when the page renders. The render method runs two queries keyed
 * on the "id" request value. The first lists the ticket's current users; the second lists other
 * note authors, shown as checkboxes for adding them to the ticket.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web;

namespace ASP
{
  public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, IHttpHandler
  {
    private HtmlForm __BuildControladdfromoutsidefrm()
    {
      var form = new HtmlForm();
      // The form is stored in the page field before it is configured, so other page code reaches
      // this same instance.
      addfromoutsidefrm = form;
      form.ID = "addfromoutsidefrm";
      form.Method = "post";
      form.Attributes["class"] = "frmConfigPopup";
      form.Enctype = "multipart/form-data";
      form.Attributes["style"] = "max-width: 500px;";
      // With the delegate set, rendering calls __Renderaddfromoutsidefrm, and that method writes
      // the form's inner markup.
      form.SetRenderMethodDelegate(__Renderaddfromoutsidefrm);
      return form;
    }

    private void __Renderaddfromoutsidefrm(HtmlTextWriter writer, Control parameterContainer)
    {
      writer.Write("\r\n");

      // Current users are distinct note authors on the ticket who are either its sender or listed
      // in htblticketuserrelation. Both @p1 uses bind the single Request["id"] value.
      var ds = GARTATRO.DB.ExecuteDataset( @"SELECT DISTINCT htblnotes.userid, htblusers.name, htblusers.email FROM htblnotes INNER JOIN 
                                                        htblusers ON htblusers.userid = htblnotes.userid INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid 
                                                        WHERE htblnotes.ticketid = @p1 AND (htblticket.fromuserid = htblnotes.userid OR htblusers.userid IN (SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1))",
                                                        GARTATRO.DB.NewDBParameter("@p1", Request["id"]));

      // This is the complement of the first query: note authors who are not the sender, not
      // related to the ticket and not in htblagents. DISTINCT gives one row per user even when
      // that user wrote several notes.
      var dsUsers = GARTATRO.DB.ExecuteDataset(
                                                      @"SELECT DISTINCT htblnotes.userid, htblusers.name, htblusers.email
                                                        FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid INNER JOIN 
                                                        htblusers ON htblusers.userid = htblnotes.userid 
                                                        WHERE htblticket.ticketid = @p1 AND htblticket.fromuserid <> htblnotes.userid AND htblnotes.userid NOT IN 
                                                        (SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1)
                                                        AND htblnotes.userid NOT IN (SELECT userid FROM htblagents)",
                                                        GARTATRO.DB.NewDBParameter("@p1", Request["id"]));

      writer.Write("\r\n<p>\r\n    <b>\r\n        ");
      writer.Write(GARTATRO.Tr.Do("Current users", GARTATRO.Tr.TranslationEncoding.HtmlEncoded));
      writer.Write(":</b></p>\r\n<ul style=\"margin: 0px;\">\r\n    ");
      foreach (DataRow dr in ds.Rows)
      {
        // The rel value is "hdu||" followed by the raw user id. Name and email are HTML-encoded.
        writer.Write("\r\n        <li style=\"padding-top: 3px;\" class=\"popup\" rel=\"hdu||");
        writer.Write(dr["userid"]);
        writer.Write("\">\r\n            <span>");
        writer.Write(HttpUtility.HtmlEncode(dr["name"]));
        writer.Write("</span>\r\n            <br />\r\n            <span style=\"color: #888;\">");
        writer.Write(HttpUtility.HtmlEncode(dr["email"]));
        writer.Write("</span>\r\n        </li>\r\n    ");
      }
      writer.Write("\r\n</ul>\r\n<br />\r\n<p>\r\n    <b>\r\n        ");
      // The plural wording is used only for two or more rows. With one row or none, the singular
      // question is shown, even above an empty table.
      writer.Write(dsUsers.Rows.Count > 1 ? GARTATRO.Tr.Do("Add these unrecognized users to the ticket", GARTATRO.Tr.TranslationEncoding.HtmlEncoded) : GARTATRO.Tr.Do("Add this unrecognized user to the ticket", GARTATRO.Tr.TranslationEncoding.HtmlEncoded));
      writer.Write("?</b></p>\r\n<table style=\"margin-left: 20px; width: 480px;\">\r\n    <tbody>\r\n        ");
      foreach (DataRow dr in dsUsers.Rows)
      {
        writer.Write("\r\n        <tr class=\"popup\" rel=\"hdu||");
        writer.Write(dr["userid"]);
        // Each checkbox starts checked. Its id, "outsideuser" plus the user id, matches the
        // label's for attribute, and data-uid repeats the id.
        writer.Write("\">\r\n            <td valign=\"top\">\r\n                <input checked=\"checked\" type=\"checkbox\" id=\"outsideuser");
        writer.Write(dr["userid"]);
        writer.Write("\" data-uid=\"");
        writer.Write(dr["userid"]);
        writer.Write("\" />\r\n            </td>\r\n            <td valign=\"top\">\r\n                <label for=\"outsideuser");
        writer.Write(dr["userid"]);
        writer.Write("\">\r\n                    <span>");
        writer.Write(HttpUtility.HtmlEncode(dr["name"]));
        writer.Write("</span>\r\n                    <br />\r\n                    <span style=\"color: #888;\">");
        writer.Write(HttpUtility.HtmlEncode(dr["email"]));
        writer.Write("</span>\r\n                </label>\r\n            </td>\r\n        </tr>\r\n        ");
      }
      // The hidden cctoadd field is rendered empty, and nothing in this method sets its value.
      writer.Write("\r\n    </tbody>\r\n</table>\r\n<input type=\"hidden\" id=\"cctoadd\" name=\"cctoadd\" />\r\n");
    }

    /// <summary>
    /// Unlike the form above, this one sets no method or enctype, and its markup comes from the
    /// render delegate assigned below.
    /// </summary>
    private HtmlForm __BuildControladdassetnewticketfrm()
    {
      var form = new HtmlForm();
      addassetnewticketfrm = form;
      form.ID = "addassetnewticketfrm";
      form.Attributes["class"] = "frmConfigPopup";
      form.Attributes["style"] = "min-height: 350px; *height: 350px; width: 440px;";
      form.SetRenderMethodDelegate(__Renderaddassetnewticketfrm);
      return form;
    }
  }
}
