/*
 * Builds three popup forms for the helpdesk actions page and writes the markup of two of them
 * straight to the response writer. Each builder creates an HtmlForm, stores it in the page's
 * field, sets its id and class, and hands rendering to a delegate, so the form's contents come
 * from hand-written HTML rather than from child controls. The client-selection renderer branches
 * on the "action" request value to choose help text and to decide whether to show an add-user
 * link. For "addccclient" it also queries the database for suggested cc users on the ticket named
 * by "tid". The cc-removal renderer lists the users already linked to that same ticket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;

using GARTATRO;

namespace ASP
{
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
    {
        private HtmlForm __BuildControlselectclientfrm()
        {
            HtmlForm form = new HtmlForm();
            // Stores the new form in the page's selectclientfrm field before configuring it, so
            // other page code can reach the same instance through that field.
            selectclientfrm = form;
            form.ID = "selectclientfrm";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            ((IAttributeAccessor)form).SetAttribute("style", "width: 500px; overflow-x: hidden;");
            // With this delegate set, the form's inner markup comes from __Renderselectclientfrm
            // at render time instead of from child controls.
            form.SetRenderMethodDelegate(new RenderMethod(__Renderselectclientfrm));
            return form;
        }

        /// <summary>
        /// Writes, in order: an optional help box, the search box with previous and next links, an
        /// empty result list, an optional add-user link, optional cc suggestions, and finally the
        /// hidden fields.
        /// </summary>
        private void __Renderselectclientfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\r\n    ");
            // Only one of the two help boxes can appear, because "action" holds a single value per
            // request.
            if (Request["action"] == "mergewithaduser")
            {
                __w.Write("\r\n        <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 5px;\">\r\n            <tr>\r\n                <td valign=\"top\"><img alt=\"\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("css/images/help.png\" /></td>\r\n                <td width=\"86%\" style=\"font-size: 11px; border: none;\">\r\n                    Please select a user that was previously entered by the above user.<br />\r\n                    The user you select will be merged with the above user. The tickets of the selected user will be transferred to the above user and the selected user will be deleted.\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            }
            if (Request["action"] == "transferfromuser")
            {
                __w.Write("\r\n        <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 5px;\">\r\n            <tr>\r\n                <td valign=\"top\"><img alt=\"\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("css/images/help.png\" /></td>\r\n                <td width=\"86%\" style=\"font-size: 11px; border: none;\">\r\n                    Please select the user whom you want to send the tickets to.<br />\r\n                    If the user to whom you want to send the tickets from above user doesn't exist, please create the user first.\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            }
            // The search box's initial value and its rel attribute carry the same hint text. The
            // selectthclient list is written empty, and nothing in this method fills it.
            __w.Write("\r\n    You can search to select the user either by entering the username, email or Domain\\UserName\r\n    <div style=\"margin-right: 5px; height: 30px; margin-top: 3px;\">\r\n        <input type=\"textbox\" style=\"font-family: Verdana; font-size: 11px; width: 350px;\r\n            color: #c2c2c2;\" value=\"Start typing name, email, Domain\\UserName\"\r\n            id=\"txtsearchclient\" name=\"txtsearchclient\" rel=\"Start typing name, email, Domain\\UserName\" />&nbsp;&nbsp;\r\n        <a href=\"#\" id=\"prepa\" class=\"backbtn\"><img src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("css\\images\\back_enabled.png\"/>&nbsp;");
            __w.Write(Tr.Do("Previous"));
            __w.Write("</a>\r\n            <a href=\"#\" id=\"nextpa\" class=\"nextbtn\" style=\"float: right; margin-top: 0px; margin-right: 15px;\">\r\n                ");
            __w.Write(Tr.Do("Next"));
            __w.Write("&nbsp;<img width=\"12\" height=\"12\" align=\"middle\" style=\"margin-right: -1px; margin-left: 5px;\" src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("css\\images\\forward_enabled.png\"/></a>\r\n    </div>\r\n    <dl id=\"selectthclient\" style=\"height: 365px; margin: 0; overflow-x: hidden;overflow-y: auto; border-top: 1px solid #E7E7E7;\">\r\n    </dl>\r\n    ");
            // The add-user link appears only when the action is neither merge nor transfer and the
            // current user holds AlterClient. For example, "addccclient" by a user with that
            // permission shows the link.
            if (Request["action"] != "mergewithaduser" && Request["action"] != "transferfromuser" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterClient))
            {
                __w.Write("\r\n    <div style=\"margin-top: 5px; width: 485px;\">\r\n        <a id=\"addclient\" href=\"");
                __w.Write(General.PathPrefix());
                __w.Write("configuration/helpdeskusers/HelpdeskUsersActions.aspx?action=addclient\" class=\"btn\" title=\"");
                __w.Write(Tr.Do("Add user"));
                __w.Write("\">\r\n            <img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;");
                __w.Write(Tr.Do("Add user"));
                __w.Write("</a> \r\n    </div>\r\n    ");
            }
            __w.Write("\r\n</div>\r\n");
            // Suggestions are built only for the cc-adding action and use the ticket id from "tid"
            // as the query parameter.
            if (Request["action"] == "addccclient")
            {
                // Selects users who wrote notes on the ticket. GROUP BY on userid yields one row
                // per user, which keeps the dictionary Add below from throwing on a duplicate key.
                string sqladdccclient = @"SELECT userid, htblusers.name AS uname, htblusers.email uemail
                                                    FROM htblusers 
                                                    WHERE htblusers.userid IN (SELECT userid FROM htblnotes WHERE ticketid = @p1)
                                                    GROUP BY htblusers.userid, htblusers.name, htblusers.email";
                DataTable dt_addccclient = DB.ExecuteDataset(sqladdccclient, DB.NewDBParameter("@p1", Request["tid"]));
                // Collects ids to exclude: users already related to the ticket, the ticket's
                // sender, and every agent. UNION removes duplicates, and the result column takes
                // the name userid from the first SELECT, which is the column read below.
                string sqladdccticketct = @"SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1 UNION SELECT fromuserid FROM htblticket WHERE ticketid = @p1 UNION SELECT userid FROM htblagents";
                DataTable dt_addccticketct = DB.ExecuteDataset(sqladdccticketct, DB.NewDBParameter("@p1", Request["tid"]));
                // Maps each note writer's id to its row, so the name and email can be looked up
                // for each suggested id.
                Dictionary<int, DataRow> noteUsersById = new Dictionary<int, DataRow>();
                foreach (DataRow r_addccclient in dt_addccclient.Rows)
                {
                    noteUsersById.Add(int.Parse(r_addccclient["userid"].ToString()), r_addccclient);
                }
                var ad1 = dt_addccclient.AsEnumerable().Select(c => c.Field<int>("userid"));
                var ad2 = dt_addccticketct.AsEnumerable().Select(c => c.Field<int>("userid"));
                // Except yields the distinct note-writer ids that are absent from the excluded
                // set. For example, note writers {3,5,7}, a related user 5, sender 3 and agent 1
                // leave only {7}.
                var addd = ad1.Except(ad2);
                // When no ids remain, the whole suggestion block, including its explanatory text,
                // is left out.
                if (addd.Count() > 0)
                {
                    __w.Write("\r\n<div id=\"suggestedclients\" style=\"width: 432px;\">\r\n    <p style=\"margin: 0; padding-top: 5px;\">\r\n        These users also have sent in notes based on this ticket, based on the email ticket contents. This means you can add these users as client(cc) to this ticket. Below you'll find a list with suggested users. \r\n    </p>\r\n    <p style=\"margin: 0; padding: 10px 0;\"><b>");
                    __w.Write(Tr.Do("Suggested"));
                    __w.Write(":</b></p>\r\n            <ul style=\"list-style: none; width: 400px; padding-left: 10px;\" id=\"selectulclient\">\r\n                ");
                    foreach (var dt_addccticketsugg in addd)
                    {
                        // Each suggestion carries the user id both in data-cid and in rel as
                        // "hdu||id". The name and email are HTML-encoded before output.
                        __w.Write("\r\n                <li data-cid=\"");
                        __w.Write(noteUsersById[dt_addccticketsugg]["userid"]);
                        __w.Write("\" class=\"popup\" rel=\"hdu||");
                        __w.Write(noteUsersById[dt_addccticketsugg]["userid"]);
                        __w.Write("\" style=\"width: 400px;\">\r\n                    <span style=\"margin-top: 15px;\">\r\n                        ");
                        __w.Write(HttpUtility.HtmlEncode(noteUsersById[dt_addccticketsugg]["uname"]));
                        __w.Write("</span> \r\n                    <br />\r\n                    <span class=\"selectclientemail\">\r\n                        ");
                        __w.Write(HttpUtility.HtmlEncode(noteUsersById[dt_addccticketsugg]["uemail"]));
                        __w.Write("</span> </li>\r\n                ");
                    }
                    __w.Write("\r\n            </ul>\r\n        </div>\r\n    ");
                }
            }
            // clientid and adclientid start empty. The ticketid field echoes the HTML-encoded
            // "tid" request value.
            __w.Write("\r\n<input type=\"hidden\" id=\"clientid\" name=\"clientid\" />\r\n<input type=\"hidden\" id=\"adclientid\" name=\"adclientid\" />\r\n<input type=\"hidden\" id=\"ticketid\" name=\"ticketid\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(Request["tid"]));
            __w.Write("\" />\r\n");
        }

        /// <summary>
        /// Same build pattern as the client-selection form, but with only the class attribute and
        /// no inline style.
        /// </summary>
        private HtmlForm __BuildControlremoveccclientfrm()
        {
            HtmlForm form = new HtmlForm();
            removeccclientfrm = form;
            form.ID = "removeccclientfrm";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.SetRenderMethodDelegate(new RenderMethod(__Renderremoveccclientfrm));
            return form;
        }

        /// <summary>
        /// Lists every user joined to the ticket through htblticketuserrelation, writing each as a
        /// popup item keyed by user id.
        /// </summary>
        private void __Renderremoveccclientfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\r\n");
            DataTable dt_remccticket = GARTATRO.DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.email, htblusers.name, htblusers.userdomain FROM htblticketuserrelation INNER JOIN 
                                                htblusers ON htblticketuserrelation.userid = htblusers.userid WHERE htblticketuserrelation.ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["tid"]));
            __w.Write("\r\n<ul>\r\n    ");
            foreach (DataRow r_remccticket in dt_remccticket.Rows)
            {
                __w.Write("\r\n    <li class=\"popup\" rel=\"hdu||");
                __w.Write(HttpUtility.HtmlEncode(r_remccticket["userid"]));
                __w.Write("\" data-id=\"");
                __w.Write(HttpUtility.HtmlEncode(r_remccticket["userid"]));
                __w.Write("\"><span\r\n        style=\"margin-top: 15px;\">\r\n        ");
                __w.Write(HttpUtility.HtmlEncode(r_remccticket["name"]));
                __w.Write("&nbsp;");
                // The domain is shown in parentheses only when it is non-empty. A DBNull domain
                // also converts to an empty string and is skipped.
                __w.Write(r_remccticket["userdomain"].ToString() == "" ? "" : "<span style=\"font-size: 11px;\">(" + HttpUtility.HtmlEncode(r_remccticket["userdomain"]) + ")</span>");
                __w.Write("</span><br />\r\n        <span class=\"clientemail\">\r\n            ");
                __w.Write(HttpUtility.HtmlEncode(r_remccticket["email"]));
                __w.Write("</span> </li>\r\n    ");
            }
            // The hidden clients field is written empty.
            __w.Write("\r\n</ul>\r\n<input type=\"hidden\" id=\"clients\" name=\"clients\" />\r\n");
        }

        /// <summary>
        /// Follows the same pattern for the subscriber form, delegating its contents to
        /// __RenderfrmSelectSubscriber.
        /// </summary>
        private HtmlForm __BuildControlfrmSelectSubscriber()
        {
            HtmlForm form = new HtmlForm();
            frmSelectSubscriber = form;
            form.ID = "frmSelectSubscriber";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.SetRenderMethodDelegate(new RenderMethod(__RenderfrmSelectSubscriber));
            return form;
        }
    }
}
