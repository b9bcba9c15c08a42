/*
 * Loads every asset relation type row, sorted by name, into the caller's table through the shared
 * database helper.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

namespace GARTATRO.CF
{
    public static class RelationalMapping
    {
        public static void Load(ref DataTable relationTypes)
        {
            relationTypes = DB.ExecuteDataset("SELECT * FROM tsysAssetRelationTypes ORDER BY Name");
        }
    }
}
