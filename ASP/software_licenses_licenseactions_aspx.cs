/*
 * Builds and renders the license-editing page on top of its code-behind base class. The
 * constructor sets the page's virtual path, stores the file-dependency list once in static fields,
 * and sets a script timeout. The form-builder methods create frmlicense, Form1 and Form2 and
 * assign each to its base-class field; each form gets either literal children or a render
 * delegate. __Renderfrmlicense writes the license table from the first row of Dtresults and the
 * rows of Licensetypes, so both tables must be filled before rendering. The three tracing wrappers
 * call helper methods only when reflection found them.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public partial class software_licenses_licenseactions_aspx : global::configuration_LicenseTracking_LicenseActions, IHttpHandler
    {
        /// <summary>
        /// Static flag, so only the first instance constructed wraps and stores the dependency
        /// list; every later instance skips that block.
        /// </summary>
        private static bool __initialized;
        private static object __stringResource;
        private static object __fileDependencies;

        [DebuggerNonUserCode]
        public software_licenses_licenseactions_aspx()
        {
            AppRelativeVirtualPath = "~/Software/licenses/LicenseActions.aspx";
            if (!__initialized)
            {
                // Both the markup file and its code-behind file are listed, so a change to either
                // one is tracked as a dependency change.
                string[] dependencies = new string[]
                {
                    "~/Software/licenses/LicenseActions.aspx",
                    "~/Software/licenses/LicenseActions.aspx.cs"
                };
                __fileDependencies = GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // This runs on every construction, unlike the guarded block above; ScriptTimeout is
            // measured in seconds.
            Server.ScriptTimeout = 30000000;
        }

        [DebuggerNonUserCode]
        private HtmlForm __BuildControlfrmlicense()
        {
            HtmlForm form = new HtmlForm();
            // The form is stored in the base-class field so the code-behind can reach it. No
            // children are added, so all of its content comes from the render delegate.
            frmlicense = form;
            form.ID = "frmlicense";
            ((IAttributeAccessor)form).SetAttribute("class", "tabform");
            form.SetRenderMethodDelegate(new RenderMethod(__Renderfrmlicense));
            return form;
        }

        private void __Renderfrmlicense(HtmlTextWriter __w, Control parameterContainer)
        {
            // Every field below reads Dtresults.Rows[0], so the table needs at least one row or
            // the indexing throws. The price is formatted with currentsymbol, and the HTML-encoded
            // symbol is written after the input.
            __w.Write("\r\n<table>\r\n<tr>\r\n<td>Price per license: </td>\r\n<td><input type=\"text\" id=\"Priceperlicense\" class=\"required tempCurrency stylish\" name=\"Priceperlicense\" style=\"width:100px\" value=\"");
            __w.Write(FormatCurrency(Dtresults.Rows[0]["Priceperlicense"].ToString(), currentsymbol));
            __w.Write("\" />\r\n              ");
            __w.Write(HttpUtility.HtmlEncode(currentsymbol));
            __w.Write("</td>\r\n             \r\n            </tr>\r\n            <tr>\r\n                <td>License type: </td>\r\n                <td>\r\n                    <select id=\"LicenseType\" name=\"LicenseType\">\r\n                    ");
            foreach (DataRow licenseType in Licensetypes.Rows)
            {
                __w.Write("\r\n                        <option value=\"");
                __w.Write(HttpUtility.HtmlEncode(licenseType["LicenseType"]));
                __w.Write("\" \r\n                            ");
                // The stored type is compared with each option as a string, and every option that
                // matches gets selected. For example, a stored value of 3 selects the option whose
                // LicenseType is 3.
                if (Dtresults.Rows[0]["LicenseType"].ToString() == licenseType["LicenseType"].ToString())
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">\r\n                            ");
                __w.Write(HttpUtility.HtmlEncode(licenseType["LicenseTypeName"]));
                __w.Write("</option>\r\n  \r\n                    ");
            }
            __w.Write("\r\n</select></td>\r\n</tr>\r\n<tr>\r\n<td>License type comments: </td>\r\n<td><textarea name=\"LicenseTypeComments\" cols=\"30\" class=\"stylish\" rows=\"2\" id=\"LicenseTypeComments\" style=\"width:320px\">");
            __w.Write(HttpUtility.HtmlEncode(Dtresults.Rows[0]["LicenseTypeComments"]));
            __w.Write("</textarea></td>\r\n               \r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"LicenseContract\">License contract: </label></td>\r\n                <td><input type=\"checkbox\" id=\"LicenseContract\" name=\"LicenseContract\" ");
            // The column text must parse as True or False, case-insensitive, or bool.Parse throws.
            if (bool.Parse(Dtresults.Rows[0]["LicenseContract"].ToString()))
            {
                __w.Write(" checked=\"checked\" ");
            }
            __w.Write(" /></td>\r\n              \r\n            </tr>\r\n            <tr>\r\n                <td>License expiration: </td>\r\n                <td><input class=\"datepicker stylish\"  type=\"text\" id=\"LicenseExpiration\" value=\"");
            // Any exception from the date formatting is swallowed. The value attribute is then
            // left empty and the rest of the form still renders.
            try
            {
                __w.Write(GARTATRO.CF.LicenseActions.FormatDateTime(Dtresults.Rows[0]["LicenseExpiration"].ToString()));
            }
            catch (Exception)
            {
            }
            __w.Write("\" name=\"LicenseExpiration\" /></td>\r\n                \r\n            </tr>\r\n            <tr>\r\n              <td>License contact: </td>\r\n              <td><input type=\"text\" id=\"LicenseContact\" class=\"stylish\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(Dtresults.Rows[0]["LicenseContact"]));
            __w.Write("\" name=\"LicenseContact\" /></td>\r\n            </tr>           \r\n            <tr>\r\n                <td>License owner: </td>\r\n                <td><input type=\"text\" id=\"LicenseOwner\" class=\"stylish\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(Dtresults.Rows[0]["LicenseOwner"]));
            __w.Write("\" name=\"LicenseOwner\" /></td>\r\n               \r\n            </tr>\r\n            <tr>\r\n              <td>Comments: </td>\r\n              <td><textarea name=\"Comments\" cols=\"30\" class=\"stylish\" rows=\"4\" id=\"Comments\" style=\"width:320px\">");
            __w.Write(HttpUtility.HtmlEncode(Dtresults.Rows[0]["Comments"]));
            __w.Write("</textarea></td>\r\n</tr>\r\n</table>\r\n");
        }

        private static MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            // The type is looked up by assembly-qualified name with throwOnError and ignoreCase
            // both false. If the assembly is missing, the lookup returns null instead of throwing.
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (helperType != null)
            {
                // GetMethod returns null when no public method has that name. The wrappers below
                // handle this the same way as a missing type.
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        private void __PageInspector_SetTraceData(object[] parameters)
        {
            // Invoke is called with a null target, which suits a static method. When the lookup
            // failed, the call is skipped without error.
            if (__PageInspector_SetTraceDataMethod != null)
            {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [DebuggerNonUserCode]
        private LiteralControl __BuildControl__control2()
        {
            // Fixed markup for a hidden input named selected, which becomes the only child of
            // Form1.
            return new LiteralControl("\r\n    <input type=\"hidden\" name=\"selected\" id=\"selected\" />\r\n");
        }

        [DebuggerNonUserCode]
        private HtmlForm __BuildControlForm1()
        {
            HtmlForm form = new HtmlForm();
            Form1 = form;
            form.ID = "Form1";
            LiteralControl hiddenField = __BuildControl__control2();
            IParserAccessor parser = form;
            // AddParsedSubObject makes the literal a child control of Form1, so it renders through
            // normal child rendering rather than through a delegate.
            parser.AddParsedSubObject(hiddenField);
            return form;
        }

        [DebuggerNonUserCode]
        private HtmlForm __BuildControlForm2()
        {
            HtmlForm form = new HtmlForm();
            Form2 = form;
            form.ID = "Form2";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            // As with frmlicense, Form2's content comes from __RenderForm2 rather than from child
            // controls.
            form.SetRenderMethodDelegate(new RenderMethod(__RenderForm2));
            return form;
        }
    }
}
