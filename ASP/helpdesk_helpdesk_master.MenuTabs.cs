/*
 * Writes the helpdesk menu bar as HTML into the writer it is given. It starts with a ul holding
 * one tab per entry of opentabs, then one tab per entry of filtertabs in ascending key order, then
 * a New Tab item for agents or, in one case, a first-run item, and ends with the closing markup.
 * Negative keys in opentabs stand for fixed tabs (calendar, knowledge base, dashboard, new
 * ticket); keys of zero and above are ticket tabs. Permission and setting checks drop some tabs.
 * The page fields tabid and filterid decide which tab is marked selected, and websiteaccess
 * switches between image-edged tabs and tabs coloured from hdlook.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    ///helpdesk_helpdesk_master 的 ASP.NET 服务器端源。
    ///</summary>
    public partial class helpdesk_helpdesk_master : global::helpdesk_helpdesk {
        
        /// <summary>
        /// Emits the whole bar in one pass, from the opening #menuheader div to its closing divs,
        /// reading page state (opentabs, filtertabs, TicketID, tabid, filterid, websiteaccess,
        /// hdSettings, hdlook, filtercache) and User.Current() as it goes. Output order is fixed:
        /// opentabs entries first, then filter tabs, then the agent or first-run item, then the
        /// closing ul and the optional Add Widgets link. The method returns nothing; every byte
        /// goes through __w, so the markup depends on the order of the writes below and on the
        /// branches each tab takes.
        /// </summary>
        private void @__Renderhdmenubar(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Each chunk of output below is preceded by an End call and then a Begin call naming
            // the master file, so tracing spans follow one another without gaps. In the shown
            // calls the last argument is true before literal markup and false before computed
            // output or code. Keep this pairing when adding writes. The method starts by ending a
            // span and also returns with its last span still open, so the pairing runs across the
            // method's edges as well as inside it.
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 6287, 79, true);
            // Opens #menuheader, an inner div and the ul. The ul's style attribute is left open so
            // the next write can append to it.
            __w.Write("\r\n    <div id=\"menuheader\">\r\n        <div>\r\n            <ul style=\"float:left; ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 6366, 61, false);
            // With websiteaccess true nothing is appended and the style stays as float:left only.
            // Otherwise a 2px top margin and a 12px font size are added. HtmlEncode leaves this
            // fixed text unchanged because it holds no character that HTML escaping touches.
            __w.Write(HttpUtility.HtmlEncode(websiteaccess?"":"margin-top: 2px; font-size: 12px;"));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 6427, 484, true);
            // Closes the style attribute and gives the list the id tickettabs. Every li written
            // below, for opentabs and for filter tabs alike, goes into this one list.
            __w.Write("\" id=\"tickettabs\">\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 6911, 932, false);
            int pageitems = 0;
            // Walks opentabs by index and takes the entry at position j with ElementAt, so tabs
            // come out in opentabs' own enumeration order. Each continue further down drops the
            // current entry and moves on to the next index.
            for(int j = 0; j < opentabs.Count; j++) {
                var tab = new KeyValuePair<int,string>(0, "0");
                if(j == opentabs.Count) {
                    var dt = GARTATRO.DB.ExecuteDataset(          "SELECT subject FROM htblticket WHERE ticketid=@p1",
                                                new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1",TicketID) });
                    if(dt.Rows.Count == 0)
                        continue;
                    tab = new KeyValuePair<int,string>(TicketID, dt.Rows[0][0].ToString());
                }
                else {
                    // The entry's Key is the tab id and also picks the tab kind further down. Its
                    // Value is the text used for ticket tabs, both as the link title and as the
                    // shortened visible label.
                    int toid = opentabs.ElementAt(j).Key;
                    tab = new KeyValuePair<int,string>(toid, opentabs.ElementAt(j).Value);
                }
                // Keys below -4 are new-ticket tabs, and only the one whose key equals the current
                // TicketID is kept. With TicketID -6, a tab -6 is kept while tabs -5 and -7 are
                // skipped. With TicketID zero or positive, the TicketID <= -5 test fails, so every
                // tab below -4 is skipped.
                if(tab.Key < -4 && !(TicketID <= -5 && TicketID==tab.Key))
                    continue;
                // Key -1 is the calendar tab. It needs both IsAgent and the AccessCalendar
                // permission, so a non-agent who holds the permission still does not get the tab.
                // The user object is fetched anew through User.Current() for each test.
                if(tab.Key == -1 && !(GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessCalendar)))
                    continue;
                // Key -4 is the dashboard tab. It is dropped for any user holding the
                // NoHelpdeskPortal permission; unlike the calendar check, being an agent does not
                // matter here.
                if(tab.Key == -4 && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.NoHelpdeskPortal))
                    continue;

                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 7843, 10, true);
                // Each tab that passes the checks above becomes an li. Its optional attributes are
                // written before the tag is closed with the following ">".
                __w.Write("\r\n    <li ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 7853, 23, false);
                // Only the dashboard li gets an id, hddashboardtab, plus position:relative. That
                // makes it the one opentabs item that can be found by a fixed id; other items
                // carry no id on the li.
                if(tab.Key == -4) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 7876, 47, true);
                    __w.Write("id=\"hddashboardtab\" style=\"position: relative;\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 7923, 6, false);
                }
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 7929, 7, true);
                __w.Write(">\r\n    ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 7936, 278, false);
                pageitems++;
                // The knowledge-base tab (key -3) is dropped when kbenabled is false, or when
                // kbagentonly is true and the user is not an agent. Both settings are read from
                // hdSettings as text and go through Boolean.Parse, which accepts only true or
                // false in any letter case (surrounding spaces allowed) and throws a
                // FormatException for anything else, including an empty string.
                if(tab.Key == -3 && (!Boolean.Parse(hdSettings["kbenabled"].ToString()) || (!GARTATRO.User.Current().IsAgent() && Boolean.Parse(hdSettings["kbagentonly"].ToString())))) continue;

                // With websiteaccess the tab is framed by 3x21 edge images: a left edge here and a
                // right edge after the tab body. The selected tab, whose key equals tabid, uses
                // tablw.png and a #FFFFFF bottom border. Every other tab uses tabl.png with a
                // #cccccc border. Without websiteaccess no edge images are written and the tab's
                // shape comes from the body's rounded corners instead.
                if(websiteaccess)
                {
                    if(tab.Key == tabid)
                    {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8214, 43, true);
                        __w.Write("\r\n           <div style=\"margin-left: 4px; ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8257, 22, false);
                        // Ticket tabs, key 0 and above, get display:none in this wrapper's style,
                        // while negative-key tabs stay visible. The same key test is repeated on
                        // the tab body and on the right edge. As a result every visible part of a
                        // ticket tab, including its close control inside the body, starts hidden
                        // in the markup in both websiteaccess modes.
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8279, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8293, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8298, 25, true);
                        __w.Write("\">\r\n           <img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8323, 25, false);
                        // PathPrefix is put in front of every image and page URL in this method.
                        // Edge images, icons, tab links and close links therefore all resolve from
                        // the same base, whichever page uses the master.
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8348, 106, true);
                        __w.Write("images/tablw.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px solid #FFFFFF;\" alt=\"\"/></div>\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8454, 12, false);
                    }
                    else {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8466, 44, true);
                        __w.Write("\r\n            <div style=\"margin-left: 4px; ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8510, 22, false);
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8532, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8546, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8551, 26, true);
                        __w.Write("\">\r\n            <img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8577, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8602, 105, true);
                        __w.Write("images/tabl.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px solid #cccccc;\" alt=\"\"/></div>\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8707, 13, false);
                    }
                }

                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8720, 15, true);
                // Opens the tab body div. Its class and style come next, chosen by websiteaccess
                // and by whether this tab's key equals tabid.
                __w.Write("\r\n\r\n<div \r\n    ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8735, 60, false);
                // There are four attribute sets. With websiteaccess the body gets a tiled
                // background image, tabbackw.png when selected and tabback.png otherwise, a
                // matching bottom border and padding of 3px 5px 0. Without it the body gets a
                // background-color from hdlook (selectedtabcolor or tabcolor), padding of 2px 7px,
                // a 3px right margin and rounded top corners. In every case the class is
                // selectedtab or notselectedtab and the height is 18px.
                if(websiteaccess) {
                    if(tab.Key == tabid) {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8795, 74, true);
                        __w.Write("\r\n            class=\"selectedtab\" style=\"height:18px;background-image:url(");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8869, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8894, 98, true);
                        __w.Write("images/tabbackw.png);border-bottom:1px solid #FFFFFF;padding:3px 5px 0px 5px; position: relative; ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 8992, 22, false);
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9014, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9028, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9033, 11, true);
                        __w.Write("\"\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9044, 12, false);
                    }
                    else {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9056, 77, true);
                        __w.Write("\r\n            class=\"notselectedtab\" style=\"height:18px;background-image:url(");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9133, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9158, 97, true);
                        __w.Write("images/tabback.png);border-bottom:1px solid #cccccc;padding:3px 5px 0px 5px; position: relative; ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9255, 22, false);
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9277, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9291, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9296, 11, true);
                        __w.Write("\"\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9307, 51, false);
                    }
                }
                else {
                    // The colour keys used here match those used for filter tabs later. Changing
                    // selectedtabcolor or tabcolor in hdlook therefore restyles both kinds of tab
                    // at once.
                    if(tab.Key == tabid) {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9358, 70, true);
                        __w.Write("\r\n            class=\"selectedtab\" style=\"height:18px;background-color:");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9428, 31, false);
                        // The colour value comes from hdlook and is HTML-encoded before it is
                        // placed inside the double-quoted style attribute. A stored value
                        // containing a quote therefore cannot end the attribute early.
                        __w.Write(HttpUtility.HtmlEncode(hdlook["selectedtabcolor"]));
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9459, 81, true);
                        __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 0; ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9540, 22, false);
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9562, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9576, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9581, 11, true);
                        __w.Write("\"\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9592, 11, false);
                    }
                    else {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9603, 73, true);
                        __w.Write("\r\n            class=\"notselectedtab\" style=\"height:18px;background-color:");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9676, 23, false);
                        __w.Write(HttpUtility.HtmlEncode(hdlook["tabcolor"]));
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9699, 81, true);
                        __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 0; ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9780, 22, false);
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9802, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9816, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9821, 11, true);
                        __w.Write("\"\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9832, 14, false);
                    }
                }

                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9846, 7, true);
                // Closes the body div's opening tag. The content inside depends on the key range:
                // 0 and above gives a ticket link, -1 the calendar, -3 the knowledge base, -4 the
                // dashboard, and below -4 a new-ticket link. Key -2 matches none of these
                // branches, so its body div gets no link here.
                __w.Write("\r\n>\r\n\r\n");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9853, 22, false);
                if(tab.Key > -1) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9875, 40, true);
                    // A ticket tab link gets the classes opentickettab and selecttab. It also gets
                    // updateabletab when its key differs from tabid, so the selected ticket is the
                    // one ticket tab without that class.
                    __w.Write("\r\n    <a class=\"opentickettab selecttab ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9915, 47, false);
                    __w.Write(HttpUtility.HtmlEncode(tab.Key != tabid ? "updateabletab" : ""));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 9962, 70, true);
                    __w.Write("\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" href=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10032, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10057, 25, true);
                    // The link goes to ticket.aspx with the key as tid, for example
                    // helpdesk/ticket.aspx?tid=42. The key is an int and is written through
                    // TextWriter.Write without encoding, since its text is only digits and a
                    // possible minus sign.
                    __w.Write("helpdesk/ticket.aspx?tid=");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10082, 11, false);
                    __w.Write(tab.Key);
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10093, 9, true);
                    __w.Write("\" title=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10102, 15, false);
                    // The full subject goes into the title attribute, HTML-encoded. Only the
                    // visible label after the icon is shortened.
                    __w.Write(HttpUtility.HtmlEncode(tab.Value));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10117, 47, true);
                    __w.Write("\">\r\n        <img align=\"absbottom\" alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10164, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10189, 48, false);
                    // The icon's file path comes from GetTicketTypeIcon for this ticket id and is
                    // appended to PathPrefix as returned, with no encoding, inside the src
                    // attribute.
                    __w.Write(GARTATRO.WS.HelpdeskActions.GetTicketTypeIcon(tab.Key));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10237, 33, true);
                    __w.Write("\" width=\"16\" height=\"16\"/>&nbsp;#");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10270, 11, false);
                    // The visible label starts with # and the ticket id, then a colon, then the
                    // subject. Ticket 42 shows as #42: followed by its subject text.
                    __w.Write(tab.Key);
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10281, 2, true);
                    __w.Write(": ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10283, 74, false);
                    // Subjects longer than 20 characters are cut to their first 17 plus "...", so
                    // the label is at most 20 characters before encoding. "Printer on floor 3 not
                    // working" (30 characters) becomes "Printer on floor ...", while a subject of
                    // exactly 20 characters is kept whole. The cut happens before HtmlEncode, so
                    // it counts raw characters, and an encoded entity is never split.
                    __w.Write(HttpUtility.HtmlEncode(tab.Value.Length > 20 ? tab.Value.Substring(0,17) + "..." : tab.Value));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10357, 13, true);
                    __w.Write(" \r\n    </a>\r\n");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10370, 36, false);
                } else if(tab.Key == -1) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10406, 99, true);
                    // The fixed tabs (-1, -3 and -4) each link to their own page and show an icon
                    // and a label taken from Tr.Do. They carry no data-id and, because their keys
                    // lie in the range -1 to -4, they get no close control below.
                    __w.Write("\r\n        <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" href=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10505, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10530, 72, true);
                    __w.Write("Calendar/Default.aspx\">\r\n            <img align=\"absbottom\" alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10602, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10627, 46, true);
                    __w.Write("images/cal.png\" width=\"16\" height=\"16\"/>&nbsp;");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10673, 22, false);
                    __w.Write(GARTATRO.Tr.Do("Calendar"));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10695, 17, true);
                    __w.Write("\r\n        </a> \r\n");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 10712, 367, false);
                } else if(tab.Key == -3) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11079, 103, true);
                    __w.Write("\r\n            <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" href=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11182, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11207, 69, true);
                    // The knowledge-base link points at the Knowledgebase/ folder under PathPrefix
                    // rather than at a named page, and uses the cards-stack.png icon.
                    __w.Write("Knowledgebase/\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11276, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11301, 54, true);
                    __w.Write("images/cards-stack.png\" width=\"16\" height=\"16\"/>&nbsp;");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11355, 27, false);
                    __w.Write(GARTATRO.Tr.Do("Knowledgebase"));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11382, 20, true);
                    __w.Write("\r\n            </a>\r\n");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11402, 28, false);
                } else if(tab.Key == -4) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11430, 95, true);
                    __w.Write("\r\n    <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" href=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11525, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11550, 68, true);
                    // The dashboard tab links to helpdesk/default.aspx with the widget.png icon.
                    // Its li is the one that received the hddashboardtab id earlier.
                    __w.Write("helpdesk/default.aspx\">\r\n        <img align=\"absbottom\" alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11618, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11643, 49, true);
                    __w.Write("images/widget.png\" width=\"16\" height=\"16\"/>&nbsp;");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11692, 25, false);
                    __w.Write(GARTATRO.Tr.Do("Dashboard"));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11717, 13, true);
                    __w.Write("\r\n    </a> \r\n");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11730, 28, false);
                } else if(tab.Key < -4) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11758, 95, true);
                    __w.Write("\r\n    <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" href=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11853, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11878, 28, true);
                    // A new-ticket tab passes its own negative key as tid. Tab -6 links to
                    // helpdesk/NewTicket.aspx?tid=-6, with the key HTML-encoded through its string
                    // form. Its label is the Tr.Do text for New Ticket, not the entry's Value.
                    __w.Write("helpdesk/NewTicket.aspx?tid=");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11906, 13, false);
                    __w.Write(HttpUtility.HtmlEncode(tab.Key));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11919, 47, true);
                    __w.Write("\">\r\n        <img align=\"absbottom\" alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11966, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 11991, 53, true);
                    __w.Write("images/startnew16.png\" width=\"16\" height=\"16\"/>&nbsp;");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12044, 26, false);
                    __w.Write(GARTATRO.Tr.Do("New Ticket"));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12070, 12, true);
                    __w.Write("\r\n    </a>\r\n");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12082, 121, false);
                }

                // Close controls go on every tab whose key is outside -1 to -4, meaning ticket
                // tabs (0 and above) and new-ticket tabs (below -4). The selected tab gets a real
                // link back to Tickets.aspx. Every other such tab gets an href of # and carries
                // its key in data-id instead of a URL.
                if(tab.Key != -1 && tab.Key != -2 && tab.Key != -3 && tab.Key != -4) {
                    if(tab.Key == tabid) {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12203, 13, true);
                        __w.Write("\r\n        <a ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12216, 23, false);
                        // Key 0 is given the id newtickettabclose. In the selected branch it keeps
                        // the closingtab class alongside that id; in the non-selected branch
                        // below, the id takes the place of the closetab class.
                        if(tab.Key == 0) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12239, 22, true);
                            __w.Write("id=\"newtickettabclose\"");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12261, 7, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12268, 42, true);
                        __w.Write(" class=\"closingtab\" rel=\"close tab\" href=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12310, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12335, 24, true);
                        // The close URL sends the tab key as c and element 1 of GetPrevTabs() as
                        // fid. Closing selected ticket 42 while GetPrevTabs() gives 3 at index 0
                        // and 7 at index 1 produces helpdesk/Tickets.aspx?c=42&fid=7.
                        __w.Write("helpdesk/Tickets.aspx?c=");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12359, 12, false);
                        __w.Write(tab.Key);
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12371, 5, true);
                        __w.Write("&fid=");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12376, 40, false);
                        // GetPrevTabs() is called again for each selected tab that reaches this
                        // branch. Only index 1 is used here; the filter close link further down
                        // uses index 0.
                        __w.Write(GARTATRO.WS.HelpdeskActions2.GetPrevTabs()[1]);
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12416, 12, true);
                        __w.Write("\"><img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12428, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12453, 97, true);
                        __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left: 4px;\" alt=\"\"/></a>\r\n    ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12550, 13, false);
                    }  else {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12563, 13, true);
                        __w.Write("\r\n        <a ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12576, 23, false);
                        if(tab.Key == 0) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12599, 22, true);
                            __w.Write("id=\"newtickettabclose\"");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12621, 14, false);
                        } else {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12635, 16, true);
                            // Non-selected tabs other than key 0 get the class closetab. This
                            // class, together with the data-id written next, is all that ties the
                            // anchor to its tab, because the href is only #.
                            __w.Write("class=\"closetab\"");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12651, 7, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12658, 35, true);
                        __w.Write(" rel=\"close tab\" href=\"#\" data-id=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12693, 13, false);
                        // The key is HTML-encoded through its string form into data-id, so ticket
                        // 42 renders data-id="42" and new-ticket tab -6 renders data-id="-6".
                        __w.Write(HttpUtility.HtmlEncode(tab.Key));
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12706, 12, true);
                        __w.Write("\"><img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12718, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12743, 97, true);
                        __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left: 4px;\" alt=\"\"/></a>\r\n    ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12840, 11, false);
                    }
                }

                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12851, 16, true);
                // Closes the tab body div. When websiteaccess is on, the right edge image follows
                // as a sibling inside the same li.
                __w.Write("\r\n</div>\r\n\r\n    ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12867, 54, false);
                // Right edges mirror the left ones: tabrw.png with a #FFFFFF border for the
                // selected tab and tabr.png with #cccccc for the others. The same display:none
                // rule applies to ticket tabs.
                if(websiteaccess) {
                    if(tab.Key == tabid) {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12921, 26, true);
                        __w.Write("\r\n            <div style=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12947, 22, false);
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12969, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12983, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 12988, 26, true);
                        __w.Write("\">\r\n            <img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13014, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13039, 106, true);
                        __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" width=\"3\" height=\"21\" alt=\"\"/></div>\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13145, 10, false);
                    } else {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13155, 26, true);
                        __w.Write("\r\n            <div style=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13181, 22, false);
                        if(tab.Key > -1) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13203, 14, true);
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13217, 5, false);
                        }
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13222, 26, true);
                        __w.Write("\">\r\n            <img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13248, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13273, 105, true);
                        __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\" width=\"3\" height=\"21\" alt=\"\"/></div>\r\n        ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13378, 12, false);
                    }
                }

                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13390, 17, true);
                // Closes the li. This ends the markup for one opentabs entry before the loop moves
                // to the next index.
                __w.Write("\r\n    </li>\r\n    ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13407, 143, false);
            }

            // The whole filter-tab loop runs while holding the current user's TabsLock. It
            // iterates a SortedDictionary copy of filtertabs, so entries come out by ascending
            // key: keys 7, 2 and 5 render as 2, 5, 7. The loop enumerates only the copy, although
            // filtertabs.Count is still read inside it. GetPrevTabs() is also called under the
            // same lock.
            lock(GARTATRO.User.Current().TabsLock) {
                foreach(var pair in new SortedDictionary<int, DataRow>(this.filtertabs)) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13550, 19, true);
                    // Each filter tab is an li with the class filtertab and its integer key in
                    // data-fid, written unencoded as digits.
                    __w.Write("\r\n   <li data-fid=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13569, 14, false);
                    __w.Write(pair.Key);
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13583, 20, true);
                    __w.Write("\" class=\"filtertab\">");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13603, 126, false);
                    pageitems++;
                    // Filter tabs use the same edge images as ticket tabs, chosen by comparing
                    // filterid with the key rather than tabid. They never get display:none, so
                    // every filter tab is visible in the markup.
                    if(websiteaccess) {
                        if(filterid == pair.Key) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13729, 67, true);
                            __w.Write("\r\n           <div style=\"margin-left: 4px;\">\r\n           <img src=\"");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13796, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13821, 106, true);
                            __w.Write("images/tablw.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px solid #FFFFFF;\" alt=\"\"/></div>\r\n        ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13927, 39, false);
                        } else {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 13966, 69, true);
                            __w.Write("\r\n            <div style=\"margin-left: 4px;\">\r\n            <img src=\"");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14035, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14060, 105, true);
                            __w.Write("images/tabl.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px solid #cccccc;\" alt=\"\"/></div>\r\n        ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14165, 17, false);
                        }
                    }

                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14182, 21, true);
                    __w.Write("\r\n    <div \r\n        ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14203, 72, false);
                    // The body attributes follow the same four-way pattern as ticket tabs, picking
                    // selectedtab or notselectedtab by filterid. Unlike ticket tabs, no 18px
                    // height is set here.
                    if(websiteaccess) {
                        if(filterid == pair.Key) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14275, 66, true);
                            __w.Write("\r\n                class=\"selectedtab\" style=\"background-image:url(");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14341, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14366, 112, true);
                            __w.Write("images/tabbackw.png);border-bottom:1px solid #FFFFFF;padding:3px 5px 0px 5px; position: relative;\"\r\n            ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14478, 12, false);
                        } else {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14490, 69, true);
                            __w.Write("\r\n                class=\"notselectedtab\" style=\"background-image:url(");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14559, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14584, 111, true);
                            __w.Write("images/tabback.png);border-bottom:1px solid #cccccc;padding:3px 5px 0px 5px; position: relative;\"\r\n            ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14695, 73, false);
                        }
                    }
                    else {
                        if(filterid == pair.Key) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14768, 62, true);
                            __w.Write("\r\n                class=\"selectedtab\" style=\"background-color:");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14830, 31, false);
                            __w.Write(HttpUtility.HtmlEncode(hdlook["selectedtabcolor"]));
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14861, 95, true);
                            __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 0;\"\r\n            ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14956, 13, false);
                        } else {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 14969, 65, true);
                            __w.Write("\r\n                class=\"notselectedtab\" style=\"background-color:");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15034, 23, false);
                            __w.Write(HttpUtility.HtmlEncode(hdlook["tabcolor"]));
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15057, 95, true);
                            __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 0;\"\r\n            ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15152, 17, false);
                        }
                    }

                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15169, 102, true);
                    __w.Write("\r\n    >\r\n    <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" href=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15271, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15296, 26, true);
                    // The link goes to Tickets.aspx with the key as fid. The anchor id is
                    // filtertab followed by the key, for example filtertab5. These ids stay
                    // distinct because they come from distinct dictionary keys.
                    __w.Write("helpdesk/Tickets.aspx?fid=");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15322, 12, false);
                    __w.Write(pair.Key);
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15334, 9, true);
                    __w.Write("\" title=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15343, 74, false);
                    // Non-agents always get the Tr.Do text for My tickets as the link title,
                    // whatever the row holds. Agents get the row's title column, HTML-encoded.
                    __w.Write(HttpUtility.HtmlEncode(!GARTATRO.User.Current().IsAgent() ? GARTATRO.Tr.Do("My tickets") : pair.Value["title"]));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15417, 15, true);
                    __w.Write("\" id=\"filtertab");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15432, 14, false);
                    __w.Write(pair.Key);
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15446, 70, true);
                    __w.Write("\">\r\n        <img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15516, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15541, 7, true);
                    __w.Write("images/");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15548, 191, false);
                    // Non-agents always get layers-stack.png. Agents get book-open-bookmark.png
                    // when the row's filterid text is non-empty and parses to a number above 0,
                    // and bookmark.png otherwise: filterid "12" gives the open book, while "" or
                    // "0" gives the plain bookmark. The && test keeps int.Parse away from the
                    // empty string, but any other non-numeric text would make int.Parse throw.
                    __w.Write(!GARTATRO.User.Current().IsAgent() ? "layers-stack.png" : pair.Value["filterid"].ToString() != "" && int.Parse(pair.Value["filterid"].ToString()) > 0 ? "book-open-bookmark.png" : "bookmark.png");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15739, 9, true);
                    __w.Write("\"/>&nbsp;");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 15748, 278, false);
                    // A title of "0" is checked first and shows the Tr.Do text for New tab, for
                    // agents and non-agents alike. Otherwise non-agents see the My tickets text
                    // and agents see the title. Only this label is HTML-encoded. When filtercache
                    // has the key in string form, a raw span with the count is appended after
                    // encoding: key 5 with filtercache["5"] holding 12 adds " (12)" inside an
                    // otherfilteramount span.
                    __w.Write(HttpUtility.HtmlEncode(pair.Value["title"].ToString() == "0" ? GARTATRO.Tr.Do("New tab") :(!GARTATRO.User.Current().IsAgent() ? GARTATRO.Tr.Do("My tickets") : pair.Value["title"])) + (filtercache.ContainsKey(pair.Key.ToString()) ? " <span class=\"otherfilteramount\"> (" + filtercache[pair.Key.ToString()] + ")</span>" : ""));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16026, 12, true);
                    __w.Write("</a>\r\n\r\n    ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16038, 156, false);
                    // Only agents can close filter tabs, and only while more than one filter tab
                    // exists, so the last remaining one never gets a close control. The selected
                    // filter tab gets a real link. Every other filter tab gets a # anchor in the
                    // else branch.
                    if(filterid == pair.Key && GARTATRO.User.Current().IsAgent() && filtertabs.Count > 1) {
                        int newfilterpid = GARTATRO.WS.HelpdeskActions2.GetPrevTabs()[0];
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16194, 17, true);
                        __w.Write("\r\n      <a href=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16211, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16236, 25, true);
                        __w.Write("helpdesk/Tickets.aspx?cl=");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16261, 13, false);
                        __w.Write(pair.Key);
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16274, 5, true);
                        __w.Write("&fid=");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16279, 45, false);
                        // The link is Tickets.aspx?cl=key&fid=n, where n is GetPrevTabs()[0]
                        // unless that equals this tab's key, in which case it is 0. Closing filter
                        // 5 with index 0 at 3 gives cl=5&fid=3; with index 0 at 5 it gives
                        // cl=5&fid=0.
                        __w.Write(newfilterpid == pair.Key ? 0 : newfilterpid);
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16324, 31, true);
                        __w.Write("\" class=\"closingtab\"><img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16355, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16380, 97, true);
                        __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left: 4px;\" alt=\"\"/></a>\r\n    ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16477, 83, false);
                    } else if(GARTATRO.User.Current().IsAgent() && filtertabs.Count > 1) {
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16560, 68, true);
                        // Non-selected filter tabs get the class closefiltertab, an href of #, and
                        // the key HTML-encoded in data-id, mirroring the closetab anchors on
                        // ticket tabs.
                        __w.Write("\r\n      <a class=\"closefiltertab\" rel=\"close tab\" href=\"#\" data-id=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16628, 14, false);
                        __w.Write(HttpUtility.HtmlEncode(pair.Key));
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16642, 12, true);
                        __w.Write("\"><img src=\"");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16654, 25, false);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16679, 97, true);
                        __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left: 4px;\" alt=\"\"/></a>\r\n    ");
                        __PageInspector_EndRenderTracing(__w);
                        __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16776, 7, false);
                    }

                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16783, 20, true);
                    __w.Write("\r\n    </div>\r\n\r\n    ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16803, 84, false);
                    // Right edges for filter tabs mirror the left ones, tabrw.png when the filter
                    // is selected and tabr.png otherwise. They are written only with
                    // websiteaccess.
                    if(websiteaccess) {
                        if(filterid == pair.Key) {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16887, 43, true);
                            __w.Write("\r\n            <div>\r\n            <img src=\"");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16930, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 16955, 106, true);
                            __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" width=\"3\" height=\"21\" alt=\"\"/></div>\r\n        ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17061, 37, false);
                        } else {
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17098, 43, true);
                            __w.Write("\r\n            <div>\r\n            <img src=\"");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17141, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17166, 105, true);
                            __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\" width=\"3\" height=\"21\" alt=\"\"/></div>\r\n        ");
                            __PageInspector_EndRenderTracing(__w);
                            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17271, 16, false);
                        }
                    }

                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17287, 15, true);
                    // Closes this filter tab's li. After the last entry the lock is released as
                    // the lock block ends.
                    __w.Write("\r\n    </li>  \r\n");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17302, 42, false);
                }
            }

            // Only agents get the New Tab item, a link to Tickets.aspx?newtab=1 with a plus icon.
            // Its title attribute and its visible label are the same Tr.Do text. The else branch
            // below is tried only for non-agents.
            if(GARTATRO.User.Current().IsAgent()) {
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17344, 87, true);
                __w.Write("\r\n        <li style=\"text-shadow: none;\">\r\n                <a class=\"newtablink\" href=\"");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17431, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17456, 114, true);
                __w.Write("helpdesk/Tickets.aspx?newtab=1\" style=\"float: left; height: 16px; margin-left: 5px; padding: 1px 6px 3px;\" title=\"");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17570, 23, false);
                __w.Write(GARTATRO.Tr.Do("New Tab"));
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17593, 60, true);
                __w.Write("\"><img width=\"10\" height=\"10\" align=\"absbottom\" alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17653, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17678, 155, true);
                __w.Write("images/plus.png\" align=\"absbottom\" style=\"float: left; padding-top: 5px;\"/><span style=\"float: left; margin-left: 3px; padding-top: 3px; font-size: 11px;\">");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17833, 23, false);
                __w.Write(GARTATRO.Tr.Do("New Tab"));
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17856, 31, true);
                __w.Write("</span></a>\r\n        </li>\r\n   ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17887, 5, false);
            }
            // while no agent exists: the helpdesk's first run (HDFirstrun.aspx, whose dialog makes the configuring user the first agent, then goes back to ret)
            else if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) && GARTATRO.DB.ExecuteDataset("SELECT TOP 1 agentid FROM htblagents").Rows.Count == 0)
                __w.Write("\r\n        <li><a id=\"hdfirstrun\" href=\"" + GARTATRO.General.PathPrefix() + "helpdesk/HDFirstrun.aspx?ret=" + System.Web.HttpUtility.UrlEncode(Request.RawUrl) + "\">" + GARTATRO.Tr.Do("Helpdesk first run") + "</a></li>");

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17892, 18, true);
            // Ends the ul of tabs. Anything written after this sits beside the list inside the
            // inner div.
            __w.Write("\r\n</ul>\r\n         ");
            // lost with the rest: the start page's way to its widget list, as the dashboard's menu bar has it (its page binds #addc: initTabButtons)
            if (GARTATRO.User.Current().IsAgent() && Page is global::helpdesk_Default) {
                // This link is written straight to __w with no tracing calls of its own, so these
                // chunks fall inside the span opened just before the closing ul. The Tr.Do label
                // and the PathPrefix path are written unencoded.
                __w.Write("<div style=\"float: left;padding-top:3px;\">&nbsp;&nbsp;<span class=\"sml\"><a href=\"#\" id=\"addc\" style=\"cursor: pointer;\"><img src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/plus.png\" width=\"11\" height=\"11\" /> ");
                __w.Write(GARTATRO.Tr.Do("Add Widgets"));
                __w.Write("</a></span></div>");
            }
            // Closes the inner div and then #menuheader, the two divs opened by the first write of
            // the method.
            __w.Write("\r\n        </div>\r\n    </div>\r\n");  // the rest of the markup is not in the first commit: the menu header's end
            __PageInspector_EndRenderTracing(__w);
            // The method returns right after this Begin call, so the last tracing span is still
            // open when control leaves the method.
            __PageInspector_BeginRenderTracing(__w, @"/helpdesk/helpdesk.master", 17910, 6, false);
        }
    }
}
