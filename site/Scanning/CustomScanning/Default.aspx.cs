/*
 * On first request, loads the file, registry and event-ignore target tables and adds a display
 * column to the file rows; also turns a boolean string into a checked attribute.
 */
using System;
using System.Data;
using GARTATRO;

public class Scanning_CustomScanning_Default : GARTATRO.NoViewStatePage
{
    public DataTable TsysFiles;
    public DataTable TsysRegistry;
    public DataTable Tsyseventignore;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        if (!IsPostBack)
        {
            TsysFiles = DB.ExecuteDataset("SELECT * FROM tsysFiles");
            TsysFiles.Columns.Add("decodedname", typeof(string));
            foreach (DataRow dr in TsysFiles.Rows)
            {
                // For example, "%windir%\a.txt" becomes "%\a.txt".
                dr["decodedname"] = dr["Searchfile"].ToString().Replace("%windir%", "%").Replace("%programfiles%", "%").Replace("%programfiles(x86)%", "%");
            }
            TsysRegistry = DB.ExecuteDataset("SELECT * FROM tsysRegistry");
            Tsyseventignore = DB.ExecuteDataset("SELECT * FROM tsyseventignore");

        }
    }

    public string ConvertChecked(string s)
    {
        // Boolean.Parse accepts "true" or "false" in any case and throws on other text or null.
        var res = Boolean.Parse(s);
        if (res)
        {
            return "checked='checked'";
        }
        return "";
    }
}
