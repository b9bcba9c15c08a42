/*
 * Holds a static factory that creates new cache_cache_master instances with a direct constructor
 * call.
 */
namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    internal class FastObjectFactory_app_web_o2ai5zda {
        
        /// <summary>
        /// Private constructor: the class has only a static member and is never instantiated.
        /// </summary>
        private FastObjectFactory_app_web_o2ai5zda() {
        }
        
        static object Create_ASP_cache_cache_master() {
            return new ASP.cache_cache_master();
        }
    }
}
