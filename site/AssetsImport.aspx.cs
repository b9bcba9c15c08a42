/*
 * Accepts an uploaded CSV of assets from users with edit permission, parses it and keeps the
 * parsed rows in session under IACSV. Any request without a non-empty upload clears that session
 * entry, so earlier rows are not kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using GARTATRO;
using GARTATRO.Enums;

public class AssetsImport : NoViewStatePage
{
    public DataTable Dsname;
    public DataTable Dsspace;
    public DataTable Dssql;
    public Dictionary<string, long> Size;
    public int Schemaversion;
    public int TotalAssets;
    public bool DefaultPassword;
    public bool ShrinkLog;

    protected TextBox TextbrowseOverlap;
    protected HtmlInputFile FileImportAssets;
    protected HtmlGenericControl assetImportResults;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditData);

        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        if (Page.IsPostBack && FileImportAssets.PostedFile.ContentLength > 0)
        {
            FileImportAssets.Disabled = true;
            // Cleared first so a rejected file leaves no earlier rows behind.
            Session["IACSV"] = null;

            List<string[]> arrLines = General.ParseCSV(FileImportAssets.PostedFile.InputStream, 10001);
            if (arrLines.Count > 0)
            {
                Session["IACSV"] = arrLines;

                TextbrowseOverlap.Text = FileImportAssets.PostedFile.FileName;
                assetImportResults.InnerHtml = "";
			}
			else
			{
                // An empty parse result is reported as exceeding the 10000-line limit.
                assetImportResults.InnerHtml = "<span style=\"color:red;\">Too many lines in the imported file, maximum is 10000.</span>";
            }

            FileImportAssets.Disabled = false;
        }
        else
        {
            Session["IACSV"] = null;
        }
    }
}
