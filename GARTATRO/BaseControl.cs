using System;
using System.Web;
using System.Xml.Linq;

namespace GARTATRO
{
    /// <summary>
    /// Base page of the dashboard's widgets (Widgets/*.aspx). A widget on a dashboard tab is a row of
    /// tsysWebTabControls; the dashboard asks its page with ?TabControlID=n (Server.Execute or $.get).
    /// The widget keeps its settings as XML in that row's State and posts its settings form back to
    /// itself (FormAction) into the dashboard's hidden frame "frmwidget".
    /// </summary>
    public class BaseControl : NoViewStatePage
    {
        public XElement State;

        public string TabControlID
        {
            get { return Request.QueryString["TabControlID"] == null ? null : System.Text.RegularExpressions.Regex.Replace(Request.QueryString["TabControlID"], @"\W", ""); }
        }

        public string FormAction
        {
            get { return Request.CurrentExecutionFilePath + "?TabControlID=" + HttpUtility.UrlEncode(TabControlID) + "&savestate=1"; }
        }

        public bool IsSaveState()
        {
            return Request.HttpMethod == "POST" && Request.QueryString["savestate"] == "1";
        }

        public void LoadState()
        {
            State = null;
            int id;
            if (!int.TryParse(TabControlID, out id))
                return;
            object state = DB.ExecuteScalar("SELECT [State] FROM tsysWebTabControls WHERE TabControlID = @id", DB.NewDBParameter("@id", id));
            if (state != null && state != DBNull.Value && state.ToString().Trim() != "")
                State = XElement.Parse(state.ToString());
        }

        /// <summary>The script that reloads the widget's page after num seconds.</summary>
        public string AutoRefresh(int num)
        {
            return "\n<script type=\"text/javascript\">\nvar t;\nclearTimeout(t);\nt = setTimeout(\"window.location=window.document.URL\", " + (num * 1000) + ");\n</script>\n";
        }

        public void SaveState()
        {
            int id;
            if (!int.TryParse(TabControlID, out id))
                return;
            DB.ExecuteNonQuery("UPDATE tsysWebTabControls SET [State] = @state WHERE TabControlID = @id",
                DB.NewDBParameter("@state", State == null ? (object)DBNull.Value : State.ToString()), DB.NewDBParameter("@id", id));
        }
    }
}
