/*
 * Serves two request types for a helpdesk page and chooses between them by the "action" request
 * value during Page_Init. For "getfrmedittick" it loads the user who opened the ticket named by
 * "tid" and looks for a matching row in tblADusers. It then writes an HTML edit form straight into
 * the response instead of letting the page render it. For "setticket" it checks two request fields
 * and passes the save to GARTATRO.WS.HelpdeskActions.EditUser. When a directory row exists, the
 * form gains a second panel beside the editable helpdesk fields that shows the directory values,
 * and the editable name and e-mail fields lose their "required" class. The form's posted names
 * (displayname, email, the lock checkboxes, id, tid, delimg) are what ties this rendered form to
 * the request values read elsewhere.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class helpdesk_HelpdeskActions : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Dispatch happens in Page_Init, so the fragment is written before the later page events run;
    /// any action value other than the two below, including none, passes both checks and writes
    /// nothing here.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // HttpRequest's indexer searches the query string, form, cookies and server variables, and
        // == is an exact, case-sensitive comparison, so "GetFrmEditTick" matches neither branch.
        if (Request["action"] == "getfrmedittick")
        {
            // Clearing first discards any output already buffered for this response, so the caller
            // gets only the form fragment.
            Response.Clear();
            getfrmedittickclient();
        }
        else
        {
            // Reached only when the action is not "getfrmedittick", so each request runs at most
            // one of the two branches.
            if (Request["action"] == "setticket")
            {
                // The validation messages below are plain text, so the response is cleared to hold
                // nothing but that message or whatever EditUser writes.
                Response.Clear();
                // The name is checked before the username, so when both are empty only the name
                // message is written; for example displayname="Ann" with an empty username writes
                // "Username field cannot be empty" and EditUser is not called.
                if (string.IsNullOrEmpty(Request["displayname"])) Response.Write("Name field cannot be empty"); else
                if (string.IsNullOrEmpty(Request["username"])) Response.Write("Username field cannot be empty"); else
                {
                    // Runs only when both fields are non-empty; no arguments are passed, so the
                    // values it saves are not handed over from this method.
                    GARTATRO.WS.HelpdeskActions.EditUser();
                } 
            }
        }
    }


    #region client
    /// <summary>
    /// Builds the whole form as one sequence of Response.Write calls, switching markup on whether a
    /// directory row was found, and writes helpdesk values from user.Rows[0] and directory values
    /// from addata.Rows[0].
    /// </summary>
    private void getfrmedittickclient()
    {
        // Joins users to tickets on the ticket's fromuserid, with the ticket id passed as a
        // parameter; if "tid" matches no ticket the table is empty and the user.Rows[0] reads on
        // the next line throw before any markup is written.
        DataTable user = DB.ExecuteDataset("SELECT * FROM htblusers INNER JOIN htblticket ON htblticket.fromuserid = htblusers.userid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1",Request["tid"]));
        // Matches the directory table on both username and domain taken from the ticket's user;
        // only the first matching row is shown, and whether any row exists (Rows.Count > 0) is the
        // switch used through the rest of the method.
        DataTable addata = DB.ExecuteDataset("SELECT * FROM tblADusers WHERE Username=@p1 AND Userdomain=@p2", DB.NewDBParameter("@p1",user.Rows[0]["username"]), DB.NewDBParameter("@p2",user.Rows[0]["userdomain"]));
        // The helpdesk fields sit in a left-floated block so the directory panel, when written,
        // can float beside it.
        Response.Write(@"
<div style=""float: left;"">
    ");if(addata.Rows.Count>0){
        // This heading appears only together with the directory panel, so the two columns are
        // labelled as a pair; with no directory row the form has no headings.
        Response.Write(@"
    <div style=""font-weight: bold; width: 250px; height: 30px;"">
        "+Tr.Do("Helpdesk info")+@"
    </div>
    <br />
    ");
    }
	// Every database value is HtmlEncoded because it lands inside a double-quoted attribute or a
	// textarea; a NULL column arrives as DBNull, which encodes to an empty string and leaves the
	// field blank.
	Response.Write(@"
    <table cellpadding=""2"" style=""font-family: Arial, Helvetica, sans-serif; font-size: 12px"">
        <tr>
            <td valign=""top"">
                "+Tr.Do("Name")+@":
            </td>
            <td>
                <input type=""text"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["name"])+@""" ");if (addata.Rows.Count == 0){
// With no directory row the name input gets class="required" and a 240px width; with a directory
// row it is written with neither, so only the id and name attributes follow.
Response.Write(@"class=""required"" style=""width: 240px;""
                    ");
                 }
                 // The name "displayname" is the key that the setticket branch checks for
                 // emptiness.
                 Response.Write(@" id=""displayname"" name=""displayname"" />
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""namelock"" id=""namelock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["nameLock"]){
// The lock flag must unbox to bool; a NULL value throws on the cast, the exception is swallowed,
// and the box is written unchecked, the same as false.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("E-mail")+@":
            </td>
            <td>
                <input type=""text"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["email"])+@""" class=""");
                  // The e-mail class is built in two parts: with no directory row it becomes
                  // "required email", with one it is just "email".
                  if (addata.Rows.Count == 0){
// The trailing space keeps "required" separate from "email" in the class attribute.
Response.Write(@"required ");
                  }
                  // "email" is written in both cases, so only the required part depends on the
                  // directory lookup.
                  Response.Write(@"email"" style=""width: 240px;"" id=""email"" name=""email"" />
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""emaillock"" id=""emaillock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["emailLock"]){
// Same swallow-on-failure pattern as the name lock: a NULL or missing emailLock column leaves this
// checkbox unchecked.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td valign=""top"">"+Tr.Do("Username")+@":</td>
            <td><input type=""text"" disabled=""disabled"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["userdomain"])+@"\"+HttpUtility.HtmlEncode(user.Rows[0]["username"])+@""" /></td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Picture")+@":
            </td>
            <td>
                <div style=""width: 255px; float: left;"">
                    "); if (addata.Rows.Count > 0){
                        // With a directory row, the preview's src asks Thumbnail.aspx for the user
                        // by name and domain, while data-oldsrc is the same request with
                        // adforce=1; GetUserImageVersion's result is appended to each URL after
                        // size=100, and it is called once per URL with the same arguments.
                        Response.Write(@"
                        <img id=""picture"" style=""float: left;"" width=""100"" height=""100"" data-oldsrc=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"Thumbnail.aspx?adforce=1&user="+HttpUtility.UrlEncode(user.Rows[0]["username"].ToString())+@"&amp;domain="+HttpUtility.UrlEncode(user.Rows[0]["userdomain"].ToString())+@"&amp;size=100"+GARTATRO.WS.HelpdeskActions.GetUserImageVersion(user.Rows[0]["userid"].ToString(), user.Rows[0]["userdomain"].ToString(),user.Rows[0]["username"].ToString())+@""" class=""avatar"" alt="""" src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"Thumbnail.aspx?user="+HttpUtility.UrlEncode(user.Rows[0]["username"].ToString())+@"&amp;domain="+HttpUtility.UrlEncode(user.Rows[0]["userdomain"].ToString())+@"&amp;size=100"+GARTATRO.WS.HelpdeskActions.GetUserImageVersion(user.Rows[0]["userid"].ToString(), user.Rows[0]["userdomain"].ToString(), user.Rows[0]["username"].ToString())+@"""/>
                    ");
                    }else{
                        // Without a directory row, the src also passes the display name and the
                        // user id (uid), and it joins these query parameters with a raw "&"
                        // instead of "&amp;"; data-oldsrc is the same as in the other branch.
                        Response.Write(@"
                        <img id=""picture"" style=""float: left;"" width=""100"" height=""100"" data-oldsrc=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"Thumbnail.aspx?adforce=1&user="+HttpUtility.UrlEncode(user.Rows[0]["username"].ToString())+@"&amp;domain="+HttpUtility.UrlEncode(user.Rows[0]["userdomain"].ToString())+@"&amp;size=100"+GARTATRO.WS.HelpdeskActions.GetUserImageVersion(user.Rows[0]["userid"].ToString(), user.Rows[0]["userdomain"].ToString(),user.Rows[0]["username"].ToString())+@""" class=""avatar"" alt="""" src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"Thumbnail.aspx?user="+HttpUtility.UrlEncode(user.Rows[0]["username"].ToString())+@"&domain="+HttpUtility.UrlEncode(user.Rows[0]["userdomain"].ToString())+@"&name="+HttpUtility.UrlEncode(user.Rows[0]["name"].ToString())+@"&size=100&uid="+HttpUtility.HtmlEncode(user.Rows[0]["userid"])+GARTATRO.WS.HelpdeskActions.GetUserImageVersion(user.Rows[0]["userid"].ToString(), user.Rows[0]["userdomain"].ToString(), user.Rows[0]["username"].ToString())+@"""/>
                    ");
                    }
                    // "Clean picture" only sets the hidden delimg field to 1 and points the
                    // preview at Thumbnail.aspx?size=100 with no user. Nothing is changed on the
                    // server here; the flag just travels with the form when it is posted.
                    Response.Write(@"<input type=""button"" id=""btnpic"" value=""Change picture"" style=""height: 20px; width: 255px; margin-bottom: 2px;"" onclick=""uploadphoto('HelpdeskActions.aspx')"" />
                    <input type=""button"" id=""btncleanpic"" value=""Clean picture"" style=""height: 20px; width: 255px; margin-bottom: 2px;"" onclick=""document.getElementById('delimg').value=1;document.getElementById('picture').src='");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"Thumbnail.aspx?size=100';"" />
                </div>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Description")+@":
            </td>
            <td>
                <textarea id=""description"" name=""description"" rows=""3"" cols=""40"">" + HttpUtility.HtmlEncode(user.Rows[0]["description"]) + @"</textarea>
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""descriptionlock"" id=""descriptionlock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["descriptionLock"]){
// The description, address, telephone, mobile, fax, company and department rows repeat the name
// row's layout, with a value field and a lock checkbox that is checked only when its column
// unboxes to true.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Address")+@":
            </td>
            <td>
                <textarea id=""address"" name=""address"" rows=""3"" cols=""40"">" + HttpUtility.HtmlEncode(user.Rows[0]["address"]) + @"</textarea>
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""addresslock"" id=""addresslock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["addressLock"]){
// If addressLock is NULL, the cast throws and the catch leaves the box unchecked; whatever address
// text is stored still shows in the textarea.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Telephone")+@":
            </td>
            <td>
                <input type=""text"" id=""telephone"" name=""telephone"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["telephone"])+@""" />
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""telephonelock"" id=""telephonelock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["telephoneLock"]){
// Telephone, mobile and fax use plain inputs without the 240px width or any required class,
// whether or not a directory row exists.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Mobile")+@":
            </td>
            <td>
                <input type=""text"" id=""mobile"" name=""mobile"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["mobile"])+@""" />
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""mobilelock"" id=""mobilelock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["mobileLock"]){
// The mobile lock follows the same rule: unchecked on false, NULL or a failed read.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Fax")+@":
            </td>
            <td>
                <input type=""text"" id=""fax"" name=""fax"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["fax"])+@""" />
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""faxlock"" id=""faxlock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["faxLock"]){
// The fax lock uses the same unbox-or-unchecked rule as the other lock checkboxes.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Company")+@":
            </td>
            <td>
                <input type=""text"" id=""company"" name=""company"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["company"])+@""" style=""width: 240px;""/>
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""companylock"" id=""companylock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["companyLock"]){
// Company, like name and e-mail, gets a fixed 240px width, but it never gets the required class.
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Department")+@":
            </td>
            <td>
                <textarea id=""department"" name=""department"" rows=""2"" cols=""40"">" + HttpUtility.HtmlEncode(user.Rows[0]["department"]) + @"</textarea>
            </td>
            <td valign=""top"">
                <div style=""width: 50px;"">
                    <input name=""departmentlock"" id=""departmentlock"" type=""checkbox"" style=""float: left;"" ");try{if((bool)user.Rows[0]["departmentLock"]){
// After department come the info field, which has no lock, and then, only when a directory row
// exists, a panel of inputs that have no name attributes, so the browser does not post them. That
// panel's address textarea joins Street, Zip and City with single spaces, and its picture URL
// calls GetUserImageVersion with an empty user id. The form ends with hidden id (the user's
// userid), tid (the request's ticket id, encoded) and delimg (starting at 0).
Response.Write(" checked=\"checked\" ");
                  }}catch(Exception eq){} Response.Write(@"  />
                    <img src=""");Response.Write(GARTATRO.General.PathPrefix()); Response.Write(@"images/lockedit.png"" title=""");Response.Write(Tr.Do("Lock against scanning"));Response.Write(@""" width=""16"" height=""16"" style=""float: left;"" />
                </div>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Info")+@":
            </td>
            <td>
                <textarea id=""info"" name=""info"" rows=""4"" cols=""40"">" + HttpUtility.HtmlEncode(user.Rows[0]["info"]) + @"</textarea>
            </td>
        </tr>
    </table>
</div>
"); if (addata.Rows.Count > 0){ Response.Write(@"
<div style=""float: left; margin-left: 5px; padding-left: 5px; border-left: dashed 1px #ccc;"" id=""addata"">
    <div style=""font-weight: bold; width: 250px; height: 30px;"">
        "+Tr.Do("Active directory info")+@"
    </div>
    <table cellpadding=""4"" style=""font-family: Arial, Helvetica, sans-serif; font-size: 12px"">
        <tr>
            <td valign=""top"">
                "+Tr.Do("Name")+@":
            </td>
            <td>
                <input type=""text"" value="""+HttpUtility.HtmlEncode(addata.Rows[0]["Displayname"])+@""" />
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("E-mail")+@":
            </td>
            <td>
                <input type=""text"" value="""+HttpUtility.HtmlEncode(addata.Rows[0]["email"])+@""" />
            </td>
        </tr>
        <tr>
            <td valign=""top"">"+Tr.Do("Username")+@":</td>
            <td><input type=""text"" disabled=""disabled"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["userdomain"])+@"\"+HttpUtility.HtmlEncode(user.Rows[0]["username"])+@""" /></td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Picture")+@":
            </td>
            <td>
                <img width=""100"" height=""100"" class=""picbox"" alt="""" src="""+GARTATRO.General.PathPrefix()+@"Thumbnail.aspx?adforce=1&user="+HttpUtility.HtmlEncode(user.Rows[0]["username"])+@"&domain="+HttpUtility.HtmlEncode(user.Rows[0]["userdomain"])+@"&size=100"+GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", user.Rows[0]["userdomain"].ToString(), user.Rows[0]["username"].ToString())+@"""/>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Description")+@":
            </td>
            <td>
                <textarea rows=""3"" cols=""40"">" + HttpUtility.HtmlEncode(addata.Rows[0]["Description"]) + @"</textarea>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Address")+@":
            </td>
            <td>
                <textarea rows=""3"" cols=""40"">" + HttpUtility.HtmlEncode(addata.Rows[0]["Street"]) + @" " + HttpUtility.HtmlEncode(addata.Rows[0]["Zip"]) + @" " + HttpUtility.HtmlEncode(addata.Rows[0]["City"]) + @"</textarea>
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Telephone")+@":
            </td>
            <td>
                <input type=""text"" value=""" + HttpUtility.HtmlEncode(addata.Rows[0]["Telephone"]) + @""" />
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Mobile")+@":
            </td>
            <td>
                <input type=""text"" value=""" + HttpUtility.HtmlEncode(addata.Rows[0]["Mobile"]) + @""" />
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Fax")+@":
            </td>
            <td>
                <input type=""text"" value=""" + HttpUtility.HtmlEncode(addata.Rows[0]["Fax"]) + @""" />
            </td>
        </tr>
        <tr>
            <td>
                "+Tr.Do("Company")+@":
            </td>
            <td>
                <input type=""text"" value=""" + HttpUtility.HtmlEncode(addata.Rows[0]["Company"]) + @""" />
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                "+Tr.Do("Department")+@":
            </td>
            <td>
                <textarea rows=""2"" cols=""40"">" + HttpUtility.HtmlEncode(addata.Rows[0]["Department"]) + @"</textarea>
            </td>
        </tr>
    </table>
</div>
"); } Response.Write(@"
<input type=""hidden"" id=""id"" name=""id"" value="""+HttpUtility.HtmlEncode(user.Rows[0]["userid"])+@""" />
<input type=""hidden"" id=""tid"" name=""tid"" value="""+HttpUtility.HtmlEncode(Request["tid"])+@""" />
<input type=""hidden"" id=""delimg"" name=""delimg"" value=""0""/>
");

    }
    #endregion
}
