/*
 * Static factory methods each build one new page object and return it typed as object; they share
 * no state, need no call order, and never cache or reuse an instance.
 */
namespace __ASP {
    internal class FastObjectFactory_app_web_jgrb1rzn {
        /// <summary>
        /// The empty private constructor keeps code outside this class from creating an instance,
        /// since every member here is static.
        /// </summary>
        private FastObjectFactory_app_web_jgrb1rzn() {
        }
        private static object Create_ASP_hist_aspx() {
            return new ASP.hist_aspx();
        }
        
        private static object Create_ASP_assetscantime_aspx() {
            return new ASP.assetscantime_aspx();
        }
        
        private static object Create_ASP_assetcomments_aspx() {
            return new ASP.assetcomments_aspx();
        }
        
        private static object Create_ASP_assettickets_aspx() {
            return new ASP.assettickets_aspx();
        }
        
        private static object Create_ASP_editasset_aspx() {
            return new ASP.editasset_aspx();
        }
        
        private static object Create_ASP_softmac_aspx() {
            return new ASP.softmac_aspx();
        }
        
        private static object Create_ASP_hardwarelinux_aspx() {
            return new ASP.hardwarelinux_aspx();
        }
        
        /// <summary>
        /// Like the methods above, this returns a new instance on every call.
        /// </summary>
        private static object Create_ASP_uptime_aspx() {
            return new ASP.uptime_aspx();
        }
    }
}
