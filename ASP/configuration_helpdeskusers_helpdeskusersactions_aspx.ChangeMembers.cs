/*
 * Renders a form for changing a helpdesk user's group memberships, and builds the page's control
 * tree. The render method writes two multi-select lists. The first lists unused groups, taken from
 * two lists held in shared Application state, sorted by name. The second lists current groups,
 * taken from the Member column of the rows in data. Each option carries a data-uac flag of 1 when
 * its name is in the problem list. The control-tree builder creates fourteen forms, attaches them
 * to the page in a fixed order and installs a render delegate.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Writes the markup for the change-members form to __w, interleaving literal HTML, values
        /// computed per request and blocks of static markup read from the page's UTF-8 resource.
        /// Every write sits between a __PageInspector_EndRenderTracing call and a
        /// __PageInspector_BeginRenderTracing call that names the page path. The method opens with
        /// an End and returns with a Begin left open, so the caller must have opened a span before
        /// calling it and must close the one left open afterwards. parameterContainer is not read
        /// here.
        /// </summary>
        private void __Renderchangemembersfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            // This first End call closes the tracing span that was open when the method was
            // entered, before any markup is written.
            object[] __pinspectorRenderData = {
                    __w};
__PageInspector_EndRenderTracing(__pinspectorRenderData);
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        137445,
                        10,
                        true});
__w.Write("\r\n        ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        137455,
                        420,
                        false});
// Both lists start empty, so when the shared entries are missing the loops below write no options
// and the Contains checks return false.
List<string> possibleGroups = new List<string>();
            List<string> foundIssues = new List<string>();
            // Both Application entries must be present. If only one is set, both lists stay empty
            // and the warning further down is shown.
            if (((Application["foundADgroups"] != null)
                        && (Application["foundADgroupsproblems"] != null)))
            {
                // OrderBy builds a new sorted list, so the list stored in Application state keeps
                // its own order. For example, stored groups "Sales" and "Admins" render as Admins,
                // then Sales. A stored object that is not a List<string> throws
                // InvalidCastException here.
                possibleGroups = ((List<string>)(Application["foundADgroups"])).OrderBy(a => a).ToList();
                // The cast gives back the same list object held in Application state, not a copy.
                // Later Contains checks therefore read the shared list as it stands during this
                // request.
                foundIssues = ((List<string>)(Application["foundADgroupsproblems"]));
            }
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        137875,
                        178,
                        true});
__w.Write("\r\n            \r\n        <table>\r\n            <tr>\r\n                <td valign=\"top" +
                    "\">\r\n                    <b><img width=\"16\" hspace=\"1\" align=\"absbottom\" height=\"" +
                    "16\" alt=\"\" src=\"");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138053,
                        26,
                        false});
// PathPrefix is written between the literal src=" and images/group.png, so the icon path is built
// from that prefix plus the fixed relative path.
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138079,
                        166,
                        true});
__w.Write("images/group.png\">&nbsp;Unused groups:</b>\r\n                    <br />\r\n              " +
                    "      <select multiple=\"multiple\" id=\"possiblegroups\">\r\n                     " +
                    "   ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138245,
                        62,
                        false});
// The loop body starts with an End and finishes with a Begin. Each pass closes the span opened
// just before it, and the span left open after the last pass is closed after the loop. The tracing
// calls stay paired for any number of groups, including none.
foreach (string possibleGroup in possibleGroups)
                        {
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138307,
                        45,
                        true});
__w.Write("\r\n                            <option title=\"");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138352,
                        10,
                        false});
// The group name is HTML-encoded each time it is written into the title attribute, the value
// attribute and the option text. A name containing a quote or an angle bracket therefore cannot
// end the attribute or inject markup.
__w.Write(System.Web.HttpUtility.HtmlEncode(possibleGroup));
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138362,
                        9,
                        true});
__w.Write("\" value=\"");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138371,
                        10,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(possibleGroup));
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138381,
                        12,
                        true});
__w.Write("\" data-uac=\"");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138393,
                        40,
                        false});
// Writes 1 when the exact group name, compared case-sensitively, appears in the problem list, and
// 0 otherwise. With problems ["Admins"], the option Admins gets data-uac="1" and the option Sales
// gets data-uac="0".
__w.Write(foundIssues.Contains(possibleGroup) ? 1 : 0);
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138433,
                        2,
                        true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138435,
                        10,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(possibleGroup));
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138445,
                        39,
                        true});
__w.Write("</option>    \r\n                        ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138484,
                        7,
                        false});
}
// This End closes either the span left open by the last loop pass or, when there were no groups,
// the span opened just before the loop.
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138491,
                        53,
                        true});
__w.Write("\r\n                    </select>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138544,
                        117,
                        false});
// This is the exact opposite of the earlier check. The warning appears only in the case where the
// unused-groups list was left empty because a shared entry was missing. It does not appear when
// the entries exist but hold no groups.
if (((Application["foundADgroups"] == null) 
                                || (Application["foundADgroupsproblems"] == null)))
                        {
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138661,
                        201,
                        true});
__w.Write("\r\n                        <br class=\"clear\"/>\r\n                        <span style=\"colo" +
                                "r: #ff0000; margin-top: 5px; width: 290px; float: left;\">The website eit" +
                                "her has insufficient permissions to scan ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138862,
                        60,
                        false});
// The warning names Active Directory when IsInDomain returns true, and Windows otherwise. The rest
// of the sentence is fixed text.
__w.Write(GARTATRO.NetUtil.IsInDomain() ? "Active Directory" : "Windows");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        138922,
                        80,
                        true});
__w.Write(" groups or there are too many groups to be scanned.</span>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139002,
                        7,
                        false});
}
// This End closes the span opened inside the if block when the warning was written, or the span
// opened before the if when it was skipped.
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139009,
                        531,
                        true});
// Writes 531 bytes of static markup from the page's UTF-8 resource, starting at offset 41817,
// instead of writing an inline string literal. The last argument marks the block as ASCII-only.
WriteUTF8ResourceString(__w, 41817, 531, true);
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139540,
                        26,
                        false});
// The same path prefix is put in front of images/group.png for the Current groups heading icon.
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139566,
                        166,
                        true});
__w.Write("images/group.png\">&nbsp;Current groups:</b>\r\n                    <br />\r\n             " +
                    "       <select multiple=\"multiple\" id=\"currentgroups\">\r\n                        " +
                    " ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139732,
                        65,
                        false});
// Each row of data becomes one option in the currentgroups list, in the order of the rows. Only
// the Member column is read, and a missing Member column throws when the cell is accessed.
foreach (DataRow row in data.Rows) {
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139797,
                        45,
                        true});
__w.Write("\r\n                            <option title=\"");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139842,
                        19,
                        false});
// The Member cell is HTML-encoded as an object value. It is written three times, as the title, the
// value and the visible text, just like the unused-group options.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Member"]));
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139861,
                        9,
                        true});
__w.Write("\" value=\"");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139870,
                        19,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Member"]));
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139889,
                        12,
                        true});
__w.Write("\" data-uac=\"");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139901,
                        49,
                        false});
// The object-typed cell is compared with the string entries of the problem list using object
// equality. A match therefore needs the cell to hold a string equal to an entry. The resulting 1
// or 0 passes through HtmlEncode unchanged.
__w.Write(System.Web.HttpUtility.HtmlEncode((foundIssues.Contains(row["Member"]) ? 1 : 0)));
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139950,
                        2,
                        true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139952,
                        19,
                        false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Member"]));
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        139971,
                        35,
                        true});
__w.Write("</option>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        140006,
                        7,
                        false});
}
// This End closes the span left by the last row or, for an empty table, the span opened before the
// loop.
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        140013,
                        383,
                        true});
// Writes the next block of static markup from the resource, 383 bytes starting at offset 42348.
WriteUTF8ResourceString(__w, 42348, 383, true);
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        140396,
                        26,
                        false});
// A third path prefix is written between two resource blocks. The markup on either side of it
// therefore comes from those blocks, not from inline literals.
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] {
                        __w});
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        140422,
                        376,
                        true});
// Writes the final static markup of the form, 376 bytes from offset 42731, before the closing
// Begin call.
WriteUTF8ResourceString(__w, 42731, 376, true);
__PageInspector_EndRenderTracing(new object[] {
                        __w});
// This Begin is left open on return, so the span it starts is closed by whatever runs after the
// method returns.
__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        140798,
                        7,
                        false});
}

/// <summary>
/// The attribute makes debuggers treat this method as non-user code and step over it.
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
private void __BuildControlTree(configuration_helpdeskusers_helpdeskusersactions_aspx __ctrl) {
                System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl5;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl6;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl7;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl8;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl9;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl10;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl11;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl12;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl13;
                System.Web.UI.HtmlControls.HtmlForm @__ctrl14;
                System.Web.UI.IParserAccessor @__parser;

                 // The page sends its response as UTF-8, which matches the UTF-8 resource blocks
                 // written during rendering.
                 __ctrl.ResponseEncoding = "utf-8";
                 // View state is turned off for the page, so its controls do not carry state
                 // across postbacks in a hidden field.
                 __ctrl.EnableViewState = false;
 // Turns off ASP.NET's check that postback events and values match the controls the page rendered.
 __ctrl.EnableEventValidation = false;
 // Culture initialisation runs before any form is built, so every control below is created under
 // the culture it sets.
 this.InitializeCulture();



                // Each of the fourteen forms is built by its own builder method and then added to
                // the page. The order of the AddParsedSubObject calls fixes their order in the
                // page's Controls collection.
                @__ctrl1 = this.__BuildControlfrmaddteam();


                // The page is used through IParserAccessor so that each form can be added as a
                // parsed child, in the same way as markup that was parsed.
                @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));


                @__parser.AddParsedSubObject(@__ctrl1);


                @__ctrl2 = this.__BuildControladdclientfrm();


                @__parser.AddParsedSubObject(@__ctrl2);


                @__ctrl3 = this.__BuildControlselectuserfrm();


                @__parser.AddParsedSubObject(@__ctrl3);


                @__ctrl4 = this.__BuildControlfrmchangeteams();


                @__parser.AddParsedSubObject(@__ctrl4);


                @__ctrl5 = this.__BuildControlfrmaddpermission();


                @__parser.AddParsedSubObject(@__ctrl5);


                @__ctrl6 = this.__BuildControlfrmchangepermission();


                @__parser.AddParsedSubObject(@__ctrl6);


                @__ctrl7 = this.__BuildControlfrmchangetypes();


                @__parser.AddParsedSubObject(@__ctrl7);


                @__ctrl8 = this.__BuildControlcopyfromagentfrm();


                @__parser.AddParsedSubObject(@__ctrl8);


                @__ctrl9 = this.__BuildControltransferfromagentfrm();


                @__parser.AddParsedSubObject(@__ctrl9);


                @__ctrl10 = this.__BuildControlfrmeditclientdata();


                @__parser.AddParsedSubObject(@__ctrl10);


                @__ctrl11 = this.__BuildControlfrmUploadImg();


                @__parser.AddParsedSubObject(@__ctrl11);


                @__ctrl12 = this.__BuildControlForm3();


                @__parser.AddParsedSubObject(@__ctrl12);


                @__ctrl13 = this.__BuildControloldwebrolesfrm();


                @__parser.AddParsedSubObject(@__ctrl13);


                // The change-members form is built and added last, making it the final child of
                // the page.
                @__ctrl14 = this.__BuildControlchangemembersfrm();


                @__parser.AddParsedSubObject(@__ctrl14);


                // A render delegate replaces the default rendering of the child controls. The
                // page's output is produced by __Render__control1, which receives the page and its
                // controls.
                __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
            }
        }
    }
