using System;
using System.Collections;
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
using System.Xml.Linq;
using RalvorixLDAP;
using GARTATRO;
using Ralvorix;
using System.IO;



public partial class configuration_WebUsers_Default : System.Web.UI.Page
{
    public GARTATRO.WebSettings WebSettings;
    public string WebsiteAccess = ""; 
    public Dictionary<string, GARTATRO.WebUser> sessions;
    protected DataTable config;
    public DataRow customlayout; 
    protected void Page_Load(object sender, EventArgs e)
    {
        WebSettings = (GARTATRO.WebSettings)(Application["WebSettings"]);

        using (MySQLConnection conn = new MySQLConnection(GARTATRO.Database.Provider.Connectionstring))
        {
            conn.Open();
            DataTable confi = conn.GetData("SELECT * FROM settings WHERE `key` = 'WebsiteAccess' LIMIT 1;");

            WebsiteAccess = confi.Rows[0]["value"].ToString().Replace(";", "").Trim();

            config = conn.GetData("SELECT * FROM `web_config`");

            getsessions();

            if (Request["banner"] != null)
            {
                //Checks if selected banner file is available. If not available it will redirect back to the settings page.                  
                string filepath = HttpContext.Current.Server.MapPath("~/") + "customdata/" + Request["banner"].ToString() + ".html";
                if (System.IO.File.Exists(filepath) == false)
                {
                     filepath = HttpContext.Current.Server.MapPath("~/") + "customdata/" + Request["banner"].ToString() + ".aspx";
                    if (System.IO.File.Exists(filepath) == false)
                    {
                        Response.Redirect("default.aspx?error=1");
                    }
                }

                conn.Execute("UPDATE web_config SET banner = " + GARTATRO.DB.SqlText(Request["banner"].ToString()) + ";");

                conn.Execute("INSERT INTO web_login_message (message, position) VALUES (" + GARTATRO.DB.SqlText(Request["message"]) + "," + GARTATRO.DB.SqlText(Request["messageposition"]) + ") ON DUPLICATE KEY UPDATE message = " + GARTATRO.DB.SqlText(Request["message"]) + ", position = " + GARTATRO.DB.SqlText(Request["messageposition"]) + ";");

                conn.Execute("UPDATE web_config SET colors = " + GARTATRO.DB.SqlText(Request["colors"]) + ", design_header = " + GARTATRO.DB.SqlText(Request["design"]) + ", webserver_title = " + GARTATRO.DB.SqlText(Request["title"]) + " ;");

                if(Request["showbanner"]!=null)
                {
                    conn.Execute("UPDATE web_config SET showbanner = true"); 
                }
                else
                {
                    conn.Execute("UPDATE web_config SET showbanner = false"); 
                }

                if (Request["adminlogin"] != null)
                {
                    conn.Execute("UPDATE web_config SET adminlogin = true"); 
                } else
                {
                    conn.Execute("UPDATE web_config SET adminlogin = false"); 
                }

                if (Request["ForceHttps"] != null)
                {
                    conn.Execute("UPDATE web_config SET ForceHttps = true"); 
                } else
                {
                    conn.Execute("UPDATE web_config SET ForceHttps = false"); 
                }

                Response.Redirect("default.aspx");

            }



            DataTable customlayout = conn.GetData("SELECT * FROM web_customlayout WHERE id = 1;");

            if (customlayout.Rows.Count == 0)
            {
                conn.Execute("INSERT INTO web_customlayout (id) VALUES (1);");
                customlayout = conn.GetData("SELECT * FROM web_customlayout WHERE id = 1;");
            }

            this.customlayout = customlayout.Rows[0]; 
        }
    }
    void getsessions()
    {
        //Get all retrieved sessions from all servers 

        sessions = Webserver.Decode(GARTATRO.Strings.GetRegistryValue("WebserversRetrieved", "{}"));

        //Add our sessions
        GARTATRO.WebUser session;
        foreach (HttpSessionState tmpsession in Application["sessions"] as IEnumerable)
        {
            try
            {
                if (tmpsession["user"] is GARTATRO.WebUser)
                {
                    session = (GARTATRO.WebUser)tmpsession["user"];
                    WebSettings = (GARTATRO.WebSettings)Application["WebSettings"];

                    string d = session.MD5 + "&HXID11121=" + session.HXID;
                    if (sessions.ContainsKey(d))
                    {
                        sessions.Remove(d);
                    }
                    session.HXID = "";
                    sessions.Add(d, session);
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
