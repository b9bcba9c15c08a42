/*
 * Renders the settings fragment for usersettings.aspx: a script block that wires change and click
 * handlers, then a POST form whose selects and checkboxes are pre-marked from the current user's
 * stored preferences, agent mail options and ticket sort order, then an optional logout link.
 * FrameworkInitialize builds a control tree whose one child is the form. The page's render
 * delegate __Render__control1 writes the script and then renders that child, and the form's own
 * delegate __Renderfrmusersettings writes the whole form body. The first construction stores the
 * file dependency list in static fields, and three static MethodInfo fields hold optional tracing
 * helpers whose wrappers do nothing when those helpers cannot be loaded. Nothing here stores a
 * change; the emitted script posts the serialized form back to usersettings.aspx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;

namespace ASP
{
    /// <summary>
    /// Page class for ~/usersettings.aspx. The values it shows, such as dateformat, language,
    /// webusername, agconf, hdSettings and templatetypes, and the frmusersettings field it fills
    /// are inherited through usersettings, so this class only sets up, builds and renders the page.
    /// Implementing IHttpHandler lets ASP.NET pass requests straight to ProcessRequest.
    /// </summary>
    [CompilerGlobalScope()]
    public class usersettings_aspx : global::usersettings, global::System.Web.IHttpHandler {
        
        #line hidden
        /// <summary>
        /// Shared by all instances in the application domain. It stays false until a constructor
        /// has built the dependency list, then becomes true so later constructors skip that work.
        /// If it were reset, the next instance would simply rebuild the same list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Static object passed to SetStringResourcePointer in FrameworkInitialize with an offset
        /// of 0; every instance passes this same field.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped dependency list for the markup file and its code file. The first constructor
        /// builds it, and FrameworkInitialize registers it on every instance through
        /// AddWrappedFileDependencies. An instance's own constructor always runs before its
        /// FrameworkInitialize, so the field is filled before any instance registers it.
        /// </summary>
        private static object @__fileDependencies;
        /// <summary>
        /// Runs once for each page instance, so once per request. It records the app-relative path,
        /// fills the static dependency list only while __initialized is false, and raises the
        /// script timeout. The list is assigned before the flag is set, so if building the list
        /// throws, the flag stays false and the next instance tries again instead of registering an
        /// empty field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public usersettings_aspx() {
            string[] dependencies;
            // An instance property, so it is set on every construction rather than only in the
            // first-time block. It matches the first dependency entry below.
            this.AppRelativeVirtualPath = "~/usersettings.aspx";
            if ((global::ASP.usersettings_aspx.@__initialized == false)) {
                // Two slots: one for the markup file and one for its code file. Adding a third
                // path needs the size raised as well, or the extra assignment throws
                // IndexOutOfRangeException.
                dependencies = new string[2];
                dependencies[0] = "~/usersettings.aspx";
                dependencies[1] = "~/usersettings.aspx.cs";
                // GetWrappedFileDependencies turns the virtual paths into the object that
                // AddWrappedFileDependencies later accepts. Because the result is stored
                // statically, this conversion runs once for the type rather than once per request.
                global::ASP.usersettings_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.usersettings_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 lets a request run about 347 days
            // (30000000 / 86400 ≈ 347.2) before it is stopped. It is assigned on every
            // construction because it applies to the request being served, not to the type.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #line hidden
        /// <summary>
        /// Creates the HtmlForm that holds every settings field, stores it in the inherited
        /// frmusersettings field and returns it to __BuildControlTree, which makes it the page's
        /// only child. The form gets no child controls of its own: its body is text written by the
        /// render delegate attached here. No field inside it is a server control, so none of them
        /// take part in postback or view state handling.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmusersettings() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            #line 19 "..\..\usersettings.aspx"
            this.frmusersettings = @__ctrl;
            // The element id frmusersettings is what the script's selectors and its serialize()
            // calls look up. Renaming it here without changing those strings leaves every handler
            // matching nothing.
            @__ctrl.ID = "frmusersettings";
            // POST and the multipart encoding apply only when the browser submits the form itself.
            // The markup written into this form has no submit control. The script sends
            // $('#frmusersettings').serialize() through $.post, which is URL-encoded whatever
            // Enctype says.
            @__ctrl.Method = "POST";
            @__ctrl.Enctype = "multipart/form-data";
            // With a render delegate set, the form writes its own opening tag, then calls
            // __Renderfrmusersettings with the writer and itself as parameterContainer, then
            // writes its closing tag. Anything placed between those tags has to be added to that
            // method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmusersettings));

            #line 125 "..\..\usersettings.aspx"

            #line default
            #line hidden

            #line 19 "..\..\usersettings.aspx"
            // Attaches tracing data to the form. The numbers continue a chain that runs through
            // the class: __Render__control1 opens its last range at 3296 with 123, and 3296 + 123
            // = 3419. Then 3419 + 87 = 3506, where the first range inside __Renderfrmusersettings
            // starts. The call goes through a wrapper that skips it when the helper is missing.
            __PageInspector_SetTraceData(new object[] {@__ctrl,null,3419,87,false});

            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden
        
        #line 413 "..\..\usersettings.aspx"

        /// <summary>
        /// Writes the form body in document order: the avatar and name header, the general
        /// preference selects, the agent-only mail checkboxes and ticket sort select, the user mail
        /// checkbox, and the dialog buttons. Each stored preference is shown by writing selected or
        /// checked inside the open option or input tag when a comparison holds. The method starts
        /// with an End tracing call and finishes with a Begin call, which is the reverse of the
        /// Begin-then-End pattern around each write in its body.
        /// </summary>
        private void @__Renderfrmusersettings(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {__PageInspector_EndRenderTracing(new object[] {@__w});
            // Each Begin call passes the writer, the path, two integers and a flag. For
            // consecutive calls, the first integer plus the second gives the next call's first
            // integer (here 3506 + 148 = 3654), so the ranges follow one another without gaps. The
            // flag is true before a literal string write and false before a code expression or
            // statement.
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3506,148,true});
            // Opens the header table and leaves the avatar's src attribute open. The seven writes
            // that follow build the rest of the URL, and the literal after them closes the
            // attribute, so those writes must keep their order with nothing written between them.
            @__w.Write("\r\n    \r\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" style=\"padding-" +
                    "bottom:5px;\">\r\n        <tr>\r\n            <td valign=\"middle\"><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3654,26,false});

            #line 423 "..\..\usersettings.aspx"
            // PathPrefix() is written raw at the start of every URL on this page, including image
            // paths, Thumbnail.aspx, the dialog targets and the script's post targets. All of them
            // therefore resolve relative to whatever prefix it returns.
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3680,20,true});
            // Starts the thumbnail query string with the user key. The value is added by the next
            // write, and each later key is joined with an escaped ampersand.
            @__w.Write("Thumbnail.aspx?user=");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3700,56,false});

            #line 423 "..\..\usersettings.aspx"
            // UrlEncode is used because the name becomes a query value: a name such as a&b is
            // written as a%26b, so the ampersand cannot start a new parameter.
            @__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.User.Current().UserName));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3756,12,true});
            // Inside an HTML attribute the ampersand is written as &amp;. Browsers decode it
            // before requesting, which gives Thumbnail.aspx?user=...&domain=...&size=36.
            @__w.Write("&amp;domain=");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3768,58,false});

            #line 423 "..\..\usersettings.aspx"
            // The domain is encoded the same way as the name. An empty domain still writes domain=
            // with no value after it.
            @__w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.User.Current().UserDomain));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3826,12,true});
            // size=36 matches the width and height attributes written after the URL. Changing one
            // without the others makes the browser scale the returned image.
            @__w.Write("&amp;size=36");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3838,137,false});

            #line 423 "..\..\usersettings.aspx"
            // Whatever GetUserImageVersion returns is appended straight after size=36 with no
            // separator. It must therefore be empty or begin with its own query syntax: a bare 5
            // would turn the size into 365. The ID is converted with ToString() because the call
            // takes three strings.
            @__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion(GARTATRO.User.Current().UserID.ToString(), GARTATRO.User.Current().UserDomain, GARTATRO.User.Current().UserName));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3975,128,true});
            // Closes the src attribute and fixes the avatar at 36 by 36 pixels. The name cell
            // takes the rest of the row's width but is capped at 130 pixels by max-width.
            @__w.Write("\" width=\"36\" height=\"36\" class=\"avatar\" /></td>\r\n            <td width" +
                    "=\"100%\" valign=\"middle\" style=\"max-width: 130px;\"><strong>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4103,16,false});

            #line 424 "..\..\usersettings.aspx"
            // webusername is HtmlEncoded because it is element text: a value such as <b> is shown
            // as those characters instead of becoming markup.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(webusername));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4119,105,true});
            // Closes the header table and opens the preferences table. This table sits directly
            // inside the form, so its selects match the script's '#frmusersettings > table select'
            // handler, and changing any of them posts the form and reloads.
            @__w.Write("</strong></td>\r\n        </tr>\r\n    </table>    \r\n    \r\n    <table>\r\n        <t" +
                    "r>\r\n            <td><label>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4224,27,false});

            #line 429 "..\..\usersettings.aspx"
            // The label text is whatever Tr.Do returns for the English literal, written as it
            // comes. The following literal adds the colon and a non-breaking space.
            @__w.Write(GARTATRO.Tr.Do("Date format"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4251,164,true});
            // The select names dateformat, firstdayoftheweek, language and sortascending become
            // the keys that serialize() sends, so any code reading the posted form has to use
            // these exact names.
            @__w.Write(":&nbsp; </label></td>\r\n            <td>\r\n                 <select name=\"da" +
                    "teformat\" id=\"dateformat\" style=\"width: 125px;\">\r\n                      <o" +
                    "ption value=\"1\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4415,36,false});

            #line 432 "..\..\usersettings.aspx"
            // Selection compares the stored pattern text, not the option value: a stored
            // "MM/dd/yyyy" marks option 2. A stored value that matches none of the three patterns
            // leaves no option marked. The browser then shows the first option, dd/MM/yyyy, even
            // though that is not what is stored.
            if (dateformat == "dd/MM/yyyy") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4451,19,true});
            // The attribute is written inside the still-open option tag; the literal after the
            // closing brace supplies the > that ends the tag.
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4470,7,false});

            #line 432 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4477,62,true});
            // The posted values are 1, 2 and 3, while the comparisons use the pattern text. The
            // pairing has to stay in step: 1 for dd/MM/yyyy, 2 for MM/dd/yyyy, 3 for yyyy-MM-dd.
            @__w.Write(">dd/MM/yyyy</option>\r\n                      <option value=\"2\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4539,36,false});

            #line 433 "..\..\usersettings.aspx"
            if (dateformat == "MM/dd/yyyy") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4575,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4594,7,false});

            #line 433 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4601,62,true});
            @__w.Write(">MM/dd/yyyy</option>\r\n                      <option value=\"3\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4663,36,false});

            #line 434 "..\..\usersettings.aspx"
            // The three tests are separate ifs against one string, and no string can equal two
            // different patterns, so at most one option carries selected.
            if (dateformat == "yyyy-MM-dd") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4699,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4718,7,false});

            #line 434 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4725,121,true});
            @__w.Write(">yyyy-MM-dd</option>\r\n                 </select>\r\n            </td>\r\n        " +
                    "</tr>\r\n        <tr>\r\n            <td><label>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4846,37,false});

            #line 438 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("First day of the week"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",4883,178,true});
            // firstdayoftheweek is the posted key for this select. Its options are written in
            // Monday-to-Sunday order with values 1 to 6 and then 0.
            @__w.Write(":&nbsp; </label></td>\r\n            <td>\r\n                 <select name=\"fi" +
                    "rstdayoftheweek\" id=\"firstdayoftheweek\" style=\"width: 125px;\">\r\n            " +
                    "          <option value=\"1\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5061,47,false});

            #line 441 "..\..\usersettings.aspx"
            // Firstdayofweek is compared as an integer: 1 to 6 for Monday to Saturday and 0 for
            // Sunday, the same numbering System.DayOfWeek uses. A stored 7 or -1 matches no
            // option, so the browser shows Monday, the first option, as chosen.
            if (GARTATRO.User.Current().Firstdayofweek == 1) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5108,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5127,7,false});

            #line 441 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5134,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5135,22,false});

            #line 441 "..\..\usersettings.aspx"
            // Day names are written as Tr.Do returns them, without HtmlEncode. Only the option
            // value is posted, not this text.
            @__w.Write(GARTATRO.Tr.Do("Monday"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5157,51,true});
            @__w.Write("</option>\r\n                      <option value=\"2\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5208,47,false});

            #line 442 "..\..\usersettings.aspx"
            // User.Current() is called again for every comparison, seven times for this select
            // alone. Holding the result in a local would give the same output, provided repeated
            // calls return the same user.
            if (GARTATRO.User.Current().Firstdayofweek == 2) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5255,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5274,7,false});

            #line 442 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5281,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5282,23,false});

            #line 442 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Tuesday"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5305,51,true});
            @__w.Write("</option>\r\n                      <option value=\"3\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5356,47,false});

            #line 443 "..\..\usersettings.aspx"
            if (GARTATRO.User.Current().Firstdayofweek == 3) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5403,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5422,7,false});

            #line 443 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5429,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5430,25,false});

            #line 443 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Wednesday"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5455,51,true});
            @__w.Write("</option>\r\n                      <option value=\"4\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5506,47,false});

            #line 444 "..\..\usersettings.aspx"
            if (GARTATRO.User.Current().Firstdayofweek == 4) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5553,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5572,7,false});

            #line 444 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5579,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5580,24,false});

            #line 444 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Thursday"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5604,51,true});
            @__w.Write("</option>\r\n                      <option value=\"5\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5655,47,false});

            #line 445 "..\..\usersettings.aspx"
            if (GARTATRO.User.Current().Firstdayofweek == 5) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5702,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5721,7,false});

            #line 445 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5728,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5729,22,false});

            #line 445 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Friday"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5751,51,true});
            @__w.Write("</option>\r\n                      <option value=\"6\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5802,47,false});

            #line 446 "..\..\usersettings.aspx"
            if (GARTATRO.User.Current().Firstdayofweek == 6) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5849,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5868,7,false});

            #line 446 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5875,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5876,24,false});

            #line 446 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Saturday"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5900,51,true});
            // Sunday has value 0 but is listed after Saturday, so list position and value differ;
            // the value cannot be derived from an option's index.
            @__w.Write("</option>\r\n                      <option value=\"0\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5951,47,false});

            #line 447 "..\..\usersettings.aspx"
            if (GARTATRO.User.Current().Firstdayofweek == 0) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",5998,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6017,7,false});

            #line 447 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6024,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6025,22,false});

            #line 447 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Sunday"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6047,85,true});
            // The row's opening tag is left open here so that the next test can insert a style
            // attribute before the following literal closes it with >.
            @__w.Write("</option>\r\n                 </select>\r\n            </td>\r\n        </tr>" +
                    "\r\n        <tr ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6132,53,false});

            #line 452 "..\..\usersettings.aspx"
            // The language row gets display: none when the Language enum declares fewer than two
            // names. The test counts enum names, not the enabled entries listed below: an enum
            // with three names but only one enabled entry still shows the row.
            if (System.Enum.GetNames(typeof(GARTATRO.Enums.Language)).Length < 2) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6185,22,true});
            // Hiding the row does not remove the select from the form, so serialize() still posts
            // the language value while the row is hidden.
            @__w.Write("style=\"display: none;\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6207,5,false});

            #line 452 "..\..\usersettings.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6212,26,true});
            @__w.Write(">\r\n            <td><label>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6238,24,false});

            #line 453 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Language"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6262,139,true});
            // The language select is filled by the loop that follows. When no entries are enabled,
            // it is written with no options at all.
            @__w.Write(":&nbsp; </label></td>\r\n            <td>\r\n                <select name=\"" +
                    "language\" id=\"language\" style=\"width: 125px;\">\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6401,163,false});

            #line 456 "..\..\usersettings.aspx"
                     // The cached item is cast to Dictionary<int, LanguageModel>. An item of any
                     // other type throws InvalidCastException; a null item casts to null, and
                     // Where then throws ArgumentNullException. Only entries whose Enabled is true
                     // become options, in the dictionary's enumeration order.
                     foreach (var lang in ((System.Collections.Generic.Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x => x.Value.Enabled)) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6564,41,true});
            // Each enabled entry writes one option: the value attribute, an optional selected,
            // then the display text, in that order.
            @__w.Write("\r\n                        <option value=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6605,15,false});

            #line 457 "..\..\usersettings.aspx"
                                   // The dictionary key is written as the option value, so the key
                                   // is what gets posted for the chosen language.
                                   @__w.Write(lang.Key);

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6620,2,true});
            @__w.Write("\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6622,42,false});

            #line 457 "..\..\usersettings.aspx"
                                      // The key is compared with the inherited language value cast
                                      // to int, so an enum member numbered 2 selects the entry
                                      // keyed 2. If the current language is disabled or not in the
                                      // cache, no option is marked and the first enabled entry
                                      // appears chosen.
                                      if (lang.Key == (int)language) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6664,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6683,7,false});

            #line 457 "..\..\usersettings.aspx"
                                                                                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6690,27,true});
            @__w.Write(">\r\n                        ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6717,83,false});

            #line 458 "..\..\usersettings.aspx"
                   // Uses Name when it has text and falls back to EnglishName when Name is null or
                   // empty. The chosen text is written without HtmlEncode.
                   @__w.Write(string.IsNullOrEmpty(lang.Value.Name) ? lang.Value.EnglishName : lang.Value.Name);

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6800,33,true});
            @__w.Write("</option>  \r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6833,7,false});

            #line 459 "..\..\usersettings.aspx"
                     }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6840,104,true});
            // Closes the language row and opens the sort row, whose label depends on the user's
            // role.
            @__w.Write("\r\n                </select>    \r\n            </td>\r\n        </tr>\r\n        <tr" +
                    ">\r\n            <td><label>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",6944,89,false});

            #line 463 "..\..\usersettings.aspx"
            // Agents get a label that names notes and history, other users one that names notes
            // only. The select below is the same for both.
            @__w.Write(GARTATRO.User.Current().IsAgent() ? GARTATRO.Tr.Do("Note/history sorting") : GARTATRO.Tr.Do("Note sorting"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7033,167,true});
            // sortascending posts 1 for ascending and 0 for descending, the option values written
            // below.
            @__w.Write(":&nbsp; </label></td>\r\n            <td>\r\n                <select name=\"s" +
                    "ortascending\" id=\"sortascending\" style=\"width: 125px;\">\r\n                 " +
                    "   <option value=\"1\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7200,42,false});

            #line 466 "..\..\usersettings.aspx"
                    // SortAscending is a bool and the two tests are exact negations, so exactly
                    // one option, value 1 or value 0, carries selected on every render.
                    if (GARTATRO.User.Current().SortAscending) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7242,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7261,5,false});

            #line 466 "..\..\usersettings.aspx"
                                                   }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7266,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7267,25,false});

            #line 466 "..\..\usersettings.aspx"
                                                                                                     @__w.Write(GARTATRO.Tr.Do("Ascending"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7292,49,true});
            @__w.Write("</option>\r\n                    <option value=\"0\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7341,43,false});

            #line 467 "..\..\usersettings.aspx"
                    if (!GARTATRO.User.Current().SortAscending) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7384,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7403,5,false});

            #line 467 "..\..\usersettings.aspx"
                                                    }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7408,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7409,26,false});

            #line 467 "..\..\usersettings.aspx"
                                                                                                      @__w.Write(GARTATRO.Tr.Do("Descending"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7435,95,true});
            // Closes the preferences table. After this, only the agent ticket sort table adds a
            // select that the change handler watches.
            @__w.Write("</option>\r\n                </select>    \r\n            </td>\r\n        </tr>\r\n" +
                    "    </table> \r\n    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7530,44,false});

            #line 472 "..\..\usersettings.aspx"
      // First of three IsAgent blocks. It covers the Agent options heading, the mail checkbox
      // table and the User options heading. Non-agents go straight to the NoMailAsUser table and
      // see no heading before it.
      if (GARTATRO.User.Current().IsAgent()) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7574,81,true});
            // Float and margin place the heading to the left above the table. The break class
            // clear written after the table ends the floats before the next heading.
            @__w.Write("\r\n        <br/>\r\n        <label style=\"float: left; margin-bottom: 5px;\"><str" +
                    "ong>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7655,28,false});

            #line 474 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.Tr.Do("Agent options"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7683,197,true});
            // Each checkbox's id and name match the agconf column it is read from, e.g.
            // emailoncreation. Each is an input inside #frmusersettings, so toggling one fires the
            // script's input handler, which posts to the agentmails action without reloading.
            @__w.Write(":</strong></label>\r\n        <table style=\"float: left; width: 100%;\" id=\"ag" +
                    "entoptionstbl\">\r\n            <tr>\r\n                <td><input type=\"checkbox\"" +
                    " id=\"emailoncreation\" name=\"emailoncreation\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7880,70,false});

            #line 479 "..\..\usersettings.aspx"
                                                                                    // Reads the first row of agconf, so the table needs
                                                                                    // at least one row. Each value's text must be
                                                                                    // accepted by bool.Parse, which takes only True or
                                                                                    // False in any letter case with surrounding spaces
                                                                                    // allowed. A DBNull value becomes an empty string
                                                                                    // and throws FormatException.
                                                                                    if (bool.Parse(agconf.Rows[0]["emailoncreation"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7950,17,true});
            // The box is checked when the column is true. The label reads Don't email, so a
            // checked box means this mail is switched off for the agent.
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7967,5,false});

            #line 479 "..\..\usersettings.aspx"
                                                                                                                                                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",7972,58,true});
            // The label's for attribute ties the text to the checkbox by id, so clicking the text
            // toggles the box and fires the same change event.
            @__w.Write("/></td>\r\n                <td><label for=\"emailoncreation\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8030,54,false});

            #line 480 "..\..\usersettings.aspx"
                                                          // The label text is passed through Tr.Do like every
                                                          // other fixed text on the page.
                                                          @__w.Write(GARTATRO.Tr.Do("Don't email template on ticket creation"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8084,57,true});
            @__w.Write("</label></td>\r\n                <td>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8141,63,false});

            #line 481 "..\..\usersettings.aspx"
                     // The warning icon is written only when templatetypes has no key 7, the key
                     // this row pairs with its ticket-creation warning text.
                     if (!templatetypes.ContainsKey(7)) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8204,98,true});
            // The icon's style attribute is left open after 'top: -2px; ' so the next test can add
            // display: none inside it. The literal that follows closes the attribute.
            @__w.Write("\r\n                        <img align=\"absmiddle\" class=\"infoIcon\" style=\"cu" +
                    "rsor: help; top: -2px; ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8302,70,false});

            #line 482 "..\..\usersettings.aspx"
                                                          // The icon is hidden when the same column is true,
                                                          // that is, when this mail is already switched off
                                                          // and missing templates do not matter. Example: with
                                                          // no key 7 and emailoncreation false, the warning is
                                                          // visible; with no key 7 and emailoncreation true,
                                                          // the icon is written but hidden.
                                                          if (bool.Parse(agconf.Rows[0]["emailoncreation"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8372,14,true});
            @__w.Write("display: none;");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8386,5,false});

            #line 482 "..\..\usersettings.aspx"
                                                                                                                                                      }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8391,7,true});
            @__w.Write("\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8398,25,false});

            #line 482 "..\..\usersettings.aspx"
                                                                                 @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8423,50,true});
            // Opens the title attribute, so the warning text written next appears as the icon's
            // hover text.
            @__w.Write("images/warning.gif\" width=\"16\" height=\"16\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8473,119,false});

            #line 482 "..\..\usersettings.aspx"
                                                                                                                                                                                                      // UCaseFirst is applied to the text Tr.Do returns,
                                                                                                                                                                                                      // and the next literal appends a period before it
                                                                                                                                                                                                      // closes the attribute and the img tag.
                                                                                                                                                                                                      @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("WARNING: There are no templates for E-mails informing agents of ticket creation yet")));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8592,26,true});
            @__w.Write(".\"/>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8618,7,false});

            #line 483 "..\..\usersettings.aspx"
                     }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8625,149,true});
            // Starts the assignment row, which repeats the creation row's pattern: checkbox,
            // label, then the conditional warning cell.
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td" +
                    "><input type=\"checkbox\" id=\"emailonassigned\" name=\"emailonassigned\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8774,70,false});

            #line 486 "..\..\usersettings.aspx"
                                                                                    // emailonassigned is parsed with the same first-row
                                                                                    // and bool.Parse rules as emailoncreation.
                                                                                    if (bool.Parse(agconf.Rows[0]["emailonassigned"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8844,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8861,5,false});

            #line 486 "..\..\usersettings.aspx"
                                                                                                                                                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8866,58,true});
            @__w.Write("/></td>\r\n                <td><label for=\"emailonassigned\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8924,56,false});

            #line 487 "..\..\usersettings.aspx"
                                                         @__w.Write(GARTATRO.Tr.Do("Don't email template when ticket assigned"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",8980,57,true});
            @__w.Write("</label></td>\r\n                <td>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9037,63,false});

            #line 488 "..\..\usersettings.aspx"
                     // Key 3 pairs with the assignment row. The warning is written when key 3 is
                     // absent and hidden when emailonassigned is true.
                     if (!templatetypes.ContainsKey(3)) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9100,98,true});
            @__w.Write("\r\n                        <img align=\"absmiddle\" class=\"infoIcon\" style=\"cu" +
                    "rsor: help; top: -2px; ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9198,70,false});

            #line 489 "..\..\usersettings.aspx"
                                                          if (bool.Parse(agconf.Rows[0]["emailonassigned"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9268,14,true});
            @__w.Write("display: none;");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9282,5,false});

            #line 489 "..\..\usersettings.aspx"
                                                                                                                                                      }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9287,7,true});
            @__w.Write("\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9294,25,false});

            #line 489 "..\..\usersettings.aspx"
                                                                                 @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9319,50,true});
            @__w.Write("images/warning.gif\" width=\"16\" height=\"16\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9369,122,false});

            #line 489 "..\..\usersettings.aspx"
                                                                                                                                                                                                      // This text names ticket assignments, matching the
                                                                                                                                                                                                      // key 3 check above; each template row carries its
                                                                                                                                                                                                      // own warning wording.
                                                                                                                                                                                                      @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("WARNING: There are no templates for E-mails informing agents of ticket assignments yet")));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9491,26,true});
            @__w.Write(".\"/>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9517,7,false});

            #line 490 "..\..\usersettings.aspx"
                     }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9524,155,true});
            // Starts the status-change row, third of the four rows that carry a template warning
            // cell.
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td" +
                    "><input type=\"checkbox\" id=\"emailonstatechange\" name=\"emailonstatechange\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9679,73,false});

            #line 493 "..\..\usersettings.aspx"
                                                                                       if (bool.Parse(agconf.Rows[0]["emailonstatechange"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9752,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9769,5,false});

            #line 493 "..\..\usersettings.aspx"
                                                                                                                                                                                                    }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9774,61,true});
            @__w.Write("/></td>\r\n                <td><label for=\"emailonstatechange\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9835,52,false});

            #line 494 "..\..\usersettings.aspx"
                                                             @__w.Write(GARTATRO.Tr.Do("Don't email template on status change"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9887,57,true});
            @__w.Write("</label></td>\r\n                <td>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",9944,64,false});

            #line 495 "..\..\usersettings.aspx"
                     // Key 10 pairs with the status-change row. Its warning text says mails will
                     // never be sent on status changes, while the creation and assignment texts
                     // say no templates exist yet.
                     if (!templatetypes.ContainsKey(10)) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10008,98,true});
            @__w.Write("\r\n                        <img align=\"absmiddle\" class=\"infoIcon\" style=\"cu" +
                    "rsor: help; top: -2px; ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10106,73,false});

            #line 496 "..\..\usersettings.aspx"
                                                          if (bool.Parse(agconf.Rows[0]["emailonstatechange"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10179,14,true});
            @__w.Write("display: none;");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10193,5,false});

            #line 496 "..\..\usersettings.aspx"
                                                                                                                                                         }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10198,7,true});
            @__w.Write("\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10205,25,false});

            #line 496 "..\..\usersettings.aspx"
                                                                                 @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10230,50,true});
            @__w.Write("images/warning.gif\" width=\"16\" height=\"16\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10280,132,false});

            #line 496 "..\..\usersettings.aspx"
                                                                                                                                                                                                      @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("WARNING: There are no templates for this option, so E-mails will never be sent on status changes")));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10412,26,true});
            @__w.Write(".\"/>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10438,7,false});

            #line 497 "..\..\usersettings.aspx"
                     }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10445,156,true});
            // Starts the team-change row, the last of the four rows with a template warning cell.
            @__w.Write("\r\n                </td>   \r\n            </tr>\r\n            <tr>\r\n                " +
                    "<td><input type=\"checkbox\" id=\"emailonteamchange\" name=\"emailonteamchange\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10601,72,false});

            #line 500 "..\..\usersettings.aspx"
                                                                                      if (bool.Parse(agconf.Rows[0]["emailonteamchange"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10673,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10690,5,false});

            #line 500 "..\..\usersettings.aspx"
                                                                                                                                                                                                   }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10695,60,true});
            @__w.Write("/></td>\r\n                <td><label for=\"emailonteamchange\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10755,57,false});

            #line 501 "..\..\usersettings.aspx"
                                                            @__w.Write(GARTATRO.Tr.Do("Don't email template on ticket team change"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10812,57,true});
            @__w.Write("</label></td>\r\n                <td>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10869,63,false});

            #line 502 "..\..\usersettings.aspx"
                     // Key 8 pairs with the team-change row and follows the same rule: written
                     // when the key is absent, hidden when emailonteamchange is true.
                     if (!templatetypes.ContainsKey(8)) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",10932,98,true});
            @__w.Write("\r\n                        <img align=\"absmiddle\" class=\"infoIcon\" style=\"cu" +
                    "rsor: help; top: -2px; ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11030,72,false});

            #line 503 "..\..\usersettings.aspx"
                                                          if (bool.Parse(agconf.Rows[0]["emailonteamchange"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11102,14,true});
            @__w.Write("display: none;");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11116,5,false});

            #line 503 "..\..\usersettings.aspx"
                                                                                                                                                      }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11121,7,true});
            @__w.Write("\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11128,25,false});

            #line 503 "..\..\usersettings.aspx"
                                                                                 @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11153,50,true});
            @__w.Write("images/warning.gif\" width=\"16\" height=\"16\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11203,130,false});

            #line 503 "..\..\usersettings.aspx"
                                                                                                                                                                                                      @__w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("WARNING: There are no templates for this option, so E-mails will never be sent on team changes")));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11333,26,true});
            @__w.Write(".\"/>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11359,7,false});

            #line 504 "..\..\usersettings.aspx"
                     }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11366,149,true});
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td" +
                    "><input type=\"checkbox\" id=\"emailonmyupdate\" name=\"emailonmyupdate\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11515,70,false});

            #line 507 "..\..\usersettings.aspx"
                                                                                    // The my-update, agent-update and client-update rows
                                                                                    // have a checkbox and a label but no template test,
                                                                                    // so each has two cells where the four rows above
                                                                                    // have three.
                                                                                    if (bool.Parse(agconf.Rows[0]["emailonmyupdate"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11585,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11602,5,false});

            #line 507 "..\..\usersettings.aspx"
                                                                                                                                                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11607,58,true});
            @__w.Write("/></td>\r\n                <td><label for=\"emailonmyupdate\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11665,40,false});

            #line 508 "..\..\usersettings.aspx"
                                                         @__w.Write(GARTATRO.Tr.Do("Don't email on my updates"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11705,148,true});
            @__w.Write("</label></td>   \r\n            </tr>\r\n            <tr>\r\n                <td><i" +
                    "nput type=\"checkbox\" id=\"emailonagentupdate\" name=\"emailonagentupdate\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11853,73,false});

            #line 511 "..\..\usersettings.aspx"
                                                                                        // Each column is parsed every time it is used. The
                                                                                        // four template rows parse their column twice, once
                                                                                        // for checked and once for the icon's display, and
                                                                                        // both reads come from the same row, so checked and
                                                                                        // hidden always agree.
                                                                                        if (bool.Parse(agconf.Rows[0]["emailonagentupdate"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11926,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11943,5,false});

            #line 511 "..\..\usersettings.aspx"
                                                                                                                                                                                                 }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",11948,61,true});
            @__w.Write("/></td>\r\n                <td><label for=\"emailonagentupdate\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12009,57,false});

            #line 512 "..\..\usersettings.aspx"
                                                          @__w.Write(GARTATRO.Tr.Do("Don't email on another agent ticket update"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12066,150,true});
            @__w.Write("</label></td>   \r\n            </tr>\r\n            <tr>\r\n                <td><i" +
                    "nput type=\"checkbox\" id=\"emailonclientupdate\" name=\"emailonclientupdate\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12216,74,false});

            #line 515 "..\..\usersettings.aspx"
                                                                                        // The column and id say client while the label text
                                                                                        // says user; both refer to the one
                                                                                        // emailonclientupdate field that is posted.
                                                                                        if (bool.Parse(agconf.Rows[0]["emailonclientupdate"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12290,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12307,5,false});

            #line 515 "..\..\usersettings.aspx"
                                                                                                                                                                                                 }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12312,62,true});
            @__w.Write("/></td>\r\n                <td><label for=\"emailonclientupdate\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12374,48,false});

            #line 516 "..\..\usersettings.aspx"
                                                          @__w.Write(GARTATRO.Tr.Do("Don't email on user ticket update"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12422,49,true});
            // Closes the last mail row. Whether a shortcuts row follows depends on hdSettings.
            @__w.Write("</label></td>   \r\n            </tr>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12471,80,false});

            #line 519 "..\..\usersettings.aspx"
             // The shortcuts row is written only when the first row of hdSettings has a shortcuts
             // value that parses as true. When it is false, no shortcuts input exists and
             // serialize() sends nothing for it.
             if (bool.Parse(hdSettings.Rows[0]["shortcuts"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12551,103,true});
            @__w.Write("\r\n                <tr>\r\n                    <td><input type=\"checkbox\" " +
                    "id=\"shortcuts\" name=\"shortcuts\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12654,64,false});

            #line 521 "..\..\usersettings.aspx"
                                                                     // The checked state comes from the agent's own
                                                                     // agconf shortcuts column. hdSettings only decides
                                                                     // whether the row exists at all.
                                                                     if (bool.Parse(agconf.Rows[0]["shortcuts"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12718,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12735,5,false});

            #line 521 "..\..\usersettings.aspx"
                                                                                                                                                                         }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12740,56,true});
            @__w.Write("/></td>\r\n                    <td><label for=\"shortcuts\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12796,28,false});

            #line 522 "..\..\usersettings.aspx"
                                                       @__w.Write(GARTATRO.Tr.Do("Use shortcuts"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12824,131,true});
            // The third cell holds white '...' text in a span styled 16 pixels wide, the same
            // width as the warning icons in the third cells of the template rows.
            @__w.Write("</label></td>\r\n                    <td><span style=\"width: 16px; color: #ff" +
                    "f;\">...</span></td>\r\n                </tr>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12955,7,false});

            #line 525 "..\..\usersettings.aspx"
             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",12962,142,true});
            // Closes the agent table. The break with class clear ends the floats before the User
            // options heading.
            @__w.Write("\r\n            \r\n        </table>\r\n        <br class=\"clear\"/>\r\n        <br/>" +
                    "\r\n        <label style=\"float: left; margin-bottom: 5px;\"><strong>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13104,27,false});

            #line 531 "..\..\usersettings.aspx"
                                                                            // Still inside the first IsAgent block, so only
                                                                            // agents see this User options heading.
                                                                            @__w.Write(GARTATRO.Tr.Do("User options"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13131,24,true});
            @__w.Write(":</strong></label>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13155,7,false});

            #line 532 "..\..\usersettings.aspx"
      }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13162,166,true});
            // This table is written for every user. NoMailAsUser is an input inside the form, so a
            // change to it is also posted to the agentmails action, even for non-agents.
            @__w.Write("\r\n    \r\n    <table style=\"float: left; width: 100%;\" id=\"useroptionstbl\">" +
                    "\r\n        <tr>\r\n            <td><input type=\"checkbox\" id=\"NoMailAsUser\" na" +
                    "me=\"NoMailAsUser\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13328,41,false});

            #line 538 "..\..\usersettings.aspx"
                                                                       // Checked comes from the user's NoMailAsUser flag,
                                                                       // not from agconf. For non-agents, no expression in
                                                                       // this method reads agconf: the agent blocks skip
                                                                       // it, and the final shortcuts test stops before
                                                                       // reaching it.
                                                                       if (GARTATRO.User.Current().NoMailAsUser) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13369,17,true});
            @__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13386,5,false});

            #line 538 "..\..\usersettings.aspx"
                                                                                                              }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13391,80,true});
            @__w.Write("/></td>\r\n            <td><label for=\"NoMailAsUser\" style=\"white-space: now" +
                    "rap;\">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13471,42,false});

            #line 539 "..\..\usersettings.aspx"
                                                          // The label's nowrap style keeps this text on one
                                                          // line; the following 100% cell takes the rest of
                                                          // the row.
                                                          @__w.Write(GARTATRO.Tr.Do("Don't send helpdesk E-mails"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13513,94,true});
            @__w.Write("</label></td>\r\n            <td width=\"100%\">&nbsp;</td>\r\n        </tr>\r\n    " +
                    "</table>\r\n\r\n\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13607,45,false});

            #line 545 "..\..\usersettings.aspx"
     // Second IsAgent block: the default ticket sort select. Its table is written directly inside
     // the form, so this select also matches '#frmusersettings > table select', and a change posts
     // the form and reloads the page.
     if (GARTATRO.User.Current().IsAgent()) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13652,116,true});
            @__w.Write("\r\n        <table style=\"float: left; width: 100%; margin-top: 10px;\">\r\n      " +
                    "      <tr>\r\n                <td><label>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13768,36,false});

            #line 548 "..\..\usersettings.aspx"
                                @__w.Write(GARTATRO.Tr.Do("Default tickets sort"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",13804,229,true});
            // Option values encode field and direction. The leading digits pick the field and the
            // last digit is 0 for ASC and 1 for DESC. Example: 10 and 11 are ticket number
            // ascending and descending, 60 and 61 agent name, 110 and 111 last user reply.
            @__w.Write(":</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td>" +
                    "\r\n                    <select id=\"ticketssort\" name=\"ticketssort\" style=\"m" +
                    "argin-left: 15px; max-width: 230px;\">\r\n                        <option valu" +
                    "e=\"10\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14033,48,false});

            #line 553 "..\..\usersettings.aspx"
                             // TicketsSort is compared as a string, so "10" matches while a stored
                             // "010" or " 10" matches nothing. In that case no option is marked
                             // and ticket number ascending, the first option, appears chosen.
                             if (GARTATRO.User.Current().TicketsSort == "10") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14081,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14100,5,false});

            #line 553 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14105,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14106,29,false});

            #line 553 "..\..\usersettings.aspx"
                                                                            // Each option label is three parts: the field text
                                                                            // from Tr.Do, a literal ' - ', then the ASC or DESC
                                                                            // text from Tr.Do.
                                                                            @__w.Write(GARTATRO.Tr.Do("Ticket number"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14135,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14138,19,false});

            #line 553 "..\..\usersettings.aspx"
                                                                                          @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14157,54,true});
            @__w.Write("</option>\r\n                        <option value=\"11\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14211,48,false});

            #line 554 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "11") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14259,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14278,5,false});

            #line 554 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14283,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14284,29,false});

            #line 554 "..\..\usersettings.aspx"
                                                                            @__w.Write(GARTATRO.Tr.Do("Ticket number"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14313,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14316,20,false});

            #line 554 "..\..\usersettings.aspx"
                                                                                           @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14336,54,true});
            @__w.Write("</option>\r\n                        <option value=\"20\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14390,48,false});

            #line 555 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "20") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14438,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14457,5,false});

            #line 555 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14462,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14463,22,false});

            #line 555 "..\..\usersettings.aspx"
                                                                         // Subject takes 20 and 21. Every field reuses the
                                                                         // same Tr.Do("ASC") and Tr.Do("DESC") texts, so
                                                                         // changing those two strings relabels all eleven
                                                                         // pairs.
                                                                         @__w.Write(GARTATRO.Tr.Do("Subject"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14485,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14488,19,false});

            #line 555 "..\..\usersettings.aspx"
                                                                                                  @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14507,54,true});
            @__w.Write("</option>\r\n                        <option value=\"21\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14561,48,false});

            #line 556 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "21") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14609,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14628,5,false});

            #line 556 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14633,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14634,23,false});

            #line 556 "..\..\usersettings.aspx"
                                                                         @__w.Write(GARTATRO.Tr.Do("Subject"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14657,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14660,20,false});

            #line 556 "..\..\usersettings.aspx"
                                                                                                   @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14680,54,true});
            @__w.Write("</option>\r\n                        <option value=\"30\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14734,48,false});

            #line 557 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "30") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14782,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14801,5,false});

            #line 557 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14806,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14807,24,false});

            #line 557 "..\..\usersettings.aspx"
                                                                        // User name (30/31) and Agent name (60/61) are
                                                                        // separate entries whose labels differ only in the
                                                                        // first Tr.Do text.
                                                                        @__w.Write(GARTATRO.Tr.Do("User name"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14831,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14834,19,false});

            #line 557 "..\..\usersettings.aspx"
                                                                                                  @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14853,54,true});
            @__w.Write("</option>\r\n                        <option value=\"31\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14907,48,false});

            #line 558 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "31") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14955,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14974,5,false});

            #line 558 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14979,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",14980,24,false});

            #line 558 "..\..\usersettings.aspx"
                                                                        @__w.Write(GARTATRO.Tr.Do("User name"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15004,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15007,20,false});

            #line 558 "..\..\usersettings.aspx"
                                                                                                   @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15027,54,true});
            @__w.Write("</option>\r\n                        <option value=\"40\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15081,48,false});

            #line 559 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "40") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15129,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15148,5,false});

            #line 559 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15153,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15154,27,false});

            #line 559 "..\..\usersettings.aspx"
                                                                          // Last updated takes 40 and 41. Choosing it posts
                                                                          // the text "40" or "41", the same form that the
                                                                          // string comparison reads back on the next render.
                                                                          @__w.Write(GARTATRO.Tr.Do("Last updated"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15181,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15184,19,false});

            #line 559 "..\..\usersettings.aspx"
                                                                                                     @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15203,54,true});
            @__w.Write("</option>\r\n                        <option value=\"41\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15257,48,false});

            #line 560 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "41") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15305,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15324,5,false});

            #line 560 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15329,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15330,27,false});

            #line 560 "..\..\usersettings.aspx"
                                                                          @__w.Write(GARTATRO.Tr.Do("Last updated"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15357,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15360,20,false});

            #line 560 "..\..\usersettings.aspx"
                                                                                                     @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15380,54,true});
            @__w.Write("</option>\r\n                        <option value=\"50\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15434,48,false});

            #line 561 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "50") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15482,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15501,5,false});

            #line 561 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15506,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15507,19,false});

            #line 561 "..\..\usersettings.aspx"
                                                    @__w.Write(GARTATRO.Tr.Do("Type"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15526,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15529,19,false});

            #line 561 "..\..\usersettings.aspx"
                                                                            @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15548,54,true});
            @__w.Write("</option>\r\n                        <option value=\"51\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15602,48,false});

            #line 562 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "51") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15650,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15669,5,false});

            #line 562 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15674,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15675,19,false});

            #line 562 "..\..\usersettings.aspx"
                                                    @__w.Write(GARTATRO.Tr.Do("Type"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15694,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15697,20,false});

            #line 562 "..\..\usersettings.aspx"
                                                                           @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15717,54,true});
            @__w.Write("</option>\r\n                        <option value=\"60\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15771,48,false});

            #line 563 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "60") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15819,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15838,5,false});

            #line 563 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15843,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15844,25,false});

            #line 563 "..\..\usersettings.aspx"
                                                                   @__w.Write(GARTATRO.Tr.Do("Agent name"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15869,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15872,19,false});

            #line 563 "..\..\usersettings.aspx"
                                                                                                   @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15891,54,true});
            @__w.Write("</option>\r\n                        <option value=\"61\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15945,48,false});

            #line 564 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "61") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",15993,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16012,5,false});

            #line 564 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16017,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16018,25,false});

            #line 564 "..\..\usersettings.aspx"
                                                                   @__w.Write(GARTATRO.Tr.Do("Agent name"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16043,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16046,20,false});

            #line 564 "..\..\usersettings.aspx"
                                                                                                    @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16066,54,true});
            @__w.Write("</option>\r\n                        <option value=\"70\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16120,48,false});

            #line 565 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "70") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16168,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16187,5,false});

            #line 565 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16192,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16193,20,false});

            #line 565 "..\..\usersettings.aspx"
                                                  // State takes 70 and 71. The values step by ten per
                                                  // field with no gaps from 10 to 110, which gives
                                                  // eleven fields and twenty-two options.
                                                  @__w.Write(GARTATRO.Tr.Do("State"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16213,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16216,19,false});

            #line 565 "..\..\usersettings.aspx"
                                                                                     @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16235,54,true});
            @__w.Write("</option>\r\n                        <option value=\"71\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16289,48,false});

            #line 566 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "71") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16337,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16356,5,false});

            #line 566 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16361,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16362,20,false});

            #line 566 "..\..\usersettings.aspx"
                                                  @__w.Write(GARTATRO.Tr.Do("State"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16382,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16385,20,false});

            #line 566 "..\..\usersettings.aspx"
                                                                                      @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16405,54,true});
            @__w.Write("</option>\r\n                        <option value=\"80\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16459,48,false});

            #line 567 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "80") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16507,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16526,5,false});

            #line 567 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16531,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16532,23,false});

            #line 567 "..\..\usersettings.aspx"
                                                         // Priority takes 80 and 81, still the two-digit part
                                                         // of the list.
                                                         @__w.Write(GARTATRO.Tr.Do("Priority"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16555,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16558,19,false});

            #line 567 "..\..\usersettings.aspx"
                                                                                       @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16577,54,true});
            @__w.Write("</option>\r\n                        <option value=\"81\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16631,48,false});

            #line 568 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "81") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16679,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16698,5,false});

            #line 568 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16703,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16704,23,false});

            #line 568 "..\..\usersettings.aspx"
                                                         @__w.Write(GARTATRO.Tr.Do("Priority"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16727,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16730,20,false});

            #line 568 "..\..\usersettings.aspx"
                                                                                        @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16750,54,true});
            @__w.Write("</option>\r\n                        <option value=\"90\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16804,48,false});

            #line 569 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "90") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16852,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16871,5,false});

            #line 569 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16876,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16877,28,false});

            #line 569 "..\..\usersettings.aspx"
                                                             // SLA time left takes 90 and 91, the last two-digit
                                                             // pair.
                                                             @__w.Write(GARTATRO.Tr.Do("SLA time left"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16905,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16908,19,false});

            #line 569 "..\..\usersettings.aspx"
                                                                                         @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16927,54,true});
            @__w.Write("</option>\r\n                        <option value=\"91\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",16981,48,false});

            #line 570 "..\..\usersettings.aspx"
                             if (GARTATRO.User.Current().TicketsSort == "91") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17029,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17048,5,false});

            #line 570 "..\..\usersettings.aspx"
                                                             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17053,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17054,28,false});

            #line 570 "..\..\usersettings.aspx"
                                                             @__w.Write(GARTATRO.Tr.Do("SLA time left"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17082,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17085,20,false});

            #line 570 "..\..\usersettings.aspx"
                                                                                          @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17105,55,true});
            @__w.Write("</option>\r\n                        <option value=\"100\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17160,49,false});

            #line 571 "..\..\usersettings.aspx"
                              // From 100 upward the values have three digits, but the last digit
                              // still gives the direction: 100 is follow up ascending, 101
                              // descending.
                              if (GARTATRO.User.Current().TicketsSort == "100") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17209,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17228,5,false});

            #line 571 "..\..\usersettings.aspx"
                                                              }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17233,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17234,24,false});

            #line 571 "..\..\usersettings.aspx"
                                                           @__w.Write(GARTATRO.Tr.Do("Follow up"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17258,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17261,19,false});

            #line 571 "..\..\usersettings.aspx"
                                                                                     @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17280,55,true});
            @__w.Write("</option>\r\n                        <option value=\"101\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17335,49,false});

            #line 572 "..\..\usersettings.aspx"
                              if (GARTATRO.User.Current().TicketsSort == "101") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17384,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17403,5,false});

            #line 572 "..\..\usersettings.aspx"
                                                              }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17408,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17409,24,false});

            #line 572 "..\..\usersettings.aspx"
                                                           @__w.Write(GARTATRO.Tr.Do("Follow up"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17433,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17436,20,false});

            #line 572 "..\..\usersettings.aspx"
                                                                                          @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17456,55,true});
            @__w.Write("</option>\r\n                        <option value=\"110\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17511,49,false});

            #line 573 "..\..\usersettings.aspx"
                              if (GARTATRO.User.Current().TicketsSort == "110") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17560,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17579,5,false});

            #line 573 "..\..\usersettings.aspx"
                                                              }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17584,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17585,30,false});

            #line 573 "..\..\usersettings.aspx"
                                                             // Last user reply takes 110 and 111, the final pair
                                                             // and the end of the list.
                                                             @__w.Write(GARTATRO.Tr.Do("Last user reply"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17615,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17618,19,false});

            #line 573 "..\..\usersettings.aspx"
                                                                                       @__w.Write(GARTATRO.Tr.Do("ASC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17637,55,true});
            @__w.Write("</option>\r\n                        <option value=\"111\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17692,49,false});

            #line 574 "..\..\usersettings.aspx"
                              if (GARTATRO.User.Current().TicketsSort == "111") {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17741,19,true});
            @__w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17760,5,false});

            #line 574 "..\..\usersettings.aspx"
                                                              }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17765,1,true});
            @__w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17766,30,false});

            #line 574 "..\..\usersettings.aspx"
                                                             @__w.Write(GARTATRO.Tr.Do("Last user reply"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17796,3,true});
            @__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17799,20,false});

            #line 574 "..\..\usersettings.aspx"
                                                                                          @__w.Write(GARTATRO.Tr.Do("DESC"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17819,95,true});
            // Ends the sort select and its table, the last output of the second IsAgent block.
            @__w.Write("</option>\r\n                    </select>\r\n                </td>\r\n           " +
                    " </table>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17914,7,false});

            #line 579 "..\..\usersettings.aspx"
     }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17921,57,true});
            // The final table is written for every user; which rows it gets depends on role and
            // settings.
            @__w.Write("\r\n    <table style=\"float: left; width: 100%;\">\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",17978,49,false});

            #line 581 "..\..\usersettings.aspx"
         // Third IsAgent test: only agents get a row that may hold the signature button.
         if (GARTATRO.User.Current().IsAgent()) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18027,69,true});
            @__w.Write("\r\n            <tr>\r\n                <td>&nbsp;</td>\r\n                ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18096,47,false});

            #line 584 "..\..\usersettings.aspx"
                  // Application["personalfooter"] is unboxed with a cast to bool, so application
                  // state must hold a boolean under that key. A missing key gives null, and the
                  // cast throws NullReferenceException; a value of another type throws
                  // InvalidCastException.
                  if ((bool)Application["personalfooter"]) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18143,106,true});
            // The #changefooter link is picked up by the script's click handler, which cancels the
            // # navigation and opens the changefooter dialog on HelpdeskActions.aspx.
            @__w.Write("<td><a style=\"margin-top: 5px;\" class=\"btn\" href=\"#\" id=\"changefooter\"><img" +
                    " align=\"absbottom\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18249,26,false});

            #line 584 "..\..\usersettings.aspx"
                                                                                                                               @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18275,37,true});
            @__w.Write("images/footer_blue.png\"/>&nbsp;<span>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18312,32,false});

            #line 584 "..\..\usersettings.aspx"
                                                                                                                                                                    @__w.Write(GARTATRO.Tr.Do("Change signature"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18344,16,true});
            @__w.Write("</span></a></td>");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18360,5,false});

            #line 584 "..\..\usersettings.aspx"
                                                                                                                                                                                                           }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18365,30,true});
            // The row is closed whether or not the button was written. When personalfooter is
            // false, the row holds only its blank first cell.
            @__w.Write("\r\n            </tr>\r\n         ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18395,7,false});

            #line 585 "..\..\usersettings.aspx"
          }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18402,95,true});
            // The configured user info row is written for every user, agents and non-agents alike.
            @__w.Write("\r\n            <tr>\r\n                <td>&nbsp;</td>\r\n                <td><a clas" +
                    "s=\"btn\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18497,36,false});

            #line 588 "..\..\usersettings.aspx"
                                                            // The same Tr.Do text serves as the link's title
                                                            // here and as its visible text after the gear image.
                                                            // #userconfiglnk opens the userconfig dialog through
                                                            // the script.
                                                            @__w.Write(GARTATRO.Tr.Do("Configured user info"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18533,123,true});
            @__w.Write("\" id=\"userconfiglnk\" href=\"#\" style=\"float: left;\"><img width=\"16\" height" +
                    "=\"16\" style=\"float: left;\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18656,26,false});

            #line 588 "..\..\usersettings.aspx"
                                                                                                                                                                                               @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18682,33,true});
            @__w.Write("images/gearb24.png\" alt=\"\">&nbsp;");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18715,36,false});

            #line 588 "..\..\usersettings.aspx"
                                                                                                                                            @__w.Write(GARTATRO.Tr.Do("Configured user info"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18751,42,true});
            @__w.Write("</a></td>\r\n            </tr>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18793,204,false});

            #line 589 "..\..\usersettings.aspx"
             // && binds tighter than ||, so this reads (not agent and hdSettings shortcuts) or
             // (agent and agconf shortcuts). Example: an agent whose own shortcuts column is false
             // sees no info link even when hdSettings enables shortcuts, while a non-agent needs
             // only the hdSettings value. Non-agents stop before agconf, so they need no agconf
             // row.
             if (!GARTATRO.User.Current().IsAgent() && bool.Parse(hdSettings.Rows[0]["shortcuts"].ToString()) || GARTATRO.User.Current().IsAgent() && bool.Parse(agconf.Rows[0]["shortcuts"].ToString())) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",18997,107,true});
            // The #shortcutsinfo link is matched by the script's click handler, which opens the
            // shortcut info dialog.
            @__w.Write("\r\n                <tr>\r\n                    <td>&nbsp;</td>\r\n                  " +
                    "  <td><a class=\"btn\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19104,39,false});

            #line 592 "..\..\usersettings.aspx"
                                                                    @__w.Write(GARTATRO.Tr.Do("Helpdesk shortcuts info"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19143,123,true});
            @__w.Write("\" id=\"shortcutsinfo\" href=\"#\" style=\"float: left;\"><img width=\"16\" height=\""+
                    "16\" style=\"float: left;\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19266,26,false});

            #line 592 "..\..\usersettings.aspx"
                                                                                                                                                                                                        @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19292,34,true});
            @__w.Write("images/keyboard.png\" alt=\"\">&nbsp;");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19326,39,false});

            #line 592 "..\..\usersettings.aspx"
                                                                                                                                                         @__w.Write(GARTATRO.Tr.Do("Helpdesk shortcuts info"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19365,46,true});
            @__w.Write("</a></td>\r\n                </tr>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19411,5,false});

            #line 593 "..\..\usersettings.aspx"
             }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19416,16,true});
            // Closes the final table. HtmlForm writes its closing form tag after this method
            // returns.
            @__w.Write("\r\n    </table>\r\n");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19432,7,false});
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Resolves the tracing helper type by its assembly-qualified name and returns its public
        /// method with the given name, or null. Type.GetType(string) returns null instead of
        /// throwing when the type cannot be loaded, so on a machine without that assembly all three
        /// MethodInfo fields end up null and every tracing call becomes a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.V" +
                    "isualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Public" +
                    "KeyToken=b03f5f7f11d50a3a");
            if ((helpers != null)) {
                // GetMethod also returns null when the type has no public method of that name,
                // which the wrappers treat the same as a missing type.
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper with null as its target, because the method is static. When
        /// the MethodInfo is null the call is skipped, so tracing never changes what is written.
        /// The array's length and element types must match the helper's parameters, or Invoke
        /// throws.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Begin arguments are, in order: writer, path string, two integers and a bool. Every call
        /// site in the render methods passes them in that order.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// End takes only the writer. In the render bodies, each Begin is followed by an End before
        /// the next Begin, except where the form renderer starts with End and finishes with Begin.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Static initializers run once for the type before it is first used, so the reflection
        /// lookups happen once rather than per request. __PageInspector_LoadHelper is static and
        /// uses no instance state, so it can run during type initialization.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Looked up by the exact name BeginRenderTracing; a rename on the helper side would leave
        /// this null and silently turn Begin calls into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Looked up by the exact name EndRenderTracing, with the same null-means-skip behaviour as
        /// the other two fields.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        #line hidden
        /// <summary>
        /// Configures the page, creates the form, adds it as the page's only parsed child and sets
        /// the page's render delegate. The form is the only object passed to AddParsedSubObject, so
        /// it becomes Controls[0], the index __Render__control1 uses when it renders
        /// parameterContainer.Controls[0].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(usersettings_aspx @__ctrl) {

            #line 19 "..\..\usersettings.aspx"
            // Sets the response charset to UTF-8, so any non-ASCII characters in the written text
            // are sent in that encoding.
            @__ctrl.ResponseEncoding = "utf-8";

            #line default
            #line hidden

#line hidden
            // View state is off, so no value shown is carried between requests; every selection is
            // re-read from the user and settings objects on each render. Event validation is off
            // as well.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, before the form is created, so any culture it sets is
            // already in effect when rendering happens.
            this.InitializeCulture();

            #line 19 "..\..\usersettings.aspx"
            System.Web.UI.HtmlControls.HtmlForm @__control2 = 
            
            #line default
            #line hidden
            
            #line 19 "..\..\usersettings.aspx"
            this.@__BuildControlfrmusersettings();

            #line default
            #line hidden

#line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // AddParsedSubObject appends the form to the page's Controls collection. Adding
            // anything before it would shift the form away from index 0, where the render delegate
            // expects it.
            @__parser.AddParsedSubObject(@__control2);

            #line 23 "..\..\usersettings.aspx"
#line default
            #line hidden

#line hidden
            // The page then renders through __Render__control1 instead of its normal child loop,
            // so the form appears only where that method calls RenderControl on it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        #line hidden
        /// <summary>
        /// Page-level renderer. It sets no-cache headers, writes the script and an arrow span,
        /// renders the form, and finally writes a logout link for custom-auth users. The script
        /// comes before the form in the output, but its handlers are delegated from document, so
        /// they still match form elements written after it.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {__PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",402,119,false});

            #line 19 "..\..\usersettings.aspx"

            #line default
            #line hidden
            
            #line 19 "..\..\usersettings.aspx"
            // Together with the two headers below, this stops browsers and proxies from reusing a
            // stored copy, so after the script calls window.location.reload() the user sees
            // freshly rendered selections.
            Response.CacheControl = "no-cache";

            #line default
            #line hidden
            
            #line 19 "..\..\usersettings.aspx"
            Response.AddHeader("Pragma", "no-cache");

            #line default
            #line hidden
            
            #line 19 "..\..\usersettings.aspx"
            // Expires is in minutes relative to now, so -1 gives an expiry time already in the
            // past.
            Response.Expires = -1;

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",521,551,true});
            // Each .off call removes handlers bound earlier with the same event and selector
            // before .on adds a new one, so loading this output more than once does not stack
            // handlers that would post the form twice. A select change posts the whole form to
            // usersettings.aspx and reloads the window once the post succeeds.
            @__w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).off('change', '#frmusersettings > table select');\r\n    $(document).on('change', '#frmusersettings > table select', function () {\r\n        $.post('");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",1072,26,false});

            #line 48 "..\..\usersettings.aspx"
            // The prefix is written into a single-quoted script string, so the path it returns
            // becomes part of the JavaScript literal as it stands.
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",1098,408,true});
            // Input changes go to the agentmails action and do not reload. jQuery's serialize()
            // leaves out unchecked checkboxes, so clearing a box sends the form without that field
            // rather than a false value.
            @__w.Write("usersettings.aspx', $('#frmusersettings').serialize(), function () { window.location.reload(); });\r\n    });\r\n\r\n    $(document).off('change', '#frmusersettings input');\r\n    $(document).on('change', '#frmusersettings input', function () {\r\n        $.post('");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",1506,26,false});

            #line 75 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",1532,330,true});
            // The dialog handlers call e.preventDefault() because their links use href="#";
            // without it, the browser would also follow the link and jump to the top of the page.
            @__w.Write("usersettings.aspx?action=agentmails', $('#frmusersettings').serialize());\r\n    });\r\n\r\n    $(document).off('click', '#changefooter');\r\n    $(document).on('click', '#changefooter', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",1862,25,false});

            #line 95 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",1887,53,true});
            // The signature dialog is loaded from the helpdesk folder under the prefix, with
            // action=changefooter in the query.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=changefooter\', \'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",1940,75,false});

            #line 95 "..\..\usersettings.aspx"
            // The dialog title uses the Javascript member of TranslationEncoding because the
            // result is placed inside a single-quoted script string.
            @__w.Write(GARTATRO.Tr.Do("Change personal signature", GARTATRO.Tr.TranslationEncoding.Javascript));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2015,403,true});
            @__w.Write("', function (data) {});\r\n    });\r\n\r\n    $(document).off('click', '#userconfiglnk');\r\n    $(document).on('click', '#userconfiglnk', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2418,25,false});

            #line 133 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2443,51,true});
            // The user-info dialog uses the same HelpdeskActions.aspx page as the signature
            // dialog, with action=userconfig.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=userconfig\', \'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2494,70,false});

            #line 133 "..\..\usersettings.aspx"
                                                                                                                                       @__w.Write(GARTATRO.Tr.Do("Configured user info", GARTATRO.Tr.TranslationEncoding.Javascript));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2564,200,true});
            @__w.Write("\', function (data) {});\r\n    });\r\n\r\n    $(document).off(\'click\', \'#shortcuts" +
                    "info\');\r\n    $(document).on(\'click\', \'#shortcutsinfo\', function (e) {\r\n        " +
                    "e.preventDefault();\r\n        StandardDialog(\'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2764,25,false});

            #line 143 "..\..\usersettings.aspx"
                                             @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2789,42,true});
            // The shortcut info dialog is loaded from GlobalActions.aspx at the prefix root, not
            // from the helpdesk folder used by the other two dialogs.
            @__w.Write("GlobalActions.aspx?action=shortcutinfo\', \'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2831,74,false});

            #line 143 "..\..\usersettings.aspx"
                                                                                                                                             @__w.Write(GARTATRO.Tr.Do("Helpdesk shortcuts info", GARTATRO.Tr.TranslationEncoding.Javascript));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",2905,365,true});
            // Closes the script and opens a span whose background image URL is completed by the
            // prefix and the next literal.
            @__w.Write("', function (data) {});\r\n    });\r\n</script>\r\n<span style=\"background-image: url(");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3270,26,false});

            #line 405 "..\..\usersettings.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",3296,123,true});
            // The arrow span is positioned absolutely, 16 pixels above and 16 pixels in from the
            // right edge of its nearest positioned ancestor.
            @__w.Write("images/tarrow.png); width: 16px; height: 16px; display: block;\r\n     position: a" +
                    "bsolute; top:-16px; right: 16px;\"></span>\r\n");
            __PageInspector_EndRenderTracing(new object[] {@__w});

            #line 420 "..\..\usersettings.aspx"
// Controls[0] is the form added in __BuildControlTree. Rendering it writes the form tag, calls
// __Renderfrmusersettings for the body and then closes the tag. The End call just before this ends
// the span opened for the arrow literal.
parameterContainer.Controls[0].RenderControl(@__w);

            #line default
            #line hidden
            // Resumes the range chain after the form: the form renderer's last Begin starts at
            // 19432 with 7, and 19432 + 7 = 19439.
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19439,4,true});


            #line 596 "..\..\usersettings.aspx"
// Two line breaks separate the form from the optional logout link.
@__w.Write("\r\n\r\n");

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19443,42,false});

            #line 599 "..\..\usersettings.aspx"
 // Only CustomAuth users get a logout link after the form; for everyone else, nothing more is
 // written.
 if (GARTATRO.User.Current().CustomAuth) {

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19485,27,true});
            @__w.Write("\r\n    <a class=\"btn\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19512,25,false});

            #line 600 "..\..\usersettings.aspx"
               @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19537,89,true});
            // The link points at login.aspx with lo=1 under the prefix and floats right, outside
            // and below the form.
            @__w.Write("login.aspx?lo=1\" id=\"custlogout\" style=\"float: right;margin-top: 15px;\"><img" +
                    " alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19626,26,false});

            #line 600 "..\..\usersettings.aspx"
                                                                                                         @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19652,65,true});
            @__w.Write("images/exit.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19717,23,false});

            #line 600 "..\..\usersettings.aspx"
                                                                                                                         // The link text comes from Tr.Do, like the other
                                                                                                                         // fixed texts, and follows the exit icon and a
                                                                                                                         // non-breaking space.
                                                                                                                         @__w.Write(GARTATRO.Tr.Do("Log out"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19740,6,true});
            @__w.Write("</a>\r\n");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w,"/usersettings.aspx",19746,7,false});

            #line 602 "..\..\usersettings.aspx"
      }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        #line hidden
        /// <summary>
        /// Runs the base setup first, then builds this page's tree and registers the shared
        /// dependencies. Once it returns, the form and both render delegates are in place, which
        /// rendering needs later in the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {

#line hidden
            // Calling the base first lets the inherited classes finish their own setup before this
            // page adds its tree.
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.usersettings_aspx.@__stringResource, 0);
            // Passes the page itself as the control to configure, so settings such as
            // ResponseEncoding and EnableViewState apply to this instance.
            this.@__BuildControlTree(this);
            // Registers the static list built by the first constructor. Every instance registers
            // the same object.
            base.AddWrappedFileDependencies(global::ASP.usersettings_aspx.@__fileDependencies);
            // ValidateInput turns on request validation. Form, QueryString and Cookies values are
            // then checked when first read, and a value that looks like markup throws
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        #line hidden
        /// <summary>
        /// Returns a fixed constant, so every instance reports the same value; it changes only if
        /// this method is changed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -637757722;
        }
        
        #line hidden
        /// <summary>
        /// Entry point through IHttpHandler. It hands straight to the base ProcessRequest, which
        /// runs FrameworkInitialize and then the page lifecycle that ends in rendering through
        /// __Render__control1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
