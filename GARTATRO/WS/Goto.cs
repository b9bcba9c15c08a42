/*
 * Reads the request values t, s and q, builds a URL from them with General.ProcessSearch and
 * redirects the client there.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GARTATRO.WS
{
    public static class Goto
    {
        public static void Load(object sender, EventArgs e)
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // Values default to "", so a missing parameter reaches ProcessSearch as an empty
            // string, not null.
            string tp = "";
            string str = "";
            string qry = "";
            if (context.Request["t"] != null)
            {
                tp = context.Request["t"];
            }
            if (context.Request["s"] != null)
            {
                str = context.Request["s"];
            }
            if (context.Request["q"] != null)
            {
                qry = context.Request["q"];
            }


            string url = General.ProcessSearch(tp, str, qry);

            // The single-argument Redirect also ends the response.
            context.Response.Redirect(url);
        }
    }
}
