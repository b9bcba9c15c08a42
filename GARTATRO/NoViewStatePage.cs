/*
 * Base page for ASP.NET pages that neither write view state into the response nor restore it on
 * postback, so derived pages must rebuild control state on every request.
 */
using System.Web;
using System.Web.UI;

namespace GARTATRO
{
    public class NoViewStatePage : System.Web.UI.Page
    {
        protected override void SavePageStateToPersistenceMedium(object state)
        {
            // do nothing
        }

        protected override object LoadPageStateFromPersistenceMedium()
        {
            // do nothing
            return null;
        }

        protected override object SaveViewState()
        {
            // do nothing
            return null;
        }
    }
}
