/*
 * Holds seven static creation methods, each building one software licenses page class and handing
 * it back as a plain object, so the caller holds only an untyped reference. No state is shared and
 * calls may come in any order.
 */
namespace __ASP {
	using GARTATRO;
	using System.Security.Cryptography;
	using System.Web.SessionState;
	using Lansweeper;
	using QueryStringEncoder;
	using RSBase;
	using System.Web.Profile;
	
	internal class FastObjectFactory_app_web_qknpeixg {
		
		/// <summary>
		/// Private and empty, so the class cannot be instantiated and is used only through its
		/// static methods.
		/// </summary>
		private FastObjectFactory_app_web_qknpeixg() {
		}
		
		/// <summary>
		/// Each call returns a new page instance; nothing is cached or reused between calls.
		/// </summary>
		private static object Create_ASP_software_licenses_windowslicenses_aspx() {
			return new ASP.software_licenses_windowslicenses_aspx();
		}
		
		private static object Create_ASP_software_licenses_licensecalcsql_aspx() {
			return new ASP.software_licenses_licensecalcsql_aspx();
		}
		
		private static object Create_ASP_software_licenses_licensecalcos_aspx() {
			return new ASP.software_licenses_licensecalcos_aspx();
		}
		
		private static object Create_ASP_software_licenses_licensecalc_aspx() {
			return new ASP.software_licenses_licensecalc_aspx();
		}
		
		private static object Create_ASP_software_licenses_licenseactions_aspx() {
			return new ASP.software_licenses_licenseactions_aspx();
		}
		
		private static object Create_ASP_software_licenses_sqllicenses_aspx() {
			return new ASP.software_licenses_sqllicenses_aspx();
		}
		
		private static object Create_ASP_software_licenses_softwarelicenses_aspx() {
			return new ASP.software_licenses_softwarelicenses_aspx();
		}
	}
}
