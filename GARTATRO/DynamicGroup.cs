/*
 * Turns the stored filter rows of one asset group into a single parameterized SQL query over
 * tblAssets, runs it, and returns the matching assets. Querybuilder reads the filters ordered by
 * Compare and Operator. For each row it asks ChoseJoin for any extra join, Parameter (through
 * Operation) for the predicate text, and Subuery for a condition on the joined software rows.
 * Predicates on the same field are combined with Or, while different fields and NotEqual or
 * NotLike rows are combined with And. Parameter names are numbered from the ebay counter, so
 * Parameter and Subuery must receive the same index that Querybuilder uses when it fills the
 * parameter array.
 */
using System;
using System.Text;
using System.Data;
using GARTATRO;
using System.ComponentModel;

namespace GARTATRO
{
    public static class DynamicGroup
    {
        /// <summary>
        /// With no filters it returns every row of tblAssets. Otherwise it returns the filtered
        /// asset list with fixed columns, plus software name and version when a positive software
        /// filter exists and total memory when a memory filter exists. Any failure, including a bad
        /// cast of Compare or Operator, surfaces as one generic exception.
        /// </summary>
        public static DataTable Querybuilder(string AssetGroupID)
        {
            DataTable asbestos = new DataTable();

            try
            {
                // The group by lists every selected column, so it only collapses exact duplicate
                // filter rows. The ordering is what lets the loop below see rows of the same field
                // and operator side by side.
                asbestos = DB.ExecuteDataset(@"Select FilterID, Compare, Operator, Comparevalue, versioncomparevalue From tsysassetgroupfilter where AssetGroupID = @AssetGroupID group by Compare,Operator,Comparevalue,FilterID,versioncomparevalue order by Compare, Operator", true, DB.NewDBParameter("@AssetGroupID", AssetGroupID));
                // An empty filter set means no restriction, so all assets are returned unfiltered
                // and without the extra columns.
                if (asbestos.Rows.Count == 0)
                {
                    asbestos = DB.ExecuteDataset("SELECT * FROM tblAssets", true);
                    return asbestos;
                }

                // sum counts software filters (Compare 3), each of which needs a second parameter
                // for its version. sub counts software filters other than NotEqual and NotLike.
                // mult counts memory filters (Compare 13).
                int sum = 0;
                int sub = 0;
                int mult = 0;
                string divis = "";
                string rem = "";
                string asin = "";
                // mults collects conditions on the joined software rows. kudos records whether one
                // has already been written, so that later ones get an Or or And separator.
                StringBuilder mults = new StringBuilder();
                bool kudos = false;

                foreach (DataRow test in asbestos.Rows)
                {
                    if (test["Compare"].ToString() == "3")
                    {
                        sum++;
                    }
                    if (test["Compare"].ToString() == "3" && test["Operator"].ToString() != "2" && test["Operator"].ToString() != "4")
                    {
                        sub++;
                    }
                    if (test["Compare"].ToString() == "13")
                    {
                        mult++;
                    }
                }
                // Only positive software filters join tblSoftware directly, which adds one result
                // row per matching installed program. NotEqual and NotLike rows are handled only
                // by the Not In subqueries that Parameter builds.
                if (sub > 0)
                {
                    divis = " ,tblSoftware.softwareVersion,tblSoftwareUni.softwareName ";
                    rem = " inner join tblSoftware ON tblSoftware.AssetID = tblA.AssetID\r\n\t\t\t\t\t\t              inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID ";
                }

                if (mult > 0)
                {
                    // The tblComp alias used here is joined later by ChoseJoin, because Memory is
                    // one of the Compare values that adds the tblComputersystem join.
                    asin = " ,tblComp.TotalPhysicalMemory ";

                }

                StringBuilder tan = new StringBuilder();
                StringBuilder vendors = new StringBuilder();
                tan.Append(@"Select tblA.AssetName, tblA.AssetID, tsysAssetTypes.AssetTypeIcon10 As icon,  tblA.Ipaddress AS [IP Address], tsysAssetTypes.AssetTypename AS Type, tblA.Domain, tblA.Description,tblACus.Manufacturer, tblACus.Model, tblACus.Location, tsysIPLocations.IPLocation,tblACus.State AS Thestate, tblA.Lastseen " +
                    asin + divis + " From tblAssets as tblA \r\n                                    LEFT OUTER JOIN tsysIPLocations ON tblA.LocationID = tsysIPLocations.LocationID \r\n                                    inner join tblAssetCustom as tblACus on tblA.AssetID = tblACus.AssetID \r\n                                    Inner Join tsysAssetTypes On tblA.Assettype = tsysAssetTypes.AssetType \r\n                                    " + rem);


                string equins = "";
                // There is one slot per filter plus one per software filter for its version
                // pattern. For example, two name filters and one software filter need 3 + 1 = 4
                // parameters.
                IDbDataParameter[] aux = new IDbDataParameter[asbestos.Rows.Count + sum];
                // ebay is the running parameter index. It must advance exactly as Parameter and
                // Subuery expect: a software filter uses ebay for its name and ebay + 1 for its
                // version.
                int ebay = 0;

                foreach (DataRow baud in asbestos.Rows)
                {
                    // The whole query built so far is passed in, so a join already present is not
                    // added twice; for example, the tblComp join is added once for both an
                    // Architecture and a Memory filter.
                    tan.Append(ChoseJoin(baud, tan.ToString()));

                    Tuple<string, string> pro = Parameter(baud, ebay);
                    // written is read from the same row it is later compared with, so the test
                    // below comes down to whether the operator is NotEqual (2) or NotLike (4).
                    string written = baud["Operator"].ToString();

                    // equins holds the previous row's Compare code. When it is empty this is the
                    // first filter, which opens the double parenthesis that the closing text at
                    // the end relies on.
                    if (equins == "")
                    {
                        equins = baud["Compare"].ToString();
                        vendors.Append(" ((" + pro.Item1);

                        // Equal (1) and Like (3) software filters also restrict the joined
                        // software rows, so the software columns shown belong to the matching
                        // program and not to another program on the same asset.
                        if (baud["Compare"].ToString() == "3" && (baud["Operator"].ToString() == "1" || baud["Operator"].ToString() == "3"))
                        {
                            mults.Append(Subuery(baud, ebay));
                            kudos = true;
                        }
                    }
                    else
                    {
                        if (equins == baud["Compare"].ToString())
                        {
                            // Two negative filters on one field are combined with And, because an
                            // asset must avoid both values. Other operators on the same field fall
                            // to the Or branch.
                            if (written == baud["Operator"].ToString() && (baud["Operator"].ToString() == "2" || baud["Operator"].ToString() == "4"))
                            {
                                vendors.Append(") And (");
                                if (baud["Compare"].ToString() == "3" && (baud["Operator"].ToString() == "1" || baud["Operator"].ToString() == "3"))
                                {
                                    if (kudos)
                                    {
                                        mults.Append(") And (");
                                    }

                                    mults.Append(Subuery(baud, ebay));
                                    kudos = true;
                                }
                            }
                            else
                            {
                                // For the same field with other operators, a match on any one
                                // value is enough. For example, two AssetName Like rows become
                                // "tblA.AssetName Like @Parameter0 Or tblA.AssetName Like
                                // @Parameter1".
                                vendors.Append(" Or ");
                                if (baud["Compare"].ToString() == "3" && (baud["Operator"].ToString() == "1" || baud["Operator"].ToString() == "3"))
                                {
                                    if (kudos)
                                    {
                                        mults.Append(" Or ");
                                    }
                                    mults.Append(Subuery(baud, ebay));
                                    kudos = true;
                                }
                            }
                        }
                        else
                        {
                            // A new field closes the current group and starts another, so filters
                            // on different fields must all match.
                            vendors.Append(") And (");
                            if (baud["Compare"].ToString() == "3")
                            {
                                if (baud["Operator"].ToString() == "1" || baud["Operator"].ToString() == "3")
                                {
                                    mults.Append(Subuery(baud, ebay));
                                    kudos = true;
                                }
                            }

                        }
                        // For every row after the first, the predicate is appended here after its
                        // separator. The first row's predicate was appended when the group was
                        // opened.
                        equins = baud["Compare"].ToString();
                        vendors.Append(pro.Item1);
                    }

                    // Compare code 6 is ComputerOU. Its value is normalised by WindowsOSVersion
                    // before use, so case and spacing around dc= and ou= parts match the
                    // normalised form.
                    if (baud["Compare"].ToString() == "6")
                    {
                        string abbr = WindowsOSVersion(baud["Comparevalue"].ToString());

                        // A non-empty Item2 from Parameter marks a Like or NotLike filter. Its
                        // value is wrapped as a contains pattern, so "srv" becomes "%srv%".
                        if (!String.IsNullOrWhiteSpace(pro.Item2))
                        {
                            aux[ebay] = DB.NewDBParameter("@Parameter" + ebay, String.Format("%{0}%", abbr));
                        }
                        else
                        {
                            aux[ebay] = DB.NewDBParameter("@Parameter" + ebay, abbr);
                        }
                    }
                    else if (!String.IsNullOrWhiteSpace(pro.Item2))
                    {
                        aux[ebay] = DB.NewDBParameter("@Parameter" + ebay, String.Format("%{0}%", baud["Comparevalue"]));
                    }
                    else
                    {
                        aux[ebay] = DB.NewDBParameter("@Parameter" + ebay, baud["Comparevalue"].ToString());
                    }

                    ebay++;

                    // Software filters fill a second parameter for the version, which is matched
                    // with Like. A blank version gives "%%%", which matches any non-null version.
                    if (baud["Compare"].ToString() == "3")
                    {
                        string faubus = "";
                        if (string.IsNullOrWhiteSpace(baud["versioncomparevalue"].ToString()))
                        {
                            faubus = "%";
                        }
                        else
                        {
                            faubus = baud["versioncomparevalue"].ToString();
                        }
                        aux[ebay] = DB.NewDBParameter("@Parameter" + ebay, String.Format("%{0}%", faubus));
                        ebay++;
                    }

                }
                // A non-empty filter set always produces at least one predicate, so the where
                // clause is never left empty.
                tan.Append(" where ");

                // Trace for one software filter, Equal "Office" with a blank version: @Parameter0
                // is "Office" and @Parameter1 is "%%%". The result is "where (( tblA.assetid
                // In(Select ...) ) AND ((tblSoftwareUni.softwareName = @Parameter0 and
                // tblSoftware.softwareVersion Like @Parameter1)))".
                if (mults.Length != 0)
                {
                    vendors.Append(") AND (" + mults + "))");
                }
                else
                {
                    vendors.Append("))");
                }

                string query = tan.ToString() + vendors + " ORDER BY tblA.AssetName";
                asbestos = DB.ExecuteDataset(query, true, aux);

                return asbestos;
            }
            catch (Exception)
            {
                // The caught exception is not attached, so callers see only this message.
                throw new Exception("Could not translate filters into query.");
            }  
        }

        /// <summary>
        /// Returns the join text a filter's field needs. It returns an empty string when the field
        /// is on tables already in the base query or when objects already contains that join. The
        /// cast requires the Compare column to hold a boxed int.
        /// </summary>
        internal static string ChoseJoin(DataRow input, string objects)
        {
            switch (((Compare)input["Compare"]))
            {
                // Architecture, Memory and Domainrole all read from the tblComp alias, so they
                // share one inner join. Assets without a tblComputersystem row drop out whenever
                // any of these filters is present.
                case Compare.Architecture:
                case Compare.Memory:
                case Compare.Domainrole:
                    if (objects.Contains("inner join tblComputersystem as tblComp on tblA.AssetID = tblComp.AssetID "))
                    {
                        return "";
                    }
                    else
                    {
                        return "inner join tblComputersystem as tblComp on tblA.AssetID = tblComp.AssetID ";
                    }

                // Chassis and ComputerOU use left outer joins, so assets without an enclosure or
                // AD row stay in the join and only the predicate decides whether they match.
                case Compare.Chassis:
                    if (objects.Contains("left outer join tblSystemEnclosure as tblSysEnc on tblA.AssetID = tblSysEnc.AssetID "))
                    {
                        return "";
                    }
                    else
                    {
                        return "left outer join tblSystemEnclosure as tblSysEnc on tblA.AssetID = tblSysEnc.AssetID ";
                    }

                case Compare.ComputerOU:
                    if (objects.Contains("left outer join tblADComputers as tblADComp on tblA.AssetID = tblADComp.AssetID "))
                    {
                        return "";
                    }
                    else
                    {
                        return "left outer join tblADComputers as tblADComp on tblA.AssetID = tblADComp.AssetID ";
                    }

                case Compare.WindowsOS:
                    // A null OSCode is mapped to '0' for the join, so such assets join the tsysOS
                    // row whose OSCode is '0', if there is one.
                    if (objects.Contains("left outer join tsysOS on (case when tblA.OSCode is null then '0' else tblA.OSCode end) = tsysOS.OSCode "))
                    {
                        return "";
                    }
                    else
                    {
                        return "left outer join tsysOS on (case when tblA.OSCode is null then '0' else tblA.OSCode end) = tsysOS.OSCode ";
                    }

                default:
                    return "";
            }
        }

        /// <summary>
        /// These are the numeric codes stored in tsysassetgroupfilter.Compare, and Querybuilder
        /// compares the same codes as strings ("3", "6", "13"). There is no member 4; a code
        /// without a member reaches the default branch in Parameter.
        /// </summary>
        public enum Compare
        {
            Assetname = 1,
            Domain = 2,
            Software = 3,
            Iplocation = 5,
            ComputerOU = 6,
            Assettype = 7,
            WindowsOS = 8,
            WindowsServicePack = 9,
            ScanServer = 10,
            Architecture = 11,
            State = 12,
            Memory = 13,
            Domainrole = 14,
            Location = 15,
            Model = 16,
            Manufacturer = 17,
            Chassis = 18,
            Custom1 = 19,
            Custom2 = 20,
            Custom3 = 21,
            Custom4 = 22,
            Custom5 = 23,
            Custom6 = 24,
            Custom7 = 25,
            Custom8 = 26,
            Custom9 = 27,
            Custom10 = 28,
            Custom11 = 29,
            Custom12 = 30,
            Custom13 = 31,
            Custom14 = 32,
            Custom15 = 33,
            Custom16 = 34,
            Custom17 = 35,
            Custom18 = 36,
            Custom19 = 37,
            Custom20 = 38, 
        }

        /// <summary>
        /// These are the codes stored in tsysassetgroupfilter.Operator. NotEqual and NotLike are
        /// the negative ones, which Querybuilder and Operation treat specially.
        /// </summary>
        public enum Operator
        {
            Equal = 1,
            NotEqual = 2,
            Like = 3,
            NotLike = 4,
            LargerOrEqual = 5,
            SmallerOrEqual = 6
        }

        internal static Tuple<string, string, string, string> Operation(Operator oper, DataRow rows, int ids)
        {
            switch (oper)
            {
                case Operator.LargerOrEqual:
                    return Tuple.Create<string, string, string, string>("In", ">= ", "@Parameter" + ids, "");
                case Operator.Like:
                    return Tuple.Create<string, string, string, string>("In", "Like ", "@Parameter" + ids, "@Parameter" + ids);
                case Operator.NotEqual:
                    // For software this yields a Not In subquery over assets that have the
                    // program; for other fields it yields a plain != comparison.
                    return Tuple.Create<string, string, string, string>("Not In", "!= ", "@Parameter" + ids, "");
                case Operator.NotLike:
                    return Tuple.Create<string, string, string, string>("Not In", "Not Like ", "@Parameter" + ids, "@Parameter" + ids);
                case Operator.SmallerOrEqual:
                    return Tuple.Create<string, string, string, string>("In", "<= ", "@Parameter" + ids, "");
                // Equal, and any operator code without a member, compares with =.
                default:
                    return Tuple.Create<string, string, string, string>("In", "= ", "@Parameter" + ids, "");
            }
        }

        internal static Tuple<string, string> Parameter(DataRow row, int param)
        {
            Tuple<string, string, string, string> where = Operation((Operator)row["Operator"], row, param);

            switch ((Compare)row["Compare"])
            {
                case Compare.Architecture:
                    return Tuple.Create<string, string>("tblComp.SystemType " + where.Item2 + where.Item3, where.Item4);
                case Compare.Assetname:
                    return Tuple.Create<string, string>("tblA.AssetName " + where.Item2 + where.Item3, where.Item4);
                case Compare.Assettype:
                    return Tuple.Create<string, string>("tblA.Assettype " + where.Item2 + where.Item3, where.Item4);
                case Compare.ComputerOU:
                    return Tuple.Create<string, string>("tblADComp.OU " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom1:
                    return Tuple.Create<string, string>("tblACus.Custom1 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom2:
                    return Tuple.Create<string, string>("tblACus.Custom2 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom3:
                    return Tuple.Create<string, string>("tblACus.Custom3 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom4:
                    return Tuple.Create<string, string>("tblACus.Custom4 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom5:
                    return Tuple.Create<string, string>("tblACus.Custom5 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom6:
                    return Tuple.Create<string, string>("tblACus.Custom6 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom7:
                    return Tuple.Create<string, string>("tblACus.Custom7 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom8:
                    return Tuple.Create<string, string>("tblACus.Custom8 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom9:
                    return Tuple.Create<string, string>("tblACus.Custom9 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom10:
                    return Tuple.Create<string, string>("tblACus.Custom10 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom11:
                    return Tuple.Create<string, string>("tblACus.Custom11 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom12:
                    return Tuple.Create<string, string>("tblACus.Custom12 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom13:
                    return Tuple.Create<string, string>("tblACus.Custom13 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom14:
                    return Tuple.Create<string, string>("tblACus.Custom14 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom15:
                    return Tuple.Create<string, string>("tblACus.Custom15 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom16:
                    return Tuple.Create<string, string>("tblACus.Custom16 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom17:
                    return Tuple.Create<string, string>("tblACus.Custom17 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom18:
                    return Tuple.Create<string, string>("tblACus.Custom18 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom19:
                    return Tuple.Create<string, string>("tblACus.Custom19 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Custom20:
                    return Tuple.Create<string, string>("tblACus.Custom20 " + where.Item2 + where.Item3, where.Item4);
                case Compare.Domain:
                    return Tuple.Create<string, string>("tblA.Domain " + where.Item2 + where.Item3, where.Item4);
                case Compare.Domainrole:
                    return Tuple.Create<string, string>("tblComp.Domainrole " + where.Item2 + where.Item3, where.Item4);
                case Compare.Iplocation:
                    return Tuple.Create<string, string>("tsysIPLocations.IPLocation  " + where.Item2 + where.Item3, where.Item4);
                case Compare.Memory:
                    return Tuple.Create<string, string>("tblComp.TotalPhysicalMemory " + where.Item2 + where.Item3, where.Item4);
                case Compare.Location:
                    return Tuple.Create<string, string>("tblACus.Location " + where.Item2 + where.Item3, where.Item4);
                case Compare.Manufacturer:
                    return Tuple.Create<string, string>("tblACus.Manufacturer " + where.Item2 + where.Item3, where.Item4);
                case Compare.Model:
                    return Tuple.Create<string, string>("tblACus.Model " + where.Item2 + where.Item3, where.Item4);
                case Compare.ScanServer:
                    return Tuple.Create<string, string>("tblA.ScanServer " + where.Item2 + where.Item3, where.Item4);
                case Compare.Chassis:
                    return Tuple.Create<string, string>("tblSysEnc.ChassisTypes " + where.Item2 + where.Item3, where.Item4);
                // Software filters test asset membership with a subquery on installed programs,
                // always matching the version with Like against the next parameter. The negative
                // forms use Not In and also keep only assets with a TsysLastscan row whose CFGcode
                // is 56. A NotEqual name is matched with = inside the subquery, so Not In excludes
                // assets that have that program.
                case Compare.Software:
                    if (where.Item1.Contains("Not In"))
                    {
                        if (where.Item2.Contains("Like"))
                        {
                            return Tuple.Create<string, string>(" tblA.assetid " + where.Item1 + "(Select Top 1000000 tblSoftware.AssetID From tblSoftware Inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID Where tblSoftwareUni.softwareName Like " + where.Item3 + " and tblSoftware.softwareVersion Like @Parameter" + (param + 1) + " ) and tblA.AssetID in (Select Top 1000000 TsysLastscan.AssetID From TsysLastscan Where TsysLastscan.CFGcode = 56) ", where.Item4);
                        }
                        else
                        {
                            return Tuple.Create<string, string>(" tblA.assetid " + where.Item1 + "(Select Top 1000000 tblSoftware.AssetID From tblSoftware Inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID Where tblSoftwareUni.softwareName = " + where.Item3 + " and tblSoftware.softwareVersion Like @Parameter" + (param + 1) + " ) and tblA.AssetID in (Select Top 1000000 TsysLastscan.AssetID From TsysLastscan Where TsysLastscan.CFGcode = 56) ", where.Item4);
                        }
                    }
                    else
                    {
                        return Tuple.Create<string, string>(" tblA.assetid " + where.Item1 + "(Select Top 1000000 tblSoftware.AssetID From tblSoftware Inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID Where tblSoftwareUni.softwareName " + where.Item2 + where.Item3 + " and tblSoftware.softwareVersion Like @Parameter" + (param + 1) + " ) ", where.Item4);
                    }
                case Compare.State:
                    return Tuple.Create<string, string>("tblACus.State " + where.Item2 + where.Item3, where.Item4);
                case Compare.WindowsOS:
                    // A Windows OS filter also requires tblA.Assettype to be -1.
                    return Tuple.Create<string, string>("tsysOS.OSname " + where.Item2 + where.Item3 + " and tblA.Assettype = -1", where.Item4);
                default:
                    // WindowsServicePack (9) and any code without a named case land here and are
                    // compared against tblA.SP.
                    return Tuple.Create<string, string>("tblA.SP " + where.Item2 + where.Item3, where.Item4);
            }
        }

        private static string Subuery(DataRow ducks, int iter)
        {
            Tuple<string, string, string, string> linux = Operation((Operator)ducks["Operator"], ducks, iter);
            return "(tblSoftwareUni.softwareName " + linux.Item2 + linux.Item3 + " and tblSoftware.softwareVersion Like @Parameter" + (iter + 1) + ")";
        }

        /// <summary>
        /// Lowercases the value, removes single spaces before and after the comma and the = of ou
        /// and dc parts, and trims the ends; null gives an empty string. For example, "Sales,
        /// OU=Staff , DC= Corp" becomes "sales,ou=staff,dc=corp".
        /// </summary>
        internal static string WindowsOSVersion(string input)
        {
            if (input == null)
            {
                return "";
            }
            else
            {
                string updated = input.ToLowerInvariant();
                // Each Replace removes a space in one position, and the order matters. ", dc ="
                // first becomes ",dc =" here and then ",dc=" on the next line.
                updated = updated.Replace(", dc", ",dc");
                updated = updated.Replace(",dc =", ",dc=");
                updated = updated.Replace(" ,dc=", ",dc=");
                updated = updated.Replace(",dc= ", ",dc=");
                // The same four steps are repeated for ou parts, so ", ou =" ends as ",ou=".
                updated = updated.Replace(", ou", ",ou");
                updated = updated.Replace(",ou =", ",ou=");
                updated = updated.Replace(" ,ou=", ",ou=");
                updated = updated.Replace(",ou= ", ",ou=");
                return updated.Trim();
            }
        }
    }
}
