/*
 * Builds the data for a paged credentials list from request filters. Load reads the filter, sort
 * and page values from the current request, turns them into SQL conditions with shared parameters,
 * and fills two tables: the global credentials (only on page 0) and a 100-row page of all
 * credentials. It returns the combined count through amount. It then adds display columns, and
 * sets hasherror when a stored key hash differs from the application's credential encryption hash.
 * GetTypeName turns a type code and flags into a label.
 */
using GARTATRO.Controllers;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace GARTATRO.CF
{

    public class CurrentCredentials
    {

        /// <summary>
        /// Results go back through the ref arguments; hasherror is only ever set to true here, so
        /// its starting value comes from the caller.
        /// </summary>
        public static void Load(Object sender, EventArgs e, ref DataTable credentials, ref DataTable globalcredentials, ref bool hasherror, ref int amount)
        {
            HttpContext context = HttpContext.Current;
            string strCredType = context.Request["credentialstypefilter"] ?? "0";
            string strCredName = context.Request["credentialsnamefilter"] ?? "";
            string strCredLogin = context.Request["credentialsloginfilter"] ?? "";
            // A value that is not a number makes Int32.Parse throw a FormatException.
            int iPage = Int32.Parse(context.Request["page"] ?? "0");
            int iSort = Int32.Parse(context.Request["credentialssort"] ?? "3");
            string strOrder = (context.Request["credentialsorder"] ?? "asc").Trim().ToLowerInvariant() == "desc" ? "desc" : "asc";
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            List<string> filters = new List<string>();
            List<string> globalfilters = new List<string>();
            // Sort values other than 2, 3 and 4 keep this default of Credname.
            string iOrderBy = "Credname";
            switch (iSort)
            {
                case 2:
                    // Ranks types as 2, 5, 3, 4, 1, so an ascending sort lists SNMP(v1/v2) first
                    // and Windows last.
                    iOrderBy = "CASE Credtype WHEN 1 THEN 5 WHEN 2 THEN 1 WHEN 3 THEN 3 WHEN 4 THEN 4 WHEN 5 THEN 2 END"; break;
                case 3:
                    iOrderBy = "Credname"; break;
                case 4:
                    iOrderBy = "Username"; break;
            }
            // Both filter lists use the same parameter names, so the one parameters array serves
            // every query below.
            if (strCredType != "0")
            {
                filters.Add("Credtype = @credtype");
                globalfilters.Add("Credtype = @credtype");
                parameters.Add(DB.NewDBParameter("@credtype", strCredType));
            }
            if (strCredName != "")
            {
                filters.Add("Credname LIKE @credname");
                globalfilters.Add("Credname LIKE @credname");
                parameters.Add(DB.NewDBParameter("@credname", "%" + strCredName + "%"));
            }
            if (strCredLogin != "")
            {
                filters.Add("Username LIKE @credlogin");
                // The global query shows 'Community' as the Username of type 2 rows, so the login
                // filter matches against that shown value.
                globalfilters.Add("CASE Credtype WHEN 2 THEN 'Community' ELSE Username END LIKE @credlogin");
                parameters.Add(DB.NewDBParameter("@credlogin", "%" + strCredLogin + "%"));
            }
            // Global credentials are fetched only for the first page; later pages get an empty
            // table.
            if (iPage == 0)
            {
                globalcredentials = DB.ExecuteDataset("Select Credname, CASE Credtype WHEN 2 THEN 'Community' ELSE Username END AS Username, Password, Credtype, Flags, Password2, SSHKey, KeyHash, CASE WHEN Password IS NULL OR Password = '' THEN 0 ELSE 1 END AS checkhash\r\n                                                      FROM TsysCredentials Where GlobalKey = 1 " + ((globalfilters.Count > 0) ? "AND " : "") + string.Join(" AND ", globalfilters) + " ORDER BY " + iOrderBy + " " + strOrder, parameters.ToArray());
            }
            else
            {
                globalcredentials = new DataTable();
            }
            // Global and non-global rows are both read here, with global rows first; page 2 passes
            // 200 and 100 as the paging values.
            credentials = DB.ExecuteDataset("SELECT CredID, Credname, Username, Credtype, Blank, KeyHash, Flags, CASE WHEN Password IS NULL OR Password = '' THEN 0 ELSE 1 END AS checkhash, GlobalKey\r\n                                            FROM tsysCredentials " + ((filters.Count > 0) ? "WHERE " : "") + string.Join(" AND ", filters) + " ORDER BY GlobalKey DESC, " + iOrderBy + " " + strOrder, iPage * 100, 100, parameters.ToArray());
            // The total is the global count under the global filters plus the non-global count
            // under the plain filters.
            amount = Int32.Parse(DB.ExecuteScalar("SELECT COUNT(CredID) FROM tsysCredentials WHERE GlobalKey = 1 " + ((globalfilters.Count > 0) ? "AND " : "") + string.Join(" AND ", globalfilters), parameters.ToArray()).ToString()) + Int32.Parse(DB.ExecuteScalar("SELECT COUNT(CredID) FROM tsysCredentials WHERE GlobalKey = 0 " + ((filters.Count > 0) ? "AND " : "") + string.Join(" AND ", filters), parameters.ToArray()).ToString());

            credentials.Columns.Add("inuse", typeof(bool));
            credentials.Columns.Add("typename", typeof(string));
            globalcredentials.Columns.Add("typename", typeof(string));

            var m = CredentialMappingsController.GetCachedCredentialMappings();
            foreach (DataRow row in credentials.Rows)
            {
                // checkhash starts as 1 only when a password is stored.
                if (row["checkhash"].ToString() != "0")
                {
                    // It stays 1 only if the row's KeyHash differs from the application's current
                    // encryption hash; otherwise it is reset to 0.
                    if (row["KeyHash"].ToString() != ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                    {
                        row["checkhash"] = "1";
                        hasherror = true;
                    }
                    else { row["checkhash"] = "0"; }
                }
                else { row["checkhash"] = "0"; }

                // A credential is in use when any cached mapping's Credentials dictionary has its
                // CredID as a key.
                if (m.Any(x => x.Value.Credentials.ContainsKey(int.Parse(row["CredID"].ToString()))))
                {
                    row["inuse"] = true;
                }
                else
                {
                    row["inuse"] = false;
                }
                row["typename"] = GetTypeName(row["Credtype"], row["Flags"].ToString());
            }

            // Global rows get the same hash check and type label but no inuse column.
            foreach (DataRow row in globalcredentials.Rows)
            {
                if (row["checkhash"].ToString() != "0")
                {
                    if (row["KeyHash"].ToString() != ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                    {
                        row["checkhash"] = "1";
                        hasherror = true;
                    }
                    else { row["checkhash"] = "0"; }
                }
                else { row["checkhash"] = "0"; }

                row["typename"] = GetTypeName(row["Credtype"], row["Flags"].ToString());
            }
        }

        private static string GetTypeName(object Credtype, string flags)
        {
            // Unknown codes give "error". Code 2 depends on flags: "1" gives SNMP(v1), "2" gives
            // SNMP(v2), and any other value gives SNMP(v1/v2).
            switch (Credtype.ToString())
            {
                case "1":
                    return "Windows";
                case "2":
                    if (flags == "1")
                    {
                        return "SNMP(v1)";
                    }
                    else if (flags == "2")
                    {
                        return "SNMP(v2)";
                    }
                    return "SNMP(v1/v2)";
                case "3":
                    return "SSH";
                case "4":
                    return "VMware";
                case "5":
                    return "SNMP(v3)";
                case "6":
                    return "SSHCertificate";
                default:
                    return "error";
            }
        }
    }
}
