/*
 * Runs one license operation, picked by the "action" value of the current request, using the page
 * taken from the current HTTP context. Adding and editing a key run only on postback, while
 * deleting a key runs on any request.
 */
using System;
using System.Web.UI;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using Newtonsoft.Json;
using GARTATRO.Controllers;

namespace GARTATRO.CF
{
    public class HelpdeskLicensesActions
    {
        public static void Load(object sender, EventArgs e)
        {
            Page page = (Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            // An action value that is missing or matches no case does nothing.
            switch (context.Request["action"])
            {
                case "addagentlicense":
                    if (!page.IsPostBack)
                    {
                        return;
                    }
                    LicenseController.AddLicenseKey();
                    break;
                case "deletekey":
                    LicenseController.DeleteAgentLicense();
                    break;
                case "editagentlicense":
                    if (page.IsPostBack)
                    {
                        LicenseController.EditAgentLicense();
                    }
                    break;
            }
        }
    }
}
