/*
 * Gives the software page a resource manager for looking up localized strings.
 */
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Resources;

namespace LsiUtils
{
    public partial class Software_Software : LsiPage
    {
        /// <summary>
        /// The named resources are looked up in the assembly that contains this class.
        /// </summary>
        public ResourceManager LocalRM = new ResourceManager("lansweeper4.LSi", typeof(Software_Software).Assembly);
    }
}
