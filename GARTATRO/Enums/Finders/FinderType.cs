using System;
using System.Data;
using System.Text;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Enums.Finders;

namespace GARTATRO.Enums.Finders
{
    /// <summary>What the search window's suggestions look in (Autosuggestaspx.Finders).</summary>
    [Flags]
    public enum FinderType
    {
        AD_Name = 1,
        AD_Mail = 2,
        Asset = 4,
        IP = 8,
        MAC = 16,
        User = 32,
        Custom = 64,
        Packge = 128,
        Certificate = 256
    }
}

namespace GARTATRO.WS
{
    /// <summary>
    /// ~/autosuggest.aspx?q=&lt;text&gt; (code-behind Autosuggest): the search window's suggestions, as the XML of a suggest box
    /// (&lt;results&gt;&lt;rs id="" info="what"&gt;text&lt;/rs&gt;...), at most 10 of each kind its Finders name. The schema holds no
    /// certificates, so that kind finds nothing.
    /// </summary>
    public class Autosuggestaspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState
    {
        public FinderType Finders { get; set; }

        static readonly object[][] Searches = {
            new object[] { FinderType.Asset, "Asset", "SELECT TOP 10 AssetID, AssetName FROM tblAssets WHERE AssetName LIKE @q ORDER BY AssetName" },
            new object[] { FinderType.IP, "IP", "SELECT TOP 10 AssetID, IPAddress FROM tblAssets WHERE IPAddress LIKE @q ORDER BY IPAddress" },
            new object[] { FinderType.MAC, "MAC", "SELECT TOP 10 AssetID, Mac FROM tblAssets WHERE Mac LIKE @q ORDER BY Mac" },
            new object[] { FinderType.AD_Name, "AD user", "SELECT TOP 10 Userdomain + '\\' + Username, Displayname FROM tblADusers WHERE Displayname LIKE @q OR Username LIKE @q ORDER BY Displayname" },
            new object[] { FinderType.AD_Mail, "AD e-mail", "SELECT TOP 10 Userdomain + '\\' + Username, Email FROM tblADusers WHERE Email LIKE @q ORDER BY Email" },
            new object[] { FinderType.User, "User", "SELECT TOP 10 userid, name FROM htblusers WHERE name LIKE @q OR username LIKE @q ORDER BY name" },
            new object[] { FinderType.Custom, "Custom field", "SELECT TOP 10 AssetID, Custom1 FROM tblAssetCustom WHERE Custom1 LIKE @q OR Custom2 LIKE @q OR Custom3 LIKE @q OR Custom4 LIKE @q OR Custom5 LIKE @q ORDER BY Custom1" },
            new object[] { FinderType.Packge, "Package", "SELECT TOP 10 PackageID, PackageName FROM tsysPackages WHERE PackageName LIKE @q ORDER BY PackageName" } };

        protected void Page_Load(object sender, EventArgs e)
        {
            GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
            Response.Clear();
            Response.ContentType = "text/xml";
            Response.Write(Suggestions(Request["q"] ?? "", Finders));
        }

        public static string Suggestions(string query, FinderType finders)
        {
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><results>");
            foreach (object[] search in Searches)
            {
                if ((finders & (FinderType)search[0]) == 0) continue;
                foreach (DataRow row in DB.ExecuteDataset((string)search[2], DB.NewDBParameter("@q", General.EscapeLikeValue(query) + "%")).Rows)
                {
                    xml.Append("<rs id=\"" + HttpUtility.HtmlAttributeEncode(row[0].ToString()) + "\" info=\"" + search[1] + "\">" + HttpUtility.HtmlEncode(row[1].ToString()) + "</rs>");
                }
            }
            return xml.Append("</results>").ToString();
        }
    }
}
