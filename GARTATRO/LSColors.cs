/*
 * Fixed palettes of hex colour codes, written without a leading '#', for the web UI. Each method
 * builds a new array on every call, so a caller can change its copy without affecting other
 * callers.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GARTATRO
{
    public static class LSColors
    {
        /// <summary>
        /// Holds 26 entries in a fixed order ending with white, so callers that pick colours by
        /// index depend on this order.
        /// </summary>
        public static string[] MetroColors1()
        {
            string[] rt = new string[]{
            //------1
            "F3B200","77B900",	
            "2572EB","AD103C",

            //------2
            "632F00","B01E00",	
            "C1004F","7200AC",
			
            //------3

            "4617B4","006AC1",	
            "008287","199900",

            //----4
            "00C13F","FF981D",	
            "FF2E12","FF1D77",

            //----5
            "AA40FF","1FAEFF",
            "56C5FF","0D8CC",
                
            //----6
            "91D100","E1B700",
            "FF76BC","00A3A3",

            "FE7C22",
            "FFFFFF"

            };

            return rt;
        }

        /// <summary>
        /// Also holds 26 entries, starting with five repeats of the same dark brown and ending with
        /// two greys and white.
        /// </summary>
        public static string[] MetroColors2()
        {
            string[] rt = new string[]{
                "2E1700","2E1700",	
                "2E1700","2E1700",
                "2E1700",
			    "4E0000","4E0038",	
                "2D004E","1F0068",

                "001E4E","004D60",	
                "004A00","15992A",
                "E56C19","B81B1B",

                "B81B6C","691BB8",
                "1B58B8","569CE3",	

                "00AAAA","83BA1F",
                "D39D09","E064B7",

                "696969",
                "696969",
                "FFFFFF"
            };

            return rt;
        }

        /// <summary>
        /// Sixteen lowercase codes; the trailing comma after the last entry is allowed by C#.
        /// </summary>
        public static string[] MetrocolorsUsers()
        {
            string[] rt = new string[]{
             "99b433",	
             "00a300",	
             "1e7145",
             "ff0097",

              "9f00a7",	
              "7e3878",	
              "603cba",
              "1d1d1d",

              "00aba9",	
              "2d89ef",	
              "2b5797",
              "ffc40d",

              "e3a21a",	
              "da532c",	
              "ee1111",
              "b91d47",
            };

            return rt;
        }
    }
}
