/*
 * Writes the HTML body of a printable ticket view straight to an HtmlTextWriter. The body has a
 * block for the requesting user and each CC user, an empty "extra info" block, and the ticket's
 * own fields and attachments; blocks for assets, scheduled events and notes follow when their
 * tables have rows. All data comes from DataTables and settings held by the page, so they must be
 * filled before rendering, and user and ticketdetails are read at row 0 without a count check.
 * Labels go through Tr.Do with Html encoding, and paths to images and pages start with
 * General.PathPrefix(). Which internal notes appear depends on a flag worked out inline from a
 * setting, the current user's role and the user's links to the ticket.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    
    public partial class helpdesk_printpreview_aspx : global::helpdesk_PrintPreview, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Renders the form's inner markup in a single pass; every fragment goes to __w in document
        /// order, and parameterContainer is not read anywhere in the body. Many Write calls open a
        /// tag that a later call closes, often several conditionals later. Any edit must keep the
        /// opening and closing pieces paired in every branch, or the fieldsets and tables below it
        /// will nest wrongly.
        /// </summary>
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 172 "/helpdesk/PrintPreview.aspx"
// Opens the first fieldset, which holds the user info. Its legend starts with the move and close
// icons styled visibility hidden, so they take up room in the legend but are not drawn. Every
// later fieldset repeats this legend pattern with its own title icon.
__w.Write("\r\n            <fieldset>\r\n                <legend>\r\n                    <img class=\"sort\" style=" +
"\"visibility: hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 180 "/helpdesk/PrintPreview.aspx"
// PathPrefix() output is written directly before each images/, thumbnail.aspx, user.aspx and
// helpdesk/icons/ path in this method. New asset paths should be built the same way so they
// resolve alongside the existing ones.
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 180 "/helpdesk/PrintPreview.aspx"
// Ends the move icon's src and starts the close icon; both icons are fixed at 12 by 12 pixels in
// the first three fieldsets and at 10 by 10 in the assets, events and notes fieldsets.
__w.Write("images/move.png\">\r\n                    <img class=\"removefieldset\" style=\"visibility: hidden" +
"; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 182 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 182 "/helpdesk/PrintPreview.aspx"
__w.Write("images/closesmall.png\">\r\n                    <span><img width=\"24\" height=\"24\" alt=\"\" src=\"" +
"");

#line default
#line hidden
            
            #line 185 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 185 "/helpdesk/PrintPreview.aspx"
// The 24 by 24 title icon sits in a span together with the label, aligned absbottom so the icon's
// bottom edge lines up with the text.
__w.Write("images/usersbig.png\" align=\"absbottom\">&nbsp;");

#line default
#line hidden
            
            #line 185 "/helpdesk/PrintPreview.aspx"
// Tr.Do is given a literal label and TranslationEncoding.Html, and its result is written with no
// further HtmlEncode; every fixed label in this method uses the same pairing.
__w.Write(GARTATRO.Tr.Do("User info", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 185 "/helpdesk/PrintPreview.aspx"
// The full-width floated div holds the avatar and name span, and the table opened after it holds
// the contact rows, so the two stack vertically inside the fieldset.
__w.Write("</span>\r\n                </legend>\r\n                <div style=\"width: 100%; float: left;\">" +
"\r\n                    ");

#line default
#line hidden
            
            #line 189 "/helpdesk/PrintPreview.aspx"
// Chooses how the avatar URL identifies the requester: username and userdomain must both be
// non-empty to use them. DBNull.ToString() yields "", so a null in either column sends control to
// the uid branch. user needs at least one row, since Rows[0] on an empty table throws
// IndexOutOfRangeException.
if (user.Rows[0]["username"].ToString() != "" && user.Rows[0]["userdomain"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 190 "/helpdesk/PrintPreview.aspx"
// Username branch: the thumbnail URL carries user, domain, size and name parameters, with the
// image version value appended after the name value.
__w.Write("\r\n                        <img src=\"");

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
__w.Write("thumbnail.aspx?user=");

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
// Username and domain are URL encoded as query values, so a space becomes "+" and "&" becomes
// "%26"; the literal separators written between them keep the query split into the intended
// parameters.
__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["username"].ToString()));

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
__w.Write("&domain=");

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["userdomain"].ToString()));

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
// size=32 in the query matches the 32 by 32 pixel width and height written on the img element
// below.
__w.Write("&size=32&name=");

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["name"]));

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
// GetUserImageVersion's result is appended directly after the name value inside the src attribute.
// This branch passes an empty first argument followed by userdomain and username; the uid branch
// passes only the userid.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", user.Rows[0]["userdomain"].ToString(), user.Rows[0]["username"].ToString()));

#line default
#line hidden
            
            #line 191 "/helpdesk/PrintPreview.aspx"
// Closes the src attribute; the avatar is floated left at 32 by 32 pixels, while CC user avatars
// further down are 30 by 30.
__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\r\n     " +
"               ");

#line default
#line hidden
            
            #line 192 "/helpdesk/PrintPreview.aspx"
} else {
            
            #line default
            #line hidden
            
            #line 193 "/helpdesk/PrintPreview.aspx"
// Fallback branch, taken when username or userdomain is empty: the display name fills the user
// parameter and the userid goes into uid.
__w.Write("\r\n                        <img src=\"");

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
__w.Write("thumbnail.aspx?user=");

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
// The name column is URL encoded twice in this URL, once for user and again for name, so both
// parameters carry the same text.
__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["name"].ToString()));

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
__w.Write("&size=32&uid=");

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["userid"]));

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
__w.Write("&name=");

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(user.Rows[0]["name"].ToString()));

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
// Only the userid is passed here, with empty strings for the other two arguments, matching the
// identifiers this fallback URL carries.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion(user.Rows[0]["userid"].ToString(), "", ""));

#line default
#line hidden
            
            #line 194 "/helpdesk/PrintPreview.aspx"
__w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\" class=\"avatar\"/>\r\n     " +
"               ");

#line default
#line hidden
            
            #line 195 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 195 "/helpdesk/PrintPreview.aspx"
// The name span is floated beside the avatar with white-space nowrap, so name and email each stay
// on a single line; the title attribute repeats both as one string.
__w.Write("\r\n                    <span style=\"float: left; padding-left: 5px; white-space: no" +
"wrap;\" title=\"");

#line default
#line hidden
            
            #line 196 "/helpdesk/PrintPreview.aspx"
// Builds "name <email>" before encoding, so the angle brackets reach the attribute as &lt; and
// &gt;. When email is empty the title is the name followed by one trailing space.
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["name"] + " " + (user.Rows[0]["email"].ToString() == "" ? "" : "<" + user.Rows[0]["email"] + ">")));

#line default
#line hidden
            
            #line 196 "/helpdesk/PrintPreview.aspx"
__w.Write("\">\r\n                        <b>");

#line default
#line hidden
            
            #line 197 "/helpdesk/PrintPreview.aspx"
// The visible name is HTML encoded in bold; the HtmlEncode object overload turns the cell into a
// string first, so a DBNull name shows as nothing.
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["name"]));

#line default
#line hidden
            
            #line 197 "/helpdesk/PrintPreview.aspx"
__w.Write("</b>\r\n                        ");

#line default
#line hidden
            
            #line 198 "/helpdesk/PrintPreview.aspx"
// The email line is written only when the column is non-empty; DBNull counts as empty because its
// ToString() is "".
if (user.Rows[0]["email"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 199 "/helpdesk/PrintPreview.aspx"
// The literal &lt; and &gt; around the encoded email make the browser show angle brackets around
// it instead of reading them as a tag.
__w.Write("\r\n                            <br/>&lt;");

#line default
#line hidden
            
            #line 200 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["email"]));

#line default
#line hidden
            
            #line 200 "/helpdesk/PrintPreview.aspx"
__w.Write("&gt;\r\n                    ");

#line default
#line hidden
            
            #line 201 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 201 "/helpdesk/PrintPreview.aspx"
// Closes the name span and its div, then opens the contact table; each following block adds rows
// to it only when its column has a value, and the table closes empty if none do.
__w.Write("\r\n                    </span>\r\n                </div>\r\n                <table sty" +
"le=\"margin-top: 5px; float: left;\">\r\n                    ");

#line default
#line hidden
            
            #line 205 "/helpdesk/PrintPreview.aspx"
 // The address row appears when address or company is non-empty. With only company set, an empty
 // address is still written after the bold company line; with only address set, no bold line is
 // written.
 if (user.Rows[0]["address"].ToString() != "" || user.Rows[0]["company"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 206 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                        <tr>\r\n                            <td colspan=\"2\" valign=\"t" +
"op\"> ");

#line default
#line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
 // Company goes on its own bold line ending in a br, so the address starts on the next line in the
 // same cell.
 if (user.Rows[0]["company"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
__w.Write("<b>");

#line default
#line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["company"]));

#line default
#line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
 // Department is nested inside the company check, so a department without a company is never
 // shown; with both set the bold line reads "company - department".
 if (user.Rows[0]["department"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
__w.Write(" - ");

#line default
#line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["department"]));

#line default
#line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
__w.Write("</b><br />");

#line default
#line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
// Address is encoded and written even when empty, because this point is reached whenever the outer
// company-or-address test passed.
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["address"]));

#line default
#line hidden
            
            #line 208 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                        </tr>\r\n                    ");

#line default
#line hidden
            
            #line 210 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 210 "/helpdesk/PrintPreview.aspx"
// Telephone, mobile and info rows are independent of one another; an empty or null column drops
// only its own row.
if (user.Rows[0]["telephone"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 211 "/helpdesk/PrintPreview.aspx"
// Phone rows put an 18 by 15 icon in a 16-wide right-aligned cell with hspace 4, and the encoded
// number in the second cell.
__w.Write("\r\n                        <tr>\r\n                            <td width=\"16\" align=\"rig" +
"ht\" valign=\"top\"><img src=\"");

#line default
#line hidden
            
            #line 213 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 213 "/helpdesk/PrintPreview.aspx"
__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" hspace=\"4\" /></td>\r\n                   " +
"         <td>");

#line default
#line hidden
            
            #line 214 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["telephone"]));

#line default
#line hidden
            
            #line 214 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                        </tr>\r\n                    ");

#line default
#line hidden
            
            #line 216 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 216 "/helpdesk/PrintPreview.aspx"
// Mobile row, built like the telephone row but with a 16 by 16 icon.
if (user.Rows[0]["mobile"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 217 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                        <tr>\r\n                            <td width=\"16\" align=\"rig" +
"ht\" valign=\"top\"><img src=\"");

#line default
#line hidden
            
            #line 219 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 219 "/helpdesk/PrintPreview.aspx"
__w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" hspace=\"4\" /></td>\r\n             " +
"               <td>");

#line default
#line hidden
            
            #line 220 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["mobile"]));

#line default
#line hidden
            
            #line 220 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                        </tr>\r\n                    ");

#line default
#line hidden
            
            #line 222 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 222 "/helpdesk/PrintPreview.aspx"
// nroftickets gates three rows: the count, the first date and the last date. With a value of 1 or
// less none of them appear; with 3 the count cell shows "3" followed by the dates held in
// firstticket and lastticket.
if (nroftickets > 1) {
            
            #line default
            #line hidden
            
            #line 223 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                        <tr>\r\n                            <td align=\"right\" valig" +
"n=\"top\" style=\"white-space: nowrap;\"><b># ");

#line default
#line hidden
            
            #line 225 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("tickets", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 225 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b>&nbsp;</td>\r\n                            <td>");

#line default
#line hidden
            
            #line 226 "/helpdesk/PrintPreview.aspx"
// nroftickets is written through the writer's numeric overload, so it appears as a plain decimal
// number with no encoding step.
__w.Write(nroftickets);

#line default
#line hidden
            
            #line 226 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                        </tr>\r\n                        <tr>\r\n                  " +
"          <td align=\"right\" valign=\"top\"><b>");

#line default
#line hidden
            
            #line 229 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("First", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 229 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b>&nbsp;</td>\r\n                            <td>");

#line default
#line hidden
            
            #line 230 "/helpdesk/PrintPreview.aspx"
// The date pattern is the current user's DateFormat with " HH:mm" appended. HH is the 24-hour
// clock, so a quarter past two in the afternoon ends in "14:15". firstticket and lastticket are
// formatted directly with ToString.
__w.Write(firstticket.ToString(GARTATRO.User.Current().DateFormat + " HH:mm"));

#line default
#line hidden
            
            #line 230 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                        </tr>\r\n                        <tr>\r\n                  " +
"          <td align=\"right\" valign=\"top\"><b>");

#line default
#line hidden
            
            #line 233 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Last", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 233 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b>&nbsp;</td>\r\n                            <td>");

#line default
#line hidden
            
            #line 234 "/helpdesk/PrintPreview.aspx"
// lastticket uses the same pattern as the first-ticket row, so both dates line up in the same
// format.
__w.Write(lastticket.ToString(GARTATRO.User.Current().DateFormat + " HH:mm"));

#line default
#line hidden
            
            #line 234 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                        </tr>\r\n                    ");

#line default
#line hidden
            
            #line 236 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 236 "/helpdesk/PrintPreview.aspx"
// The info row appears only with non-empty info; the label and text are blue, and the value sits
// in a 100 pixel div with word-wrap break-word, so long unbroken text wraps inside the narrow
// column.
if (user.Rows[0]["info"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 237 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                        <tr>\r\n                            <td width=\"16\" align=\"rig" +
"ht\" valign=\"top\" style=\"color: #2222bb;\"><b>");

#line default
#line hidden
            
            #line 239 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Info", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 239 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b>&nbsp;</td>\r\n                            <td><div style=\"width: 100px; word-wrap:" +
" break-word; color: #2222bb;\">");

#line default
#line hidden
            
            #line 240 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(user.Rows[0]["info"]));

#line default
#line hidden
            
            #line 240 "/helpdesk/PrintPreview.aspx"
__w.Write("</div></td>\r\n                        </tr>\r\n                    ");

#line default
#line hidden
            
            #line 242 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 242 "/helpdesk/PrintPreview.aspx"
// Closes the requester's table; the CC users follow inside the same fieldset.
__w.Write("\r\n                </table>\r\n                ");

#line default
#line hidden
            
            #line 244 "/helpdesk/PrintPreview.aspx"
// One block per row of ccusers, each starting with a translucent white rule. With no rows the loop
// writes nothing and the fieldset closes right after the requester table.
foreach (DataRow ccuser in ccusers.Rows) {
            
            #line default
            #line hidden
            
            #line 245 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                    <hr style=\"color: #fff; float: left; width: 100%; border-color:" +
" #fff; opacity: 0.35;\"/>\r\n                    <div style=\"width: 100%; float: left; margin" +
"-top: 10px; position: relative;\">\r\n                        ");

#line default
#line hidden
            
            #line 247 "/helpdesk/PrintPreview.aspx"
 // Same username/userdomain test as for the requester, applied to each CC row; in this loop the
 // avatar and size parameter are 30 pixels, and the name parameter is URL encoded in both
 // branches.
 if (ccuser["username"].ToString() != "" && ccuser["userdomain"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 248 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                            <img src=\"");

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write("thumbnail.aspx?user=");

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(ccuser["username"].ToString()));

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write("&domain=");

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(ccuser["userdomain"].ToString()));

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write("&size=30&name=");

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(ccuser["name"].ToString()));

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
// As for the requester, the image version value is written immediately after the encoded name,
// inside the src attribute.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", ccuser["userdomain"].ToString(), ccuser["username"].ToString()));

#line default
#line hidden
            
            #line 249 "/helpdesk/PrintPreview.aspx"
__w.Write("\" alt=\"\" width=\"30\" height=\"30\" style=\"float: left;\" class=\"avatar\"/>\r\n     " +
"                   ");

#line default
#line hidden
            
            #line 250 "/helpdesk/PrintPreview.aspx"
} else {
            
            #line default
            #line hidden
            
            #line 251 "/helpdesk/PrintPreview.aspx"
// Fallback for CC rows missing username or userdomain: display name as user and userid as uid,
// mirroring the requester fallback.
__w.Write("\r\n                            <img src=\"");

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write("thumbnail.aspx?user=");

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(ccuser["name"].ToString()));

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write("&size=30&uid=");

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["userid"]));

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write("&name=");

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(ccuser["name"].ToString()));

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
// Only the CC user's userid is passed for the version lookup, with empty domain and username
// arguments.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion(ccuser["userid"].ToString(), "", ""));

#line default
#line hidden
            
            #line 252 "/helpdesk/PrintPreview.aspx"
__w.Write("\" alt=\"\" width=\"30\" height=\"30\" style=\"float: left;\" class=\"avatar\"/>\r\n     " +
"                   ");

#line default
#line hidden
            
            #line 253 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 253 "/helpdesk/PrintPreview.aspx"
// The CC name span uses the same float and nowrap styling as the requester's, so each CC block
// mirrors the top block's layout.
__w.Write("\r\n                        <span style=\"float: left; padding-left: 5px; white-space: no" +
"wrap;\" title=\"");

#line default
#line hidden
            
            #line 254 "/helpdesk/PrintPreview.aspx"
// Title text follows the requester pattern: "name <email>" encoded as a whole, or the name with
// one trailing space when email is empty.
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["name"] + " " + (ccuser["email"].ToString() == "" ? "" : "<" + ccuser["email"] + ">")));

#line default
#line hidden
            
            #line 254 "/helpdesk/PrintPreview.aspx"
__w.Write("\">\r\n                            <b>");

#line default
#line hidden
            
            #line 255 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["name"]));

#line default
#line hidden
            
            #line 255 "/helpdesk/PrintPreview.aspx"
__w.Write("</b>\r\n                            ");

#line default
#line hidden
            
            #line 256 "/helpdesk/PrintPreview.aspx"
// Email is shown on its own line only when non-empty, wrapped in escaped angle brackets.
if (ccuser["email"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 257 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                <br/>&lt;");

#line default
#line hidden
            
            #line 258 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["email"]));

#line default
#line hidden
            
            #line 258 "/helpdesk/PrintPreview.aspx"
__w.Write("&gt;\r\n                            ");

#line default
#line hidden
            
            #line 259 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 259 "/helpdesk/PrintPreview.aspx"
// Each CC user gets a table of their own after their name div, unlike the requester's rows, which
// all share one table.
__w.Write("\r\n                        </span>\r\n                    </div>\r\n                    <" +
"table style=\"margin-top: 5px; float: left;\">\r\n                        ");

#line default
#line hidden
            
            #line 263 "/helpdesk/PrintPreview.aspx"
 // The CC address block mirrors the requester's but never shows a department; when company is
 // present it is bold on its own line above the address.
 if (ccuser["address"].ToString() != "" || ccuser["company"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 264 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                            <tr>\r\n                                <td colspan=\"2\" vali" +
"gn=\"top\"> ");

#line default
#line hidden
            
            #line 266 "/helpdesk/PrintPreview.aspx"
 // Company is written only when non-empty; the address after it is written whenever this outer
 // block runs, even if empty.
 if (ccuser["company"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 266 "/helpdesk/PrintPreview.aspx"
__w.Write("<b>");

#line default
#line hidden
            
            #line 266 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["company"]));

#line default
#line hidden
            
            #line 266 "/helpdesk/PrintPreview.aspx"
__w.Write("</b><br />");

#line default
#line hidden
            
            #line 266 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 266 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["address"]));

#line default
#line hidden
            
            #line 266 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                </td>\r\n                            </tr>\r\n     " +
"                   ");

#line default
#line hidden
            
            #line 268 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 268 "/helpdesk/PrintPreview.aspx"
// CC phone rows reuse the requester's icons but without hspace on the image and without right
// alignment on the icon cell.
if (ccuser["telephone"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 269 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                            <tr>\r\n                                <td width=\"16\" va" +
"lign=\"top\"><img src=\"");

#line default
#line hidden
            
            #line 271 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 271 "/helpdesk/PrintPreview.aspx"
__w.Write("images/tel2.gif\" width=\"18\" height=\"15\" /></td>\r\n                               " +
" <td>");

#line default
#line hidden
            
            #line 272 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["telephone"]));

#line default
#line hidden
            
            #line 272 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                            </tr>\r\n                        ");

#line default
#line hidden
            
            #line 274 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 274 "/helpdesk/PrintPreview.aspx"
// Mobile row for the CC user, written only with a non-empty mobile column.
if (ccuser["mobile"].ToString() != "") {
            
            #line default
            #line hidden
            
            #line 275 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                            <tr>\r\n                                <td width=\"16\" va" +
"lign=\"top\"><img src=\"");

#line default
#line hidden
            
            #line 277 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 277 "/helpdesk/PrintPreview.aspx"
__w.Write("images/mobile-phone.png\" width=\"16\" height=\"16\" /></td>\r\n                     " +
"           <td>");

#line default
#line hidden
            
            #line 278 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ccuser["mobile"]));

#line default
#line hidden
            
            #line 278 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                            </tr>\r\n                        ");

#line default
#line hidden
            
            #line 280 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 280 "/helpdesk/PrintPreview.aspx"
// Closes the current CC user's table; the loop then moves on to the next ccusers row.
__w.Write("\r\n                    </table>\r\n                ");

#line default
#line hidden
            
            #line 282 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 282 "/helpdesk/PrintPreview.aspx"
// Closes the user info fieldset and opens the extra info fieldset, with the same hidden move and
// close icons.
__w.Write("\r\n            </fieldset>\r\n            <fieldset>\r\n                <legend>\r\n      " +
"              <img class=\"sort\" style=\"visibility: hidden; margin-right: 2px;\" width=\"12\" " +
"height=\"12\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 287 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 287 "/helpdesk/PrintPreview.aspx"
__w.Write("images/move.png\">\r\n                    <img class=\"removefieldset\" style=\"visibility" +
": hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 290 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 290 "/helpdesk/PrintPreview.aspx"
__w.Write("images/closesmall.png\">\r\n                    <span><img width=\"24\" height=\"24\" alt" +
"=\"\" src=\"");

#line default
#line hidden
            
            #line 293 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 293 "/helpdesk/PrintPreview.aspx"
__w.Write("images/user-info24.png\" align=\"absbottom\">&nbsp;");

#line default
#line hidden
            
            #line 293 "/helpdesk/PrintPreview.aspx"
// The extra info fieldset's body is an empty full-width div; nothing in this method fills it.
__w.Write(GARTATRO.Tr.Do("Extra info", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 293 "/helpdesk/PrintPreview.aspx"
// Closes the extra info fieldset and starts the ticket info fieldset's legend.
__w.Write("</span>\r\n                </legend>\r\n                <div style=\"width: 100%; floa" +
"t: left;\">\r\n                </div>\r\n            </fieldset>\r\n            <fieldset" +
">\r\n                <legend>\r\n                    <img class=\"sort\" style=\"visibility: h" +
"idden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 303 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 303 "/helpdesk/PrintPreview.aspx"
__w.Write("images/move.png\">\r\n                    <img class=\"removefieldset\" style=\"visibility" +
": hidden; margin-right: 2px;\" width=\"12\" height=\"12\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 306 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 306 "/helpdesk/PrintPreview.aspx"
__w.Write("images/closesmall.png\">\r\n                    <span><img width=\"24\" height=\"24\" alt" +
"=\"\" src=\"");

#line default
#line hidden
            
            #line 309 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 309 "/helpdesk/PrintPreview.aspx"
__w.Write("images/starnew.png\" align=\"absbottom\">&nbsp;");

#line default
#line hidden
            
            #line 309 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Ticket info", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 309 "/helpdesk/PrintPreview.aspx"
// The ticket info table uses two columns throughout: bold label on the left, value on the right.
__w.Write("</span>\r\n                </legend>\r\n                <table width=\"100%\">\r\n      " +
"              <tr>\r\n                        <td valign=\"top\"><b>");

#line default
#line hidden
            
            #line 312 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Subject", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 312 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td><div style=\"width: 100%; white-space: wrap; " +
"word-break: break-word;\">");

#line default
#line hidden
            
            #line 313 "/helpdesk/PrintPreview.aspx"
// ticketdetails is read at row 0 in this fieldset and in the notes block, so it must hold at least
// one row. The subject is encoded and wrapped with word-break so long words do not widen the
// table.
__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"]));

#line default
#line hidden
            
            #line 313 "/helpdesk/PrintPreview.aspx"
__w.Write("</div></td>\r\n                    </tr>\r\n                    <tr>\r\n                 " +
"       <td><b>");

#line default
#line hidden
            
            #line 316 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Creation date", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 316 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td>");

#line default
#line hidden
            
            #line 317 "/helpdesk/PrintPreview.aspx"
// The date column is cast straight to DateTime with no try/catch here, so a DBNull value throws
// InvalidCastException and ends rendering at this point. The later schedule and note dates wrap
// the same cast in try/catch.
__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)ticketdetails.Rows[0]["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")));

#line default
#line hidden
            
            #line 317 "/helpdesk/PrintPreview.aspx"
__w.Write("&nbsp;");

#line default
#line hidden
            
            #line 317 "/helpdesk/PrintPreview.aspx"
// agentinitiated is converted to a string and passed to bool.Parse, which accepts "True" or
// "False" in any case; the empty string from DBNull throws FormatException. When true, the
// translated marker is written in parentheses after the date.
__w.Write(bool.Parse(ticketdetails.Rows[0]["agentinitiated"].ToString()) ? "(" + GARTATRO.Tr.Do("agent initiated", GARTATRO.Tr.TranslationEncoding.Html) + ")" : "");

#line default
#line hidden
            
            #line 317 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                    </tr>\r\n                    ");

#line default
#line hidden
            
            #line 319 "/helpdesk/PrintPreview.aspx"
 // The last updated row appears only when lastupdater has rows; only the first row is read, so the
 // table's row order decides which update is shown.
 if(lastupdater.Rows.Count > 0){
            
            #line default
            #line hidden
            
            #line 320 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                        <tr>\r\n                            <td><b>");

#line default
#line hidden
            
            #line 322 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Last updated", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 322 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                            <td>");

#line default
#line hidden
            
            #line 323 "/helpdesk/PrintPreview.aspx"
// Same date cast and pattern as the creation date, here with no guard against a non-DateTime value
// in the first lastupdater row.
__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)lastupdater.Rows[0]["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")));

#line default
#line hidden
            
            #line 323 "/helpdesk/PrintPreview.aspx"
__w.Write("&nbsp;<b>");

#line default
#line hidden
            
            #line 323 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 323 "/helpdesk/PrintPreview.aspx"
__w.Write("</b>&nbsp;");

#line default
#line hidden
            
            #line 323 "/helpdesk/PrintPreview.aspx"
// The updater's name follows a bold translated "by" label, joined by non-breaking spaces so the
// line does not break between them.
__w.Write(System.Web.HttpUtility.HtmlEncode(lastupdater.Rows[0]["name"]));

#line default
#line hidden
            
            #line 323 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                        </tr>\r\n                    ");

#line default
#line hidden
            
            #line 325 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 325 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                    <tr>\r\n                        <td><b>");

#line default
#line hidden
            
            #line 327 "/helpdesk/PrintPreview.aspx"
// Source row: an image from images/ named by sourceicon, then a label whose Tr.Do key is the
// sourcename value rather than a literal.
__w.Write(GARTATRO.Tr.Do("Source", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 327 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td><img src=\"");

#line default
#line hidden
            
            #line 328 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 328 "/helpdesk/PrintPreview.aspx"
__w.Write("images/");

#line default
#line hidden
            
            #line 328 "/helpdesk/PrintPreview.aspx"
// sourceicon is HTML encoded before it is placed in the src path, after the images/ prefix.
__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["sourceicon"]));

#line default
#line hidden
            
            #line 328 "/helpdesk/PrintPreview.aspx"
__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");

#line default
#line hidden
            
            #line 328 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do(ticketdetails.Rows[0]["sourcename"].ToString(), GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 328 "/helpdesk/PrintPreview.aspx"
__w.Write("</td>\r\n                    </tr>\r\n                    <tr>\r\n                 " +
"       <td><b>");

#line default
#line hidden
            
            #line 331 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("State", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 331 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td><span class=\"Cstate\" style=\"border-radius: 6" +
"px; padding: 2px 5px; float: left; background-color: ");

#line default
#line hidden
            
            #line 332 "/helpdesk/PrintPreview.aspx"
// Badge color and label both come from GetItemFromCache with CacheItem.TicketState and
// ticketstateid, using attribute Color for the background and Name for the text. Both are HTML
// encoded; the label is bold white on that background.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Color, ticketdetails.Rows[0]["ticketstateid"].ToString(), null)));

#line default
#line hidden
            
            #line 332 "/helpdesk/PrintPreview.aspx"
__w.Write("; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px 6px 6" +
"px 0px;\">");

#line default
#line hidden
            
            #line 332 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["ticketstateid"].ToString(), null)));

#line default
#line hidden
            
            #line 332 "/helpdesk/PrintPreview.aspx"
__w.Write("</span></td>\r\n                    </tr>\r\n                    <tr>\r\n                 " +
"       <td><b>");

#line default
#line hidden
            
            #line 335 "/helpdesk/PrintPreview.aspx"
// Agent row: the cell content depends on whether an agent name is present.
__w.Write(GARTATRO.Tr.Do("Agent", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 335 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td>\r\n                            ");

#line default
#line hidden
            
            #line 337 "/helpdesk/PrintPreview.aspx"
 // An empty or null agentname shows the red "Unassigned" label instead. agentemail is not checked
 // on its own, so a named agent with no email shows as the name followed by "<>".
 if(ticketdetails.Rows[0]["agentname"].ToString() != ""){
            
            #line default
            #line hidden
            
            #line 338 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                    <span>");

#line default
#line hidden
            
            #line 339 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["agentname"]));

#line default
#line hidden
            
            #line 339 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                                    <span>&lt;");

#line default
#line hidden
            
            #line 340 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["agentemail"]));

#line default
#line hidden
            
            #line 340 "/helpdesk/PrintPreview.aspx"
__w.Write("&gt;</span>\r\n                                ");

#line default
#line hidden
            
            #line 341 "/helpdesk/PrintPreview.aspx"
} else {
            
            #line default
            #line hidden
            
            #line 342 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                    <span style=\"color: red;\">");

#line default
#line hidden
            
            #line 343 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Unassigned", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 343 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                                ");

#line default
#line hidden
            
            #line 344 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 344 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                        </td>\r\n                    </tr>\r\n                    <" +
"tr>\r\n                        <td><b>");

#line default
#line hidden
            
            #line 347 "/helpdesk/PrintPreview.aspx"
// UCaseFirst is applied to the Tr.Do result, so the first character of the ticket type label is
// upper-cased after lookup.
__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Ticket type", GARTATRO.Tr.TranslationEncoding.Html)));

#line default
#line hidden
            
            #line 347 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td>\r\n                            <img alt=\"" +
"\" src=\"");

#line default
#line hidden
            
            #line 349 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 349 "/helpdesk/PrintPreview.aspx"
__w.Write("helpdesk/icons/");

#line default
#line hidden
            
            #line 349 "/helpdesk/PrintPreview.aspx"
// The type icon path is helpdesk/icons/ followed by the cache's Icon attribute for tickettypeid;
// the name shown beside it comes from the same cache entry with the Name attribute.
__w.Write(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, ticketdetails.Rows[0]["tickettypeid"].ToString(), null));

#line default
#line hidden
            
            #line 350 "/helpdesk/PrintPreview.aspx"
__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>\r\n                            <span sty" +
"le=\"font-weight: bold;\" class=\"Ctype\">");

#line default
#line hidden
            
            #line 351 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["tickettypeid"].ToString(), null)));

#line default
#line hidden
            
            #line 351 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                        </td>\r\n                    </tr>\r\n                 " +
"   <tr>\r\n                        <td><b>");

#line default
#line hidden
            
            #line 354 "/helpdesk/PrintPreview.aspx"
// Team row: a fixed group icon followed by the team name in the team's color.
__w.Write(GARTATRO.Tr.Do("Team", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 354 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td>\r\n                            <img align" +
"=\"absbottom\" src=\"");

#line default
#line hidden
            
            #line 356 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 356 "/helpdesk/PrintPreview.aspx"
__w.Write("images/group.png\" width=\"16\" height=\"16\" />\r\n                            <span c" +
"lass=\"Cteam\" style=\"color: ");

#line default
#line hidden
            
            #line 357 "/helpdesk/PrintPreview.aspx"
// The team's color comes from the teamcolor column of ticketdetails, while the team's name comes
// from the cache by teamid, so the two are read from different sources.
__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["teamcolor"]));

#line default
#line hidden
            
            #line 357 "/helpdesk/PrintPreview.aspx"
__w.Write(";\">");

#line default
#line hidden
            
            #line 357 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, ticketdetails.Rows[0]["teamid"].ToString(), null)));

#line default
#line hidden
            
            #line 357 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                        </td>\r\n                    </tr>\r\n                 " +
"   ");

#line default
#line hidden
            
            #line 359 "/helpdesk/PrintPreview.aspx"
 // The attachments row is written only when files has rows.
 if(files.Rows.Count > 0){
            
            #line default
            #line hidden
            
            #line 360 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                        <tr>\r\n                            <td valign=\"top\"><b>");

#line default
#line hidden
            
            #line 362 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Attachments", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 362 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                            <td>\r\n                                <div " +
"style=\"width: 100%; float: left;max-width: 1200px; ");

#line default
#line hidden
            
            #line 364 "/helpdesk/PrintPreview.aspx"
 if(files.Rows.Count == 0 ){
            
            #line default
            #line hidden
            
            #line 364 "/helpdesk/PrintPreview.aspx"
__w.Write("display: none;");

#line default
#line hidden
            
            #line 364 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 364 "/helpdesk/PrintPreview.aspx"
// contfiles and ticketfiles are nested containers for the list; each entry becomes an attach div
// inside ticketfiles.
__w.Write("\">\r\n                                    <div id=\"contfiles\">\r\n                        " +
"                <div id=\"ticketfiles\">\r\n                                            ");

#line default
#line hidden
            
            #line 367 "/helpdesk/PrintPreview.aspx"
// Rows whose deleted flag converts to true are skipped. Convert.ToBoolean throws
// InvalidCastException on DBNull, so deleted must be set on every row. If every row is deleted,
// the attachments row still appears with an empty list.
foreach (DataRow file in files.Rows) if (!Convert.ToBoolean(file["deleted"])) { 
            
            #line default
            #line hidden
            
            #line 368 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                <div class=\"attach\" data-hash=\"");

#line default
#line hidden
            
            #line 369 "/helpdesk/PrintPreview.aspx"
// bithash goes into the attach div's data-hash attribute, and fileid into the link's data-fid
// attribute.
__w.Write(file["bithash"]);

#line default
#line hidden
            
            #line 369 "/helpdesk/PrintPreview.aspx"
__w.Write("\">\r\n                                                    <a data-fid=\"");

#line default
#line hidden
            
            #line 370 "/helpdesk/PrintPreview.aspx"
__w.Write(file["fileid"]);

#line default
#line hidden
            
            #line 370 "/helpdesk/PrintPreview.aspx"
// The download link targets HelpdeskActions.aspx with action getattachement, the file's uid as
// fileuid and the same file row's noteid as nid; unlike the image paths, this href has no
// PathPrefix.
__w.Write("\" href=\"HelpdeskActions.aspx?action=getattachement&fileuid=");

#line default
#line hidden
            
            #line 370 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(file["uid"]));

#line default
#line hidden
            
            #line 370 "/helpdesk/PrintPreview.aspx"
__w.Write("&nid=");

#line default
#line hidden
            
            #line 370 "/helpdesk/PrintPreview.aspx"
__w.Write(file["noteid"]);

#line default
#line hidden
            
            #line 370 "/helpdesk/PrintPreview.aspx"
__w.Write("\" ");

#line default
#line hidden
            
            #line 371 "/helpdesk/PrintPreview.aspx"
 // GetIcon is called twice for each file, once for this test and once for the img src; only a
 // result of exactly "picture.png" adds rel="lightbox" to the link.
 if (GARTATRO.General.GetIcon(file["filename"].ToString()) == "picture.png") { 
            
            #line default
            #line hidden
            
            #line 371 "/helpdesk/PrintPreview.aspx"
__w.Write("rel=\"lightbox\"");

#line default
#line hidden
            
            #line 371 "/helpdesk/PrintPreview.aspx"
 } 
            
            #line default
            #line hidden
            
            #line 371 "/helpdesk/PrintPreview.aspx"
__w.Write(">\r\n                                                    <img align=\"absbottom\" src" +
"=\"");

#line default
#line hidden
            
            #line 372 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 372 "/helpdesk/PrintPreview.aspx"
__w.Write("images/");

#line default
#line hidden
            
            #line 372 "/helpdesk/PrintPreview.aspx"
// The icon name from GetIcon is HTML encoded and placed under images/, shown at 16 by 16 before
// the file name.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(file["filename"].ToString())));

#line default
#line hidden
            
            #line 372 "/helpdesk/PrintPreview.aspx"
__w.Write("\" alt=\"\" width=\"16\" height=\"16\" /> ");

#line default
#line hidden
            
            #line 372 "/helpdesk/PrintPreview.aspx"
// Shorten is applied to the filename with arguments 50 and 4 before encoding, so the link text can
// differ from the stored filename.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Shorten(file["filename"].ToString(), 50, 4)));

#line default
#line hidden
            
            #line 372 "/helpdesk/PrintPreview.aspx"
__w.Write("</a>\r\n                                                </div>\r\n                     " +
"                       ");

#line default
#line hidden
            
            #line 374 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 374 "/helpdesk/PrintPreview.aspx"
// Closes the attachment containers, cell and row opened before the loop; this runs even when the
// loop skipped every file.
__w.Write("\r\n                                        </div>\r\n                                " +
"    </div>\r\n                                </div>\r\n                            </td" +
">\r\n                        </tr>\r\n                    ");

#line default
#line hidden
            
            #line 380 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 380 "/helpdesk/PrintPreview.aspx"
// Custom fields are rendered only when customfields has rows. ticketid and tickettypeid are
// unboxed with (int), so both columns must hold Int32 values or an InvalidCastException is thrown.
// The string from RenderTicketCustomFields, called with false as its third argument, is passed to
// Response.Write.
if (customfields.Rows.Count != 0) {
            
            #line default
            #line hidden
            
            #line 381 "/helpdesk/PrintPreview.aspx"
Response.Write(GARTATRO.WS.HelpdeskActions.RenderTicketCustomFields((int)ticketdetails.Rows[0]["ticketid"], (int)ticketdetails.Rows[0]["tickettypeid"], false)); } 
            
            #line default
            #line hidden
            
            #line 381 "/helpdesk/PrintPreview.aspx"
__w.Write(" \r\n                    <tr>\r\n                        <td valign=\"top\"><b>");

#line default
#line hidden
            
            #line 383 "/helpdesk/PrintPreview.aspx"
// The description row is the last row of the ticket info table.
__w.Write(GARTATRO.Tr.Do("Description", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 383 "/helpdesk/PrintPreview.aspx"
__w.Write(":</b></td>\r\n                        <td>\r\n                            <div style=" +
"\"word-wrap: normal;\" id=\"description\">\r\n                                ");

#line default
#line hidden
            
            #line 385 "/helpdesk/PrintPreview.aspx"
__w.Write(ticketdetails.Rows[0]["description"].ToString());

#line default
#line hidden
            
            #line 385 "/helpdesk/PrintPreview.aspx"
// Closes the ticket info table and fieldset; each of the assets, events and notes fieldsets that
// follow is written only when its table has rows.
__w.Write("\r\n                            </div>\r\n                        </td>\r\n             " +
"       </tr>\r\n                </table>\r\n            </fieldset>\r\n            ");

#line default
#line hidden
            
            #line 389 "/helpdesk/PrintPreview.aspx"
 // The assets fieldset appears only when assets has rows; its legend icons are 10 pixels rather
 // than 12.
 if(assets.Rows.Count > 0){
            
            #line default
            #line hidden
            
            #line 390 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                <fieldset>\r\n                    <legend>\r\n                     " +
"   <img class=\"sort\" style=\"visibility: hidden; margin-right: 2px;\" width=\"10\" height=\"" +
"10\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 393 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 393 "/helpdesk/PrintPreview.aspx"
__w.Write("images/move.png\">\r\n                        <img class=\"removefieldset\" style=\"vis" +
"ibility: hidden; margin-right: 2px;\" width=\"10\" height=\"10\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 396 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 396 "/helpdesk/PrintPreview.aspx"
__w.Write("images/closesmall.png\">\r\n                        <span><img width=\"24\" height=\"24" +
"\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 399 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 399 "/helpdesk/PrintPreview.aspx"
__w.Write("images/block48.png\" align=\"absbottom\">&nbsp;");

#line default
#line hidden
            
            #line 399 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Assets", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 399 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                    </legend>\r\n                    <table>\r\n               " +
"        ");

#line default
#line hidden
            
            #line 402 "/helpdesk/PrintPreview.aspx"
// One table row per asset, with no filtering of the rows.
foreach (DataRow asset in assets.Rows) { 
            
            #line default
            #line hidden
            
            #line 403 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                            <tr>\r\n                                <td align=\"left" +
"\" valign=\"top\"><img src=\"");

#line default
#line hidden
            
            #line 405 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 405 "/helpdesk/PrintPreview.aspx"
__w.Write("images/");

#line default
#line hidden
            
            #line 405 "/helpdesk/PrintPreview.aspx"
// Each asset row shows a 10 by 10 icon named by AssetTypeIcon10 under images/, then the encoded
// AssetName.
__w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetTypeIcon10"]));

#line default
#line hidden
            
            #line 405 "/helpdesk/PrintPreview.aspx"
__w.Write("\" width=\"10\" height=\"10\" hspace=\"3\" vspace=\"2\" /></td>\r\n                       " +
"         <td align=\"left\" valign=\"top\">\r\n                                        ");

#line default
#line hidden
            
            #line 406 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetName"]));

#line default
#line hidden
            
            #line 406 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                </td>\r\n                            </tr>" +
"   \r\n                        ");

#line default
#line hidden
            
            #line 408 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 408 "/helpdesk/PrintPreview.aspx"
__w.Write("   \r\n                    </table>\r\n               </fieldset>     \r\n            ");

#line default
#line hidden
            
            #line 410 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 410 "/helpdesk/PrintPreview.aspx"
 // The events fieldset appears only when schedule has rows; each schedule row becomes a four-cell
 // table row: color, date, agents, title and description.
 if(schedule.Rows.Count > 0){
            
            #line default
            #line hidden
            
            #line 411 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                <fieldset>\r\n                    <legend>\r\n                     " +
"   <img class=\"sort\" style=\"visibility: hidden; margin-right: 2px;\" width=\"10\" height=\"" +
"10\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 414 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 414 "/helpdesk/PrintPreview.aspx"
__w.Write("images/move.png\">\r\n                        <img class=\"removefieldset\" style=\"vis" +
"ibility: hidden; margin-right: 2px;\" width=\"10\" height=\"10\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 417 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 417 "/helpdesk/PrintPreview.aspx"
__w.Write("images/closesmall.png\">\r\n                        <span><img width=\"24\" height=\"24" +
"\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 420 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 420 "/helpdesk/PrintPreview.aspx"
__w.Write("images/calendar24.png\" align=\"absbottom\">&nbsp;");

#line default
#line hidden
            
            #line 420 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Events", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 420 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                    </legend>\r\n                    <table cellspacing=\"2" +
"\">\r\n                       ");

#line default
#line hidden
            
            #line 423 "/helpdesk/PrintPreview.aspx"
foreach (DataRow scheduleItem in schedule.Rows) { 
            
            #line default
            #line hidden
            
            #line 424 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                            <tr>\r\n                                <td valign=\"to" +
"p\">\r\n                                    <div style=\"float: right; height: 10px;\">\r\n       " +
"                                 <span style=\"border-radius: 10px; background-color:" +
" ");

#line default
#line hidden
            
            #line 426 "/helpdesk/PrintPreview.aspx"
// The entry's color is used for both the background and the text color of an empty rounded span;
// both uses are HTML encoded.
__w.Write(System.Web.HttpUtility.HtmlEncode(scheduleItem["color"]));

#line default
#line hidden
            
            #line 426 "/helpdesk/PrintPreview.aspx"
__w.Write("; color:  ");

#line default
#line hidden
            
            #line 426 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(scheduleItem["color"]));

#line default
#line hidden
            
            #line 426 "/helpdesk/PrintPreview.aspx"
__w.Write(";\"></span>\r\n                                    </div>\r\n                             " +
"   </td>\r\n                                <td align=\"left\" valign=\"top\"><div style=\"wid" +
"th: 100px;\">");

#line default
#line hidden
            
            #line 428 "/helpdesk/PrintPreview.aspx"
 // A DBNull or non-DateTime date throws InvalidCastException inside the try, and the catch block
 // leaves the 100 pixel date cell empty while the rest of the row still renders.
 try { 
            
            #line default
            #line hidden
            
            #line 429 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)scheduleItem["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")));

#line default
#line hidden
            
            #line 429 "/helpdesk/PrintPreview.aspx"
 } catch { } 
            
            #line default
            #line hidden
            
            #line 430 "/helpdesk/PrintPreview.aspx"
__w.Write("</div></td>\r\n                                <td valign=\"top\">\r\n                    " +
"                <span style=\"\">\r\n                                        ");

#line default
#line hidden
            
            #line 432 "/helpdesk/PrintPreview.aspx"
 // Collects the agent names for this entry by scanning every row of agents for a matching
 // scheduleid. Each comparison unboxes with (int), so a DBNull or non-Int32 scheduleid on either
 // side throws. With no match the list is empty and the cell shows "()".
 List<string> agentnames = (from row in agents.AsEnumerable()
                                                        where (int)row["scheduleid"] == (int)scheduleItem["scheduleid"]
                                                        select row.Field<string>("agentname")).ToList();
            
            #line default
            #line hidden
            
            #line 435 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                        (");

#line default
#line hidden
            
            #line 436 "/helpdesk/PrintPreview.aspx"
// Names are joined with a bare comma, so two agents show as "(A,B)". Field<string> returns null
// for DBNull, and string.Join writes null entries as empty text, giving "(A,)".
__w.Write(System.Web.HttpUtility.HtmlEncode(string.Join(",", agentnames)));

#line default
#line hidden
            
            #line 436 "/helpdesk/PrintPreview.aspx"
__w.Write(")\r\n                                    </span>\r\n                                </" +
"td>\r\n                                <td valign=\"top\"><span style=\"font-weight: bold;\">");

#line default
#line hidden
            
            #line 439 "/helpdesk/PrintPreview.aspx"
// The entry's title is bold and its description grey, both HTML encoded and separated by a colon
// padded with non-breaking spaces.
__w.Write(System.Web.HttpUtility.HtmlEncode(scheduleItem["title"]));

#line default
#line hidden
            
            #line 439 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>&nbsp;:&nbsp;<span style=\"color: grey;\">");

#line default
#line hidden
            
            #line 439 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(scheduleItem["description"]));

#line default
#line hidden
            
            #line 439 "/helpdesk/PrintPreview.aspx"
__w.Write("</span></td>\r\n                            </tr>   \r\n                        ");

#line default
#line hidden
            
            #line 441 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 441 "/helpdesk/PrintPreview.aspx"
__w.Write("   \r\n                    </table>\r\n               </fieldset>     \r\n            ");

#line default
#line hidden
            
            #line 443 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
            
            #line 443 "/helpdesk/PrintPreview.aspx"
 // The notes fieldset appears only when notes has rows; the visibility flag set up below decides
 // which notetype 2 notes appear inside it.
 if(notes.Rows.Count > 0){
            
            #line default
            #line hidden
            
            #line 444 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                <fieldset>\r\n                    <legend>\r\n                     " +
"   <img class=\"sort\" style=\"visibility: hidden; margin-right: 2px;\" width=\"10\" height=\"" +
"10\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 447 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 447 "/helpdesk/PrintPreview.aspx"
__w.Write("images/move.png\">\r\n                        <img class=\"removefieldset\" style=\"vis" +
"ibility: hidden; margin-right: 2px;\" width=\"10\" height=\"10\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 450 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 450 "/helpdesk/PrintPreview.aspx"
__w.Write("images/closesmall.png\">\r\n                        <span><img width=\"24\" height=\"24" +
"\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 453 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 453 "/helpdesk/PrintPreview.aspx"
__w.Write("images/notes32.png\" align=\"absbottom\">&nbsp;");

#line default
#line hidden
            
            #line 453 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.Tr.Do("Notes", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 453 "/helpdesk/PrintPreview.aspx"
// noteswrap has a fixed width of 659 pixels on a white background, and the note entries are
// written inside notesloadingdiv within it.
__w.Write("</span>\r\n                    </legend>\r\n                        <div id=\"noteswrap" +
"\" style=\"width: 659px;float:left;background-color:#ffffff; padding-top: 5px;\">\r\n         " +
"                   <div id=\"notes\" style=\"width: 100%; float: left;");

#line default
#line hidden
            
            #line 455 "/helpdesk/PrintPreview.aspx"
__w.Write(" margin-bottom: 5px;\">\r\n                                <div id=\"notesloadingdiv\"" +
" style=\"width: 100%;\">\r\n                                        ");

#line default
#line hidden
            
            #line 457 "/helpdesk/PrintPreview.aspx"
// bAgentNotes starts from the showagentnotes setting; TryParse leaves it false when the value is
// not "true" or "false" in any case. It becomes true for an agent whose AgentID equals the
// ticket's agentid, compared as strings, so a null agentid never matches a real ID.
int notenr = 0; bool bAgentNotes = false; bool.TryParse(hdSettings["showagentnotes"].ToString(), out bAgentNotes); if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().AgentID.ToString() == ticketdetails.Rows[0]["agentid"].ToString()) { bAgentNotes = true; }
            // Check if the agent is (an) involved party
            if (!bAgentNotes && GARTATRO.User.Current().IsAgent())
            {
                // For other agents the flag becomes true when any one of three holds: a subscriber
                // row for this agent and ticket, the AccessAllTickets permission, or an
                // htblagentteam row for the agent and the ticket's team. The && chain
                // short-circuits, so the first query always runs, the permission is checked only
                // without a subscriber row, and the team query runs only when both fail. The empty
                // then-branch leaves the flag as it was; non-agents skip this block and keep the
                // setting's value.
                if (GARTATRO.DB.ExecuteDataset("SELECT subscriberid FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid = @p2", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID), GARTATRO.DB.NewDBParameter("@p2", ticketdetails.Rows[0]["ticketid"])).Rows.Count <= 0 && 
                    !GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) && 
                    GARTATRO.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID), GARTATRO.DB.NewDBParameter("@p2", ticketdetails.Rows[0]["teamid"])).Rows.Count <= 0)
                { }
                else { bAgentNotes = true; }
            }
            // Cycle
            foreach (DataRow note in notes.Rows)
            {
                notenr++;
                
            
            #line default
            #line hidden
            
            #line 468 "/helpdesk/PrintPreview.aspx"
 
                // notetype 2 notes are drawn only when the flag is set or the note's userid equals
                // the current UserID; notetype 1 notes below are drawn for every viewer, and any
                // other notetype writes nothing.
                if ((int)note["notetype"] == 2) { // Note
                    if (bAgentNotes || note["userid"].ToString() == GARTATRO.User.Current().UserID.ToString()) {
            
            #line default
            #line hidden
            
            #line 470 "/helpdesk/PrintPreview.aspx"
// Each note's container id is "notenr" followed by the noteid, and the same noteid is repeated in
// data-nid.
__w.Write("\r\n                                                    <div id=\"notenr");

#line default
#line hidden
            
            #line 471 "/helpdesk/PrintPreview.aspx"
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 471 "/helpdesk/PrintPreview.aspx"
__w.Write("\" data-nid=\"");

#line default
#line hidden
            
            #line 471 "/helpdesk/PrintPreview.aspx"
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 471 "/helpdesk/PrintPreview.aspx"
__w.Write("\">\r\n                                                        <img src=\"");

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write("thumbnail.aspx?user=");

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
// The thumbnail user parameter falls back to the display name when username is empty; the domain
// parameter is written even when empty, and this URL carries uid as well.
__w.Write(System.Web.HttpUtility.UrlEncode(note["username"].ToString() == "" ? note["name"].ToString() : note["username"].ToString()));

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write("&domain=");

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(note["userdomain"].ToString()));

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write("&size=32&uid=");

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write("&name=");

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
// The version lookup here passes an empty first argument with userdomain and username, even when
// the user parameter fell back to the display name.
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", note["userdomain"].ToString(), note["username"].ToString()));

#line default
#line hidden
            
            #line 472 "/helpdesk/PrintPreview.aspx"
__w.Write("\" style=\"float: left; margin-right: 5px;\" alt=\"\" width=\"32\" height=\"32\" class=\"av" +
"atar\"/>\r\n                                                                        <div class=" +
"\"notearrow ");

#line default
#line hidden
            
            #line 473 "/helpdesk/PrintPreview.aspx"
// A userid of "-1" selects the system arrow classes here and the systemnote cell class below; any
// other value selects the internal ones. The test is repeated three times, so a change to the
// class scheme has to be made in all three places.
__w.Write(note["userid"].ToString() == "-1" ? " notearrowsystem" : " notearrowinternal");

#line default
#line hidden
            
            #line 473 "/helpdesk/PrintPreview.aspx"
__w.Write("\"></div>\r\n                                                                        <di" +
"v class=\"notearrow2 ");

#line default
#line hidden
            
            #line 474 "/helpdesk/PrintPreview.aspx"
__w.Write(note["userid"].ToString() == "-1" ? " notearrow2system" : " notearrow2internal");

#line default
#line hidden
            
            #line 474 "/helpdesk/PrintPreview.aspx"
__w.Write("\"></div>\r\n                                                                        ");

#line default
#line hidden
            
            #line 475 "/helpdesk/PrintPreview.aspx"
 // note["files"] is cast to DataTable, so every note row must hold a table in that column,
 // possibly empty, or InvalidCastException is thrown. A non-empty table adds the paperclip icon
 // here, and the splitter rule and file links further down.
 if (((DataTable)note["files"]).Rows.Count > 0) { 
            
            #line default
            #line hidden
            
            #line 475 "/helpdesk/PrintPreview.aspx"
__w.Write("<img class=\"paperclip\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 475 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 475 "/helpdesk/PrintPreview.aspx"
__w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>"); } 
            
            #line default
            #line hidden
            
            #line 475 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                    </td>\r\n       " +
"                                                             <td valign=\"top\" class=\"note");

#line default
#line hidden
            
            #line 477 "/helpdesk/PrintPreview.aspx"
__w.Write(note["userid"].ToString() == "-1" ? " systemnote" : " internalnote");

#line default
#line hidden
            
            #line 477 "/helpdesk/PrintPreview.aspx"
__w.Write("\">\r\n                                                                        <div cla" +
"ss=\"noteheader\">\r\n                                                                     ");

#line default
#line hidden
            
            #line 479 "/helpdesk/PrintPreview.aspx"
 // The name in the header is written in one of three ways: agents with AccessAssetManagement get a
 // link to user.aspx for notes with both username and userdomain; other agents get a span whose
 // rel is "hdu||" plus the userid; non-agents get plain bold text.
 if(GARTATRO.User.Current().IsAgent()){
                                                        if (note["username"].ToString() != "" && note["userdomain"].ToString() != "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) { 
            
            #line default
            #line hidden
            
            #line 481 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                                        <" +
"a style=\"font-weight: bold; color: #000000;\" href=\"");

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write("user.aspx?username=");

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
// Username and domain go into the href query through HtmlEncode, which escapes &, quotes and angle
// brackets for the attribute. The rel value joins "u", the domain and the username with "||".
__w.Write(System.Web.HttpUtility.HtmlEncode(note["username"].ToString()));

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write("&userdomain=");

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"].ToString()));

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write("\" class=\"popup\" rel=\"u||");

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"].ToString()));

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write("||");

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["username"].ToString()));

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write("\">");

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));

#line default
#line hidden
            
            #line 482 "/helpdesk/PrintPreview.aspx"
__w.Write("</a>\r\n                                                                                    ");

#line default
#line hidden
            
            #line 483 "/helpdesk/PrintPreview.aspx"
} else {
            
            #line default
            #line hidden
            
            #line 484 "/helpdesk/PrintPreview.aspx"
// The span carries the popup and clientname classes with href "#" and a rel of "hdu||" followed by
// the encoded userid, and shows the name in bold.
__w.Write("\r\n                                                                                        <s" +
"pan class=\"popup clientname\" href=\"#\" rel=\"hdu||");

#line default
#line hidden
            
            #line 485 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));

#line default
#line hidden
            
            #line 485 "/helpdesk/PrintPreview.aspx"
__w.Write("\" style=\"font-weight: bold;\">");

#line default
#line hidden
            
            #line 485 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));

#line default
#line hidden
            
            #line 485 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                                                                                    " +
"");

#line default
#line hidden
            
            #line 486 "/helpdesk/PrintPreview.aspx"
 }
                                                    } else {
            
            #line default
            #line hidden
            
            #line 488 "/helpdesk/PrintPreview.aspx"
// Non-agent viewers see only the encoded name in bold, with no link or rel data.
__w.Write("\r\n                                                                                    <b" +
">");

#line default
#line hidden
            
            #line 489 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));

#line default
#line hidden
            
            #line 489 "/helpdesk/PrintPreview.aspx"
__w.Write("</b>\r\n                                                                                ");

#line default
#line hidden
            
            #line 490 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 490 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                            </" +
"span>\r\n                                                                            <span" +
"  style=\"float: right; margin-right: 5px; margin-left: 5px;\">");

#line default
#line hidden
            
            #line 492 "/helpdesk/PrintPreview.aspx"
 // Same try/catch as the events block: a bad date leaves the right-floated span empty without
 // stopping the loop.
 try { 
            
            #line default
            #line hidden
            
            #line 493 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)note["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")));

#line default
#line hidden
            
            #line 493 "/helpdesk/PrintPreview.aspx"
 } catch { } 
            
            #line default
            #line hidden
            
            #line 494 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                                                                        </d" +
"iv>\r\n                                                                        <div class=\"no" +
"tetext\" data-noteid=\"");

#line default
#line hidden
            
            #line 496 "/helpdesk/PrintPreview.aspx"
// The note text div carries the noteid again as data-noteid, so the id appears in three attributes
// for each note.
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 496 "/helpdesk/PrintPreview.aspx"
__w.Write("\" style=\"overflow: hidden; float: left; width: 95%; margin-top: 5px; margin-left: 1" +
"0px;font-size:13px;padding: 10px;\">");

#line default
#line hidden
            
            #line 496 "/helpdesk/PrintPreview.aspx"
__w.Write(note["note"].ToString());

#line default
#line hidden
            
            #line 496 "/helpdesk/PrintPreview.aspx"
// appendage is written straight after the note text with no separator; an empty or null appendage
// adds nothing.
__w.Write(note["appendage"].ToString());

#line default
#line hidden
            
            #line 496 "/helpdesk/PrintPreview.aspx"
__w.Write("</div>\r\n                                                                        ");

#line default
#line hidden
            
            #line 497 "/helpdesk/PrintPreview.aspx"
 // The splitter rule appears only when the note has files, separating the text from the file
 // links.
 if (((DataTable)note["files"]).Rows.Count > 0) {
            
            #line default
            #line hidden
            
            #line 497 "/helpdesk/PrintPreview.aspx"
__w.Write("<hr class=\"notedatasplitter\"/>");

#line default
#line hidden
            
            #line 497 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 498 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                        <div class=" +
"\"notefiles\" style=\"float: right; margin-right: 5px; margin-bottom: 7px;\">\r\n               " +
"                                                             ");

#line default
#line hidden
            
            #line 500 "/helpdesk/PrintPreview.aspx"
// Per-note attachment links are built like the ticket-level ones, but use the note's own noteid as
// nid and have no data-hash or data-fid attributes.
foreach (DataRow noteattach in ((DataTable)note["files"]).Rows) { 
            
            #line default
            #line hidden
            
            #line 501 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                                <div " +
"class=\"attach\">\r\n                                                                          " +
"          <a href=\"HelpdeskActions.aspx?action=getattachement&fileuid=");

#line default
#line hidden
            
            #line 502 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(noteattach["uid"]));

#line default
#line hidden
            
            #line 502 "/helpdesk/PrintPreview.aspx"
__w.Write("&nid=");

#line default
#line hidden
            
            #line 502 "/helpdesk/PrintPreview.aspx"
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 502 "/helpdesk/PrintPreview.aspx"
__w.Write("\" ");

#line default
#line hidden
            
            #line 503 "/helpdesk/PrintPreview.aspx"
 // Same lightbox rule as for ticket files: only a GetIcon result of "picture.png" adds
 // rel="lightbox".
 if (GARTATRO.General.GetIcon(noteattach["filename"].ToString()) == "picture.png") { 
            
            #line default
            #line hidden
            
            #line 503 "/helpdesk/PrintPreview.aspx"
__w.Write("rel=\"lightbox\"");

#line default
#line hidden
            
            #line 503 "/helpdesk/PrintPreview.aspx"
 } 
            
            #line default
            #line hidden
            
            #line 503 "/helpdesk/PrintPreview.aspx"
__w.Write(">\r\n                                                                                    <" +
"img align=\"absbottom\" src=\"");

#line default
#line hidden
            
            #line 504 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 504 "/helpdesk/PrintPreview.aspx"
__w.Write("images/");

#line default
#line hidden
            
            #line 504 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(noteattach["filename"].ToString())));

#line default
#line hidden
            
            #line 504 "/helpdesk/PrintPreview.aspx"
__w.Write("\" alt=\"\" width=\"16\" height=\"16\" />\r\n                                              " +
"                                      ");

#line default
#line hidden
            
            #line 505 "/helpdesk/PrintPreview.aspx"
// The file name is shortened with the same arguments, 50 and 4, as the ticket-level list, then
// HTML encoded.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Shorten(noteattach["filename"].ToString(), 50, 4)));

#line default
#line hidden
            
            #line 505 "/helpdesk/PrintPreview.aspx"
__w.Write("</a>\r\n                                                                                </" +
"div>\r\n                                                                            ");

#line default
#line hidden
            
            #line 507 "/helpdesk/PrintPreview.aspx"
}
            
            #line default
            #line hidden
            
            #line 507 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                </div>     \r\n      " +
"                                                          </td>\r\n                           " +
"                                 </tr>   \r\n                                                " +
"");

#line default
#line hidden
            
            #line 511 "/helpdesk/PrintPreview.aspx"
                          
                    }
                }
                else if ((int)note["notetype"] == 1) {
            
            #line default
            #line hidden
            
            #line 514 "/helpdesk/PrintPreview.aspx"
// notetype 1 branch, drawn for every viewer regardless of bAgentNotes; it repeats the notetype 2
// layout with different class names.
__w.Write("\r\n            \r\n                                            <div id=" +
"\"notenr");

#line default
#line hidden
            
            #line 516 "/helpdesk/PrintPreview.aspx"
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 516 "/helpdesk/PrintPreview.aspx"
__w.Write("\" data-nid=\"");

#line default
#line hidden
            
            #line 516 "/helpdesk/PrintPreview.aspx"
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 516 "/helpdesk/PrintPreview.aspx"
__w.Write("\">\r\n                                                <img src=\"");

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write("thumbnail.aspx?user=");

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
// Same fallback as in the notetype 2 branch: display name as the user parameter when username is
// empty.
__w.Write(System.Web.HttpUtility.UrlEncode(note["username"].ToString() == "" ? note["name"].ToString() : note["username"].ToString()));

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write("&domain=");

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(note["userdomain"].ToString()));

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write("&size=32&uid=");

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write("&name=");

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(note["name"].ToString()));

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", note["userdomain"].ToString(), note["username"].ToString()));

#line default
#line hidden
            
            #line 517 "/helpdesk/PrintPreview.aspx"
__w.Write("\" style=\"float: left; margin-right: 5px;\" alt=\"\" width=\"32\" height=\"32\" class=\"av" +
"atar\"/>\r\n                                                                <div class=\"notea" +
"rrow");

#line default
#line hidden
            
            #line 518 "/helpdesk/PrintPreview.aspx"
 // A dtype of "-2" adds the outside arrow classes and sets the outsidenote cell class; any other
 // dtype keeps the plain arrow classes and publicnote.
 if (note["dtype"].ToString() == "-2") { 
            
            #line default
            #line hidden
            
            #line 518 "/helpdesk/PrintPreview.aspx"
__w.Write(" notearrowoutside");

#line default
#line hidden
            
            #line 518 "/helpdesk/PrintPreview.aspx"
 } 
            
            #line default
            #line hidden
            
            #line 518 "/helpdesk/PrintPreview.aspx"
__w.Write("\"></div>\r\n                                                                <div class=" +
"\"notearrow2");

#line default
#line hidden
            
            #line 519 "/helpdesk/PrintPreview.aspx"
 if (note["dtype"].ToString() == "-2") { 
            
            #line default
            #line hidden
            
            #line 519 "/helpdesk/PrintPreview.aspx"
__w.Write(" notearrow2outside");

#line default
#line hidden
            
            #line 519 "/helpdesk/PrintPreview.aspx"
 } 
            
            #line default
            #line hidden
            
            #line 519 "/helpdesk/PrintPreview.aspx"
__w.Write("\"></div>\r\n                                                                ");

#line default
#line hidden
            
            #line 520 "/helpdesk/PrintPreview.aspx"
 // The paperclip depends on the note's files table, as for notetype 2 notes.
 if (((DataTable)note["files"]).Rows.Count > 0) { 
            
            #line default
            #line hidden
            
            #line 520 "/helpdesk/PrintPreview.aspx"
__w.Write("<img class=\"paperclip\" alt=\"\" src=\"");

#line default
#line hidden
            
            #line 520 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 520 "/helpdesk/PrintPreview.aspx"
__w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>"); } 
            
            #line default
            #line hidden
            
            #line 520 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                            </td>\r\n               " +
"                                             <td valign=\"top\" class=\"");

#line default
#line hidden
            
            #line 522 "/helpdesk/PrintPreview.aspx"
__w.Write(note["dtype"].ToString() == "-2" ? "outsidenote" : "publicnote");

#line default
#line hidden
            
            #line 522 "/helpdesk/PrintPreview.aspx"
__w.Write("\">\r\n                                                                <div class=\"not" +
"eheader\">\r\n                                                                    ");

#line default
#line hidden
            
            #line 524 "/helpdesk/PrintPreview.aspx"
 // Same three-way choice for the name as in notetype 2: asset-management link, client span, or
 // plain bold text.
 if(GARTATRO.User.Current().IsAgent()){
                                                        if (note["username"].ToString() != "" && note["userdomain"].ToString() != "" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) { 
            
            #line default
            #line hidden
            
            #line 526 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                                    <" +
"a style=\"font-weight: bold; color: #000000;\" href=\"");

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write("user.aspx?username=");

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["username"].ToString()));

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write("&userdomain=");

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"].ToString()));

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write("\" class=\"popup\" rel=\"u||");

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userdomain"].ToString()));

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write("||");

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["username"].ToString()));

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write("\">");

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));

#line default
#line hidden
            
            #line 527 "/helpdesk/PrintPreview.aspx"
__w.Write("</a>\r\n                                                                                ");

#line default
#line hidden
            
            #line 528 "/helpdesk/PrintPreview.aspx"
} else {
            
            #line default
            #line hidden
            
            #line 529 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                                    <s" +
"pan class=\"popup clientname\" href=\"#\" rel=\"hdu||");

#line default
#line hidden
            
            #line 530 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["userid"]));

#line default
#line hidden
            
            #line 530 "/helpdesk/PrintPreview.aspx"
__w.Write("\" style=\"font-weight: bold;\">");

#line default
#line hidden
            
            #line 530 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));

#line default
#line hidden
            
            #line 530 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                                                                                " +
"");

#line default
#line hidden
            
            #line 531 "/helpdesk/PrintPreview.aspx"
 }
                                                    } else {
            
            #line default
            #line hidden
            
            #line 533 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                                <b>");

#line default
#line hidden
            
            #line 534 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(note["name"]));

#line default
#line hidden
            
            #line 534 "/helpdesk/PrintPreview.aspx"
__w.Write("</b>\r\n                                                                            ");

#line default
#line hidden
            
            #line 535 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 535 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                    <span style=\"f" +
"loat: right; margin-right: 5px;\">");

#line default
#line hidden
            
            #line 536 "/helpdesk/PrintPreview.aspx"
 // A bad or null date leaves this span empty through the try/catch, as above.
 try { 
            
            #line default
            #line hidden
            
            #line 537 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)note["date"]).ToString(GARTATRO.User.Current().DateFormat + " HH:mm")));

#line default
#line hidden
            
            #line 537 "/helpdesk/PrintPreview.aspx"
 } catch { } 
            
            #line default
            #line hidden
            
            #line 538 "/helpdesk/PrintPreview.aspx"
__w.Write("</span>\r\n                                                                </div>\r\n    " +
"                                                            <div class=\"notetext\" data" +
"-noteid=\"");

#line default
#line hidden
            
            #line 540 "/helpdesk/PrintPreview.aspx"
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 540 "/helpdesk/PrintPreview.aspx"
__w.Write("\" style=\"overflow: hidden; float: left; width: 95%; margin-top: 2px; margin-left: 2" +
"px;font-size:13px; padding: 10px;\">");

#line default
#line hidden
            
            #line 540 "/helpdesk/PrintPreview.aspx"
// Note text and appendage are written one after the other with no separator, as in notetype 2.
__w.Write(note["note"].ToString());

#line default
#line hidden
            
            #line 540 "/helpdesk/PrintPreview.aspx"
__w.Write(note["appendage"].ToString());

#line default
#line hidden
            
            #line 540 "/helpdesk/PrintPreview.aspx"
__w.Write("</div>\r\n                                                                ");

#line default
#line hidden
            
            #line 541 "/helpdesk/PrintPreview.aspx"
 if (((DataTable)note["files"]).Rows.Count > 0) {
            
            #line default
            #line hidden
            
            #line 541 "/helpdesk/PrintPreview.aspx"
__w.Write("<hr class=\"notedatasplitter\"/>");

#line default
#line hidden
            
            #line 541 "/helpdesk/PrintPreview.aspx"
 }
            
            #line default
            #line hidden
            
            #line 542 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                <div class=\"notefile" +
"s\" style=\"float: right; margin-right: 5px; margin-bottom: 7px;\">\r\n                      " +
"                              ");

#line default
#line hidden
            
            #line 544 "/helpdesk/PrintPreview.aspx"
// File links for notetype 1 notes, built exactly like those for notetype 2, with the note's noteid
// as nid.
foreach (DataRow noteattach in ((DataTable)note["files"]).Rows) { 
            
            #line default
            #line hidden
            
            #line 545 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                        <div class=\"a" +
"ttach\">\r\n                                                                            <a href" +
"=\"HelpdeskActions.aspx?action=getattachement&fileuid=");

#line default
#line hidden
            
            #line 546 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(noteattach["uid"]));

#line default
#line hidden
            
            #line 546 "/helpdesk/PrintPreview.aspx"
__w.Write("&nid=");

#line default
#line hidden
            
            #line 546 "/helpdesk/PrintPreview.aspx"
__w.Write(note["noteid"]);

#line default
#line hidden
            
            #line 546 "/helpdesk/PrintPreview.aspx"
__w.Write("\" ");

#line default
#line hidden
            
            #line 547 "/helpdesk/PrintPreview.aspx"
 // The lightbox attribute is added only when GetIcon returns "picture.png".
 if (GARTATRO.General.GetIcon(noteattach["filename"].ToString()) == "picture.png") { 
            
            #line default
            #line hidden
            
            #line 547 "/helpdesk/PrintPreview.aspx"
__w.Write("rel=\"lightbox\"");

#line default
#line hidden
            
            #line 547 "/helpdesk/PrintPreview.aspx"
 } 
            
            #line default
            #line hidden
            
            #line 547 "/helpdesk/PrintPreview.aspx"
__w.Write(">\r\n                                                                            <img al" +
"ign=\"absbottom\" src=\"");

#line default
#line hidden
            
            #line 548 "/helpdesk/PrintPreview.aspx"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
            
            #line 548 "/helpdesk/PrintPreview.aspx"
__w.Write("images/");

#line default
#line hidden
            
            #line 548 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(noteattach["filename"].ToString())));

#line default
#line hidden
            
            #line 548 "/helpdesk/PrintPreview.aspx"
__w.Write("\" alt=\"\" width=\"16\" height=\"16\"/>\r\n                                                 " +
"                           ");

#line default
#line hidden
            
            #line 549 "/helpdesk/PrintPreview.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Shorten(noteattach["filename"].ToString(), 50, 4)));

#line default
#line hidden
            
            #line 549 "/helpdesk/PrintPreview.aspx"
__w.Write("</a>\r\n                                                                        </d" +
"iv>\r\n                                                                    ");

#line default
#line hidden
            
            #line 551 "/helpdesk/PrintPreview.aspx"
}
            
            #line default
            #line hidden
            
            #line 551 "/helpdesk/PrintPreview.aspx"
__w.Write("\r\n                                                                </div>  " +
"\r\n                                                            </td>\r\n                      " +
"                      </tr>\r\n                                            ");

#line default
#line hidden
            
            #line 554 "/helpdesk/PrintPreview.aspx"
                }
            }
            
            #line default
            #line hidden
            
            #line 556 "/helpdesk/PrintPreview.aspx"
// Closes the notes containers and the notes fieldset after the loop; with a note table whose rows
// are all filtered out, the fieldset is still written with an empty body.
__w.Write("\r\n                                </div>\r\n                            </div>  \r\n" +
"                        </div>\r\n                </fieldset>\r\n            ");

#line default
#line hidden
            
            #line 560 "/helpdesk/PrintPreview.aspx"
}

#line default
#line hidden
        }
    }
}
