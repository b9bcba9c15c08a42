using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// Actions shared by the whole site (GlobalActions.aspx) and the dictionaries the start builds.
    /// </summary>
    public static partial class GlobalActions
    {
        public static void Load(object sender, EventArgs e)
        {
            // GlobalActions.aspx writes its answer itself (action=shortcutinfo)
        }

        /// <summary>
        /// Application["24rules"]: the class C networks (first three octets of an IP address, a /24) that the
        /// IP locations of the asset mapping name, each with its location.
        /// </summary>
        public static void Set24RulesDictionary()
        {
            var rules = new Dictionary<string, string>();
            foreach (System.Data.DataRow row in DB.ExecuteDataset("SELECT IPLocation, RealStart, RealEnd FROM tsysIPLocations").Rows)
            {
                string start = row["RealStart"].ToString(), end = row["RealEnd"].ToString();
                int cut = start.LastIndexOf('.');
                if (cut > 0 && end.StartsWith(start.Substring(0, cut + 1)) && !rules.ContainsKey(start.Substring(0, cut)))
                {
                    rules.Add(start.Substring(0, cut), row["IPLocation"].ToString());
                }
            }
            HttpContext.Current.Application["24rules"] = rules;
        }

        /// <summary>
        /// Application["geolite"]: country of each IPv4 network of the GeoLite country list (App_Data/GeoLite2-Country.csv:
        /// network,country), when the file is there.
        /// </summary>
        public static void SetGeoliteDictionary()
        {
            var geolite = new Dictionary<string, string>();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "GeoLite2-Country.csv");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] parts = line.Split(',');
                    if (parts.Length >= 2 && !geolite.ContainsKey(parts[0]))
                    {
                        geolite.Add(parts[0], parts[1]);
                    }
                }
            }
            HttpContext.Current.Application["geolite"] = geolite;
        }
    }
}
