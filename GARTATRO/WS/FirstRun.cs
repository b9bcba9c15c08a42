/*
 * Load only writes one statistics entry through General.WriteStatistics. It reads no request data.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GARTATRO.WS
{
    public static class FirstRun
    {
        public static void Load()
        {
            //InnoSetup genereated file - DO NOT REMOVE!
			General.WriteStatistics("Inno Setup CodeFile: FR", "1");
}
}
}
