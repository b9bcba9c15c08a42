/*
 * Checks the EditConfiguration permission, then loads every tsysantivirus row, sorted by software
 * ascending, into a public DataTable.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using GARTATRO;

using GARTATRO.Enums;

public partial class Software_Antivirus_Default : GARTATRO.NoViewStatePage
{
    public DataTable Antivirus;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This check comes before the query, so the table is loaded only after it returns.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);

        Antivirus = DB.ExecuteDataset("SELECT * FROM tsysantivirus order by software asc");
    }
}
