/*
 * Validates and imports asset rows from an already parsed CSV, given as a list of string arrays
 * whose row 0 is a header of exactly ordered column names. CheckUploadCSV checks the header, then
 * checks each data row against lookup tables, existing assets and earlier rows of the same file,
 * and returns HTML error text or a success sentence. ImportAssetsCSV inserts each non-blank row
 * into tblAssets, tblAssetCustom and related tables, first deriving an AssetUnique key, and
 * deletes the tblAssets rows it created if any step throws. Both methods trim and HTML-escape the
 * caller's cells in place. Neither method checks its own output against the other, so running
 * CheckUploadCSV first is what keeps bad values out of the import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MDW = GARTATRO;
using System.Text.RegularExpressions;
using System.Globalization;

/// <summary>
/// Holds no state of its own; everything shared lives in the database and in the caller's list. MDW
/// is an alias for GARTATRO, so MDW.DB and GARTATRO.DB name the same class.
/// </summary>
internal static class CsvAssetImport
{
    // goes over each row and checks it
    internal static string CheckUploadCSV(List<string[]> sb)
    {
        // first pass, check for format errors

        DataTable os = MDW.DB.ExecuteDataset("SELECT OScode FROM tsysOS");
        // Lookup tables are read once before the row loop, so every row is compared against the
        // same snapshot. Rows accepted earlier in this file are not in these tables; the in-memory
        // lists below track them.
        DataTable assetTypes = MDW.DB.ExecuteDataset("SELECT AssetType, AssetTypeName FROM tsysAssetTypes");
        // The snapshot of existing assets is used for the FQDN check and for the Windows
        // domain\name duplicate check. The MAC and IP checks query the database per row instead.
        DataTable assets = MDW.DB.ExecuteDataset("SELECT AssetUnique, AssetName, Domain, Mac, IPAddress, FQDN FROM tblAssets");
        DataTable stateTypes = MDW.DB.ExecuteDataset("SELECT State, Statename FROM tblstate");
        
        // Despite its name, this turns true once any row reports an error or an exception is
        // caught. It stays false only when every row passed, which selects the success text at the
        // end.
        bool isValid = false;
        // Holds domain\name keys of Windows rows seen so far, so that a second row with the same
        // key in the file is reported.
        List<string> domains = new List<string>();
        // Holds upper-cased MACs of accepted non-Windows rows, which makes the in-file duplicate
        // test case-insensitive.
        List<string> macaddresses = new List<string>();
        // Holds IPs only from non-Windows rows without a MAC, the rows whose import key is built
        // from the IP.
        List<string> ipaddresses = new List<string>();
        // Holds "Mon:" keys of monitor rows already seen, in the same format the import stores as
        // AssetUnique.
        List<string> monitor = new List<string>();
        // These styles are used only for monetary custom fields, parsed with the invariant
        // culture; for example "-1,234.50" parses.
        NumberStyles styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
                            | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint
                            | NumberStyles.AllowThousands; 

        // Collects one red HTML block per failing row, or holds an exception message if the checks
        // stopped early.
        string sRetValue = "";
        try
        {
            // The position of each name fixes the column index used everywhere below: 0 domain, 1
            // IP, 2 OS code, 3 SP, 5 asset type, 6 name, 7 FQDN, 8 MAC, 9 memory, 12 state, 13-17
            // dates, 25 manufacturer, 28 serial, 29 scan server, 30 onward custom fields.
            string[] cHeads = { "domain", "ipaddress", "oscode", "sp", "description", "assettype",
                "assetname", "fqdn", "mac", "memory (mb)", "nrprocessors", "processor", "state",
                "purchasedate", "warrantydate", "lastpatched", "lastfullbackup", "lastfullimage",
                "ordernumber", "comments", "location", "building", "department", "branchoffice",
                "barcode", "manufacturer", "contact", "model", "serialnumber", "scanserver", "custom1", "custom2", "custom3", "custom4", "custom5",
                "custom6", "custom7", "custom8", "custom9", "custom10", "custom11", "custom12", "custom13",
                "custom14", "custom15", "custom16", "custom17", "custom18", "custom19", "custom20" };
            // Only the header row's length is compared; extra trailing header columns are allowed.
            // An empty list makes sb[0] throw, and the catch below returns that exception's
            // message.
            if (sb[0].Length < cHeads.Length)
            {
                // Length of items in the first row is smaller than length of headers:
                // The csv-file has a wrong format.
                throw new Exception("The csv-file has a wrong format.");
            }
            // Each header cell is lower-cased before the ordinal compare, so "Domain" matches
            // "domain". A header that is in a different order fails at the first mismatch.
            for (int i = 0; i < cHeads.Length; i++)
            {
                if (String.Compare(sb[0][i].ToLower(), cHeads[i]) != 0)
                {
                    // This is a plain Exception, so the catch logs it to file and returns its
                    // message as the whole result.
                    throw new Exception("The csv-file has a wrong format (missing '" + cHeads[i] + "').");
                }
            }

            // Starts at 1 to skip the header. The reported row number is row + 1, which is the
            // 1-based line count including the header.
            for (int row = 1; row < sb.Count; row++)
            {
                // A row counts as blank when every cell other than OS code, asset type and state
                // is empty, so rows that carry only defaults in those columns are skipped.
                bool blank = true;
                string sLine = "";
                for (int s = 0; s < sb[row].Length; s++)
                {
                    // Trimming writes back into the caller's list, so later code and a later
                    // import call see the trimmed text.
                    sb[row][s] = sb[row][s].Trim();
                    // Cases 2, 5 and 12 fall out without touching blank; every other column can
                    // mark the row as non-blank.
                    switch (s)
                    {
                        case 2: // OScode
                            break;
                        case 5: // asset type
                            break;
                        case 12: // state
                            break;
                        default:
                            if (sb[row][s] != "")
                            {
                                blank = false;
                            }
                            break;
                    }
                    // Escaping runs after the blank test and also writes back. Only < and > are
                    // replaced, so text that is already escaped passes through a second run
                    // unchanged.
                    sb[row][s] = sb[row][s].Replace("<", "&lt;").Replace(">", "&gt;");
                }
                // We will skip blank rows
                if (!blank)
                {
                    sLine = "";

                    // The type is compared exactly, so "windows" in lower case does not trigger
                    // this rule, while the import's ToLower test does treat it as Windows.
                    if (sb[row][0] == "" && sb[row][5] == "Windows")
                    {
                        sLine += "<span style=\"margin-left:10px;\">Domain name cannot be empty when assettype is Windows.</span>";
                    }

                    // FQDN uniqueness is checked only against the database snapshot,
                    // case-sensitively. Each matching asset adds its own message, so two matches
                    // give two lines.
                    if (sb[row][7] != "")
                    {
                        foreach (DataRow fqdn in assets.Rows)
                        {
                            if (sb[row][7] == fqdn["FQDN"].ToString())
                            {
                                sLine += "<span style=\"margin-left:10px;\">FQDN has already been added</span>";
                            }
                        }
                    }

                    #region ipv4 check

                    // Empty IP is allowed. valid tracks whether this IP may be recorded for later
                    // in-file duplicate checks.
                    if (sb[row][1] != "")
                    {
                        bool valid = true;
                        // RegexValidation.IPs decides the format; the IP text is then used both
                        // for the duplicate checks and in the import.
                        if (!GARTATRO.RegexValidation.IPs(sb[row][1]))
                        {
                            // Invalid IPv4 address entered
                            sLine = sLine + "<span style=\"margin-left:10px;\">Invalid IPv4 address entered. <b>(" + sb[row][1] + ")</b></span>";
                            valid = false;
                        }
                        else 
                        {
                            // Uniqueness matters only for non-Windows rows with no MAC, because
                            // the import keys those assets by the IP followed by \1.
                            if (sb[row][5] != "Windows" && sb[row][8] == "")
                            {
                                // This scans IPs accepted from earlier rows of this file; the
                                // exact string compare makes the first repeat an error.
                                foreach (string ip in ipaddresses)
                                {
                                    if (ip == sb[row][1])
                                    {
                                        // This IP4 address appears more than once in this list.
                                        sLine = sLine + "<span style=\"margin-left:10px;\">This IP4 address appears more than once in this list. <b>(" + sb[row][1] + ")</b></span>";
                                        valid = false;
                                        break;
                                    }
                                }
                                if (valid)
                                {
                                    string sSql = "SELECT AssetUnique FROM tblAssets WHERE AssetUnique=@p1";
                                    // This is the same key the import would build, the IP text
                                    // plus "\1", so an existing asset with that key blocks the
                                    // row.
                                    IDbDataParameter[] mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", sb[row][1] + "\\1")};
                                    if (GARTATRO.DB.ExecuteDataset(sSql, mParam).Rows.Count > 0)
                                    {
                                        // This IP4 address is already in use.
                                        sLine = sLine + "<span style=\"margin-left:10px;\">This IP4 address is already in use. <b>(" + sb[row][1] + ")</b></span>";
                                        valid = false;
                                    }
                                }
                            }
                        }

                        // Only IPs that passed are recorded, so one invalid or already-used IP
                        // does not cause later copies to be flagged as in-file duplicates.
                        if (sb[row][5] != "Windows" && sb[row][8] == "")
                        {
                            if (valid)
                            {
                                ipaddresses.Add(sb[row][1]);
                            }
                        }
                    }

                    #endregion

                    #region os code check
                    // osInvalid starts true only for a non-empty code and clears on an exact
                    // OScode match; an empty OS code passes.
                    bool osInvalid = (sb[row][2] != "");
                    if (osInvalid)
                    {
                        foreach (DataRow r in os.Rows)
                        {
                            if (sb[row][2] == r["OScode"].ToString())
                            {
                                osInvalid = false;
                                break;
                            }
                        }
                    }

                    if (osInvalid)
                    {
                        // Invalid OS code
                        sLine = sLine + "<span style=\"margin-left:10px;\">Invalid OS code. <b>(" + sb[row][2] + ")</b></span>";
                    }
                    #endregion
                    #region sp check
                    int resultsp;
                    // SP is optional but must parse as Int32 with the current culture; "2" passes,
                    // "2a" fails.
                    if (sb[row][3] != "" && !int.TryParse(sb[row][3], out resultsp))
                    {
                        // Service Pack must be an integer value
                        sLine = sLine + "<span style=\"margin-left:10px;\">SP must be an integer value. <b>(" + sb[row][3] + ")</b></span>";
                    }
                    #endregion

                    #region assettype check

                    // Asset type is required and must equal an AssetTypeName exactly.
                    if (sb[row][5] == "")
                    {
                        // The asset type can not be empty.
                        sLine += "<span style=\"margin-left:10px;\">Asset type is required.</span>";
                    }
                    else
                    {
                        // found starts true and is cleared on a match, so here true means no type
                        // matched and the error is added.
                        bool found = true;
                        foreach (DataRow r in assetTypes.Rows)
                        {
                            if (sb[row][5] == r["AssetTypeName"].ToString())
                            {
                                found = false;
                                break;
                            }
                        }
                        if (found)
                        {
                            // Asset type not found
                            sLine = sLine + "<span style=\"margin-left:10px;\">Asset type not found. <b>(" + sb[row][5] + ")</b></span>";
                        }
                    }

                    #endregion

                    #region assetname check
                    
                    // windows stays true only when a name is present and no duplicate was found;
                    // it gates recording the key below.
                    bool windows = true;

                    if (sb[row][6] == "")
                    {
                        // Asset name is required.
                        sLine += "<span style=\"margin-left:10px;\">Asset name is required.</span>";
                        windows = false;
                    } 
                    else if (sb[row][5] == "Windows")
                    {
                        // The key is appended before the loop. The loop bound Count - 1 then
                        // leaves out this new last entry, so a row never matches itself. The
                        // compare lower-cases both sides, so "CORP\PC01" equals "corp\pc01".
                        domains.Add(sb[row][0] + "\\" + sb[row][6]);
                        for (int i = 0; i < domains.Count - 1; i++)
                        {
                            if ((sb[row][0] + "\\" + sb[row][6]).ToLower() == domains[i].ToLower())
                            {
                                sLine = sLine + "<span style=\"margin-left:10px;\">Windows asset name already in this list. <b>(" +
                                    sb[row][0] + "\\" +
                                    sb[row][6] + ")</b></span>";
                                windows = false;
                                break;
                            }
                        }
                        
                        // Existing assets are compared by their Domain\AssetName, also
                        // lower-cased, against the database snapshot taken at the start.
                        for (int d = 0; d < assets.Rows.Count; d++)
                        {
                            if ((assets.Rows[d]["Domain"] + "\\" + assets.Rows[d]["AssetName"]).ToLower() == (sb[row][0] + "\\" + sb[row][6]).ToLower())
                            {
                                sLine = sLine + "<span style=\"margin-left:10px;\">Windows asset name already found in the database. <b>(" +
                                    sb[row][0] + "\\" +
                                    sb[row][6] + ")</b></span>";
                                windows = false;
                                break;
                            }
                        }
                    } 

                    // Runs only for Windows rows with a name and no duplicate found.
                    if (windows && sb[row][5] == "Windows")
                    {
                        domains.Add(sb[row][0] + "\\" + sb[row][6]);
                    }

                    #endregion

                    #region mac check

                    // Empty MAC is allowed; valid plays the same recording role as in the IP
                    // block.
                    if (sb[row][8] != "")
                    {
                        bool valid = true;
                        // RegexValidation.Macs decides the format. The error shows the upper-cased
                        // value.
                        if (!GARTATRO.RegexValidation.Macs(sb[row][8]))
                        {
                            // Invalid MAC address entered
                            sLine = sLine + "<span style=\"margin-left:10px;\">Invalid MAC address entered. <b>(" + sb[row][8].ToUpper() + ")</b></span>";
                            valid = false;
                        }
                        else
                        {
                            // Windows rows skip all MAC duplicate checks and are never added to
                            // macaddresses, because their key comes from domain and name.
                            if (sb[row][5] != "Windows")
                            {
                                foreach (string mac in macaddresses)
                                {
                                    // Both sides are upper-case, so "aa:bb" and "AA:BB" count as
                                    // the same address.
                                    if (mac == sb[row][8].ToUpper())
                                    {
                                        // This MAC address appears more than once in this list.
                                        sLine = sLine + "<span style=\"margin-left:10px;\">This MAC address appears more than once in this list. <b>(" + sb[row][8].ToUpper() + ")</b></span>";
                                        valid = false;
                                        break;
                                    }
                                }
                                if (valid)
                                {

                                    // The MAC is looked up both in the MAC table and as an
                                    // AssetUnique, because the import may use the upper-cased MAC
                                    // itself as the key.
                                    string sSql = "SELECT * FROM tblAssetMacAddress WHERE Mac LIKE @mac";
                                    IDbDataParameter[] mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@mac", sb[row][8].ToUpper()) };
                                    DataTable macDt = GARTATRO.DB.ExecuteDataset(sSql, mParam);
                                    sSql = "SELECT AssetUnique FROM tblAssets WHERE AssetUnique=@p1";
                                    mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", sb[row][8].ToUpper()) };
                                    DataTable macDt2 = GARTATRO.DB.ExecuteDataset(sSql, mParam);
                                    // A hit in either table rejects the row.
                                    if (macDt.Rows.Count > 0 || macDt2.Rows.Count > 0)
                                    {
                                        // This MAC address is already in use.
                                        sLine = sLine + "<span style=\"margin-left:10px;\">This MAC address is already in use. <b>(" + sb[row][8].ToUpper() + ")</b></span>";
                                        valid = false;
                                    }
                                }
                            }
                        }
                        // Only passing non-Windows MACs are recorded, mirroring the IP rule.
                        if (valid && sb[row][5] != "Windows")
                        {
                            macaddresses.Add(sb[row][8].ToUpper());
                        }

                    }

                    #endregion

                    #region memory check

                    long resultmem;
                    // Memory must parse as Int64 if present; decimal text such as "512.5" fails.
                    if (sb[row][9] != "" && !Int64.TryParse(sb[row][9], out resultmem))
                    {
                        // Memory value needs to be numeric
                        sLine = sLine + "<span style=\"margin-left:10px;\">Memory value needs to be numeric. <b>(" + sb[row][9] + ")</b></span>";
                    }

                    #endregion

                    #region nr of procs check
                    long resultproc;
                    // The processor count follows the same optional Int64 rule.
                    if (sb[row][10] != "" && !Int64.TryParse(sb[row][10], out resultproc))
                    {
                        // Nr of processors value needs to be numeric
                        sLine = sLine + "<span style=\"margin-left:10px;\">Nr of processors value needs to be numeric. <b>(" + sb[row][10] + ")</b></span>";
                    }
                    #endregion

                    #region state check
                    // State is required and must equal a Statename exactly; the import maps the
                    // same name to its State number.
                    if (sb[row][12] == "")
                    {
                        // The state can not be empty.
                        sLine += "<span style=\"margin-left:10px;\">State is required.</span>";
                    }
                    else
                    {
                        bool found = false;
                        foreach (DataRow r in stateTypes.Rows)
                        {
                            if (sb[row][12] == r["Statename"].ToString())
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // Invalid state.
                            sLine = sLine + "<span style=\"margin-left:10px;\">Invalid state. <b>(" + sb[row][12] + ")</b></span>";
                        }
                    }
                    #endregion

                    #region date checks
                    // GetSaveDate(..., false) returning DBNull.Value is what marks a date as
                    // unparseable. The import calls the same method to convert these columns, so
                    // what passes here is what gets stored.
                    if (sb[row][13] != "" && GARTATRO.General.GetSaveDate(sb[row][13], false) == DBNull.Value)
                    {
                        // Purchase date invalid.
                        sLine = sLine + "<span style=\"margin-left:10px;\">Purchase date invalid. <b>(" + sb[row][13] + ")</b></span>";
                    }
                    if (sb[row][14] != "" && GARTATRO.General.GetSaveDate(sb[row][14], false) == DBNull.Value)
                    {
                        // Warranty date invalid.
                        sLine = sLine + "<span style=\"margin-left:10px;\">Warranty date invalid. <b>(" + sb[row][14] + ")</b></span>";
                    }
                    if (sb[row][15] != "" && GARTATRO.General.GetSaveDate(sb[row][15], false) == DBNull.Value)
                    {
                        // Last patched date invalid.
                        sLine = sLine + "<span style=\"margin-left:10px;\">Last patched date invalid. <b>(" + sb[row][15] + ")</b></span>";
                    }
                    if (sb[row][16] != "" && GARTATRO.General.GetSaveDate(sb[row][16], false) == DBNull.Value)
                    {
                        // Last full backup date invalid.
                        sLine = sLine + "<span style=\"margin-left:10px;\">Last full backup date invalid. <b>(" + sb[row][16] + ")</b></span>";
                    }
                    if (sb[row][17] != "" && GARTATRO.General.GetSaveDate(sb[row][17], false) == DBNull.Value)
                    {
                        // Last full image date invalid.
                        sLine = sLine + "<span style=\"margin-left:10px;\">Last full image date invalid. <b>(" + sb[row][17] + ")</b></span>";
                    }
                    #endregion

                    #region scanserver check
                    // This is an exact lookup per row. An empty scan server passes here, and the
                    // import then picks the first server row instead.
                    if (sb[row][29] != "")
                    {
                        string sSql = "SELECT Servername FROM tsysASServers WHERE servername = @p1";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", sb[row][29]) };
                        if (GARTATRO.DB.ExecuteDataset(sSql, mParam).Rows.Count == 0)
                        {
                            // Scanserver not found in the database. Please enter the name of an existing scanning server or leave the scanserver field blank.
                            sLine = sLine + "<span style=\"margin-left:10px;\">Scanserver not found in the database. Please enter the name of an existing scanning server or leave the scanserver field blank. <b>(" + sb[row][29] + ")</b></span>";
                        }
                    }
                    #endregion

                        #region monitor manufacturer check
                        // Length > 2 is required for Substring(0, 3). The key is "Mon:" + the
                        // first three manufacturer characters + ":" + serial, so manufacturer
                        // "Dell" with serial "X1" gives "Mon:Del:X1".
                        if (sb[row][5].ToLower() == "monitor" && sb[row][25] != "" && sb[row][25].Length > 2 && sb[row][28] != "")
                        {
                            bool monitorvalid = true;
                            foreach (string m in monitor)
                            {
                                // The compare is case-sensitive, so "Del" and "DEL" give different
                                // keys.
                                if (m == "Mon:" + sb[row][25].Substring(0, 3) + ":" + sb[row][28])
                                {
                                    // This combination of Manufacturer and Serial appears more than once in this list.
                                    sLine = sLine + "<span style=\"margin-left:10px;\">This combination of Manufacturer and Serial appears more than once in this list. <b>(" + sb[row][25] + ", " + sb[row][28] + ")</b></span>";
                                    monitorvalid = false;
                                    break;
                                }
                            }
                            // The key is recorded before the database check, so a later row with
                            // the same key is still reported as an in-file duplicate even when
                            // this row already fails the database check.
                            if (monitorvalid)
                            {
                                monitor.Add("Mon:" + sb[row][25].Substring(0, 3) + ":" + sb[row][28]);
                            }
                            if (monitorvalid)
                            {
                                // This matches the import, which uses the same key as AssetUnique
                                // for monitors.
                                string sSql = "SELECT AssetID FROM tblAssets WHERE AssetUnique = @p1";
                                IDbDataParameter[] mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", "Mon:" + sb[row][25].Substring(0, 3) + ":" + sb[row][28]) };
                                if (GARTATRO.DB.ExecuteDataset(sSql, mParam).Rows.Count > 0)
                                {
                                    // This combination of Manufacturer and Serial already exists for a monitor.
                                    sLine = sLine + "<span style=\"margin-left:10px;\">This combination of Manufacturer and Serial already exists for a monitor. <b>(" + sb[row][25] + ", " + sb[row][28] + ")</b></span>";
                                }
                            }
                        }
                        #endregion

                        #region customfields
                        // Check type of customField columns
                        DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT [Type], [Values] FROM tsysCustomNames ORDER BY Customname");
                        // The type table is re-read for each row. Row j of dt, ordered by
                        // Customname, supplies the type for custom column 30 + j, reported as
                        // field j + 1.
                        for (int j = 0; j < 19; j++)
                        {
                            // The length check runs first, so an overlong value gets only this
                            // error and no type check.
                            if (sb[row][30 + j].Length > 255)
                            {
                            // Custom field : value exceeds maximum length of 255.
                                sLine = sLine + "<span style=\"margin-left:10px;\">Custom field " + (j + 1) + ": value exceeds maximum length of 255. <b>(" + sb[row][30 + j] + ")</b></span>";
                            }
                            else if (sb[row][30 + j] != "")
                            {
                                // Type codes select the rule: 2 date, 3 yes/no, 4/5/10 list of
                                // allowed values, 7 money, 8 integer, 9 time. Any other code
                                // accepts any value.
                                string t = dt.Rows[j]["Type"].ToString();       // Type
                                switch (t) 
                                {
                                    case "2": // Date
                                        // The date rule is the same GetSaveDate test as the fixed
                                        // date columns.
                                        if (GARTATRO.General.GetSaveDate(sb[row][30 + j], false) == DBNull.Value)
                                        {
                                            // Custom field : incorrect date
                                            sLine = sLine + "<span style=\"margin-left:10px;\">Custom field " + (j + 1) + ": incorrect date. <b>(" + sb[row][30 + j] + ")</b></span>";
                                        }
                                        break;
                                    case "3": // Yes/No
                                        // Yes/no is case-insensitive; "YES" passes, "y" fails. The
                                        // import stores the text as given.
                                        if (sb[row][30 + j].ToLower() != "yes" && sb[row][30 + j].ToLower() != "no")
                                        {
                                            // Custom field : invalid yes / no
                                            sLine = sLine + "<span style=\"margin-left:10px;\">Custom field " + (j + 1) + ": invalid yes/no. <b>(" + sb[row][30 + j] + ")</b></span>";
                                        }
                                        break;
                                    case "4": // Text with possible values
                                    case "5": // Decimal value with possible values
                                    case "10": // Date value with possible values
                                        bool found = false;
                                        string r = dt.Rows[j]["Values"].ToString();     // Possible Values
                                        // Values is a comma-separated list with empty entries
                                        // dropped. Both sides are trimmed before a case-sensitive
                                        // compare, so with "Red, Blue" the cell "Blue" passes and
                                        // "blue" fails.
                                        string[] possibleValues = r.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                        
                                        for (int i = 0; i < possibleValues.Length; i++)
                                        {
                                            String pv = possibleValues[i];
                                            if (String.Compare(sb[row][30 + j].Trim(), pv.Trim()) == 0)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (!found)
                                        {
                                            // Custom field : value not accepted
                                            sLine = sLine + "<span style=\"margin-left:10px;\">Custom field " + (j + 1) + ": value not accepted (not added as a possible value). <b>(" + sb[row][30 + j] + ")</b></span>";
                                        }
                                        break;
                                    case "7": // Monetary value
                                        double result;
                                        // Uses the styles above with the invariant culture, so "."
                                        // is the decimal point and "," the thousands separator.
                                        if (!double.TryParse(sb[row][30 + j], styles, CultureInfo.InvariantCulture, out result))
                                        {
                                        // Custom field : invalid monetary value
                                            sLine = sLine + "<span style=\"margin-left:10px;\">Custom field " + (j + 1) + ": invalid monetary value. <b>(" + sb[row][30 + j] + ")</b></span>";
                                        }
                                        break;
                                    case "8": // Numeric value
                                        int result1;
                                        // Int32 only; "3.0" fails.
                                        if (!int.TryParse(sb[row][30 + j], out result1))
                                        {
                                        // Custom field : invalid numeric value
                                            sLine = sLine + "<span style=\"margin-left:10px;\">Custom field " + (j + 1) + ": invalid numeric value. <b>(" + sb[row][30 + j] + ")</b></span>";
                                        }
                                        break;
                                    case "9": // Time
                                        // Accepts H:MM or HH:MM from 0:00 to 23:59, so "7:05"
                                        // passes and "24:00" or "7:5" fail.
                                        Regex sTime = new Regex(@"^(?:0?[0-9]|1[0-9]|2[0-3]):[0-5][0-9]$");
                                            if (!sTime.IsMatch(sb[row][30+j]))
                                            {
                                            // Custom field : incorrect time.
                                                sLine = sLine + "<span style=\"margin-left:10px;\">Custom field " + (j + 1) + ": incorrect time. <b>(" + sb[row][30 + j] + ")</b></span>";
                                            }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        #endregion

                        // Any text in sLine marks the whole result as failed and wraps this row's
                        // messages in one red span.
                        if (sLine != "")
                        {
                            isValid = true;
                            sRetValue += "<span style=\"color:red\">Row " + (row + 1) + " has some errors:";
                            sRetValue += sLine;
                            sRetValue += "</span>";

                        }
                    
                }
            }
        }
        catch (Exception ex)
        {
            // CustomException is passed to the user without logging; every other exception is also
            // written to the log file.
            if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
            {
                MDW.ErrorLogging.LogToFile(ex, "");
            }

            // An exception replaces everything collected so far with just its message and counts
            // as a failure.
            isValid = true;
            sRetValue = ex.Message;
        }

        // The success text appears only when no row added errors and nothing threw.
        if (!isValid)
        {
            // Everything checked out.
            sRetValue = "Everything checked out.";
        }

        // Callers get HTML markup in every case except the success sentence.
        return sRetValue;
    }


    // goes over each row and inserts asset
    internal static string ImportAssetsCSV(List<string[]> sb)
    {

        // This text is replaced only in the catch, so any completed loop reports success.
        string sRetValue = "Everything imported.";
        string sSql;
        int newAssetID;

        // Holds the AssetIDs created so far, so the catch can delete those tblAssets rows.
        List<int> idList = new List<int>();

        // Declared outside the try so the catch can report the list index of the failing row,
        // where the header is index 0.
        int row = 0;
        try
        {
           // Skips the header row without checking it; column positions are taken on trust from
           // the layout CheckUploadCSV enforces.
           for (row = 1; row < sb.Count; row++)
            {
                string query;
                string values;

                // The base column list always sets these; Uptime is written as a literal NULL. SP
                // and NrProcessors are appended below only when the row has them.
                query = "INSERT INTO tblAssets (Scanserver, Domain, OScode, Description, AssetType, AssetName, FQDN, Memory, Processor, AssetUnique, SiteID, Firstseen, Lastseen, Lasttried, Uptime";
                values = "VALUES (@scanserver, @domain, @OScode, @description, @assetType, @assetName, @FQDN, @memory, @processor, @assetUnique, @siteID, @firstSeen, @lastSeen, @lastTried, NULL";
                // Uses the same blank rule as the validator, so both methods skip the same rows.
                bool blank = true;                
                for (int s = 0; s < sb[row].Length; s++)
                {
                    // Trims in place as the validator does; repeating it on an already processed
                    // list changes nothing.
                    sb[row][s] = sb[row][s].Trim();
                    switch (s)
                    {
                        case 2: // OScode
                            break;
                        case 5: // asset type
                            break;
                        case 12: // state
                            break;
                        default:
                            if (sb[row][s] != "")
                            {
                                blank = false;
                            }
                            break;
                    }
                    // Cells are stored with < and > as entities; the text is not decoded back
                    // before insert.
                    sb[row][s] = sb[row][s].Replace("<", "&lt;").Replace(">", "&gt;");
                }
                if (!blank)
                {
                    #region unique identifier & assettype & state & memory

                    // unique becomes AssetUnique. Windows rows use domain\name\1, for example
                    // "CORP\PC01\1". Other rows try, in order, a free upper-cased MAC, then a free
                    // "IP\1", then a free monitor key, and finally a new GUID.
                    string unique = null;
                    if (sb[row][5].ToLower() == "windows")
                    {
                        // The type test here is case-insensitive, unlike the validator's exact
                        // "Windows" compare.
                        unique = sb[row][0] + "\\" + sb[row][6] + "\\1";
                    }
                    else
                    {
                        // The MAC becomes the key only when no asset already uses it; otherwise
                        // the code falls through to the IP.
                        if (sb[row][5].ToLower() != "monitor" && sb[row][8] != "")
                        {
                            sSql = "SELECT AssetID FROM tblAssets WHERE AssetUnique = @p1";
                            IDbDataParameter[] mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", sb[row][8].ToUpper()) };
                            if (GARTATRO.DB.ExecuteDataset(sSql, mParam).Rows.Count == 0)
                            {
                                unique = sb[row][8].ToUpper();
                            }
                        }
                        // Runs only if the MAC branch set nothing, for a non-monitor with an IP
                        // whose "\1" key is free.
                        if (unique == null && sb[row][5].ToLower() != "monitor" && sb[row][1] != "")
                        {
                            sSql = "SELECT AssetID FROM tblAssets WHERE AssetUnique = @p1";
                            IDbDataParameter[] mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", sb[row][1] + "\\1") };
                            if (GARTATRO.DB.ExecuteDataset(sSql, mParam).Rows.Count == 0)
                            {
                                unique = sb[row][1] + "\\1";
                            }
                        }
                        // Monitors use the same key format as the validator, given a manufacturer
                        // of at least three characters and a serial.
                        if (unique == null && sb[row][5].ToLower() == "monitor" && sb[row][25] != "" && sb[row][25].Length > 2 && sb[row][28] != "")
                        {
                            sSql = "SELECT AssetID FROM tblAssets WHERE AssetUnique = @p1";
                            IDbDataParameter[] mParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", "Mon:" + sb[row][25].Substring(0, 3) + ":" + sb[row][28]) };
                            if (GARTATRO.DB.ExecuteDataset(sSql, mParam).Rows.Count == 0)
                            {
                                unique = "Mon:" + sb[row][25].Substring(0, 3) + ":" + sb[row][28];
                            }
                        }
                        // A GUID is the fallback whenever every candidate key is missing or taken,
                        // so the insert always gets a non-null key.
                        if (unique == null)
                        {
                            unique = System.Guid.NewGuid().ToString();
                        }
                    }

                    // Re-read per row. An asset type name with no exact match leaves -1, which is
                    // then inserted as is.
                    DataTable dt = MDW.DB.ExecuteDataset("SELECT AssetType, AssetTypeName FROM tsysAssetTypes");
                    int assettype = -1;
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r["AssetTypeName"].ToString() == sb[row][5])
                        {
                            assettype = int.Parse(r["AssetType"].ToString());
                            break;
                        }
                    }

                    // State defaults to 1 when the name matches no row.
                    dt = MDW.DB.ExecuteDataset("SELECT State, Statename FROM tblstate");
                    int state = 1;
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r["Statename"].ToString() == sb[row][12])
                        {
                            state = int.Parse(r["State"].ToString());
                            break;
                        }
                    }

                    int resultmem;
                    // Int32 parse; empty or non-numeric memory leaves 0, which becomes NULL below.
                    Int32.TryParse(sb[row][9], out resultmem);

                    #endregion

                    #region construct & execute query

                    // query and values grow in step, so the column list and the placeholder list
                    // stay aligned before both are closed.
                    if (sb[row][3] != "")
                    {
                        query += ",SP";
                        values += ",@sp";
                    }
                    if (sb[row][10] != "")
                    {
                        query += ",NrProcessors";
                        values += ",@nrprocessors";
                    }
                    query += ")";
                    values += ")";

                    IDbDataParameter oscode;

                    // OS code "0" is stored as NULL. Any other text, including empty, is passed as
                    // given.
                    oscode = MDW.DB.NewDBParameter("@OScode", sb[row][2]);
                    if (sb[row][2] == "0")
                    {
                        oscode = MDW.DB.NewDBParameter("@OScode", DBNull.Value);
                    }
                    IDbDataParameter memory; 
                    // A memory of 0, whether parsed or defaulted, is stored as NULL.
                    memory = MDW.DB.NewDBParameter("@memory", resultmem);
                    if (resultmem == 0)
                    {
                        memory = MDW.DB.NewDBParameter("@memory", DBNull.Value);
                    }

                    IDbDataParameter domain;
                    // Empty optional text columns become NULL rather than empty strings; the same
                    // pattern follows for description, processor and FQDN.
                    domain = MDW.DB.NewDBParameter("@domain", sb[row][0]);
                    if (sb[row][0] == "")
                    {
                        domain = MDW.DB.NewDBParameter("@domain", DBNull.Value);
                    }
                    IDbDataParameter description;
                    description = MDW.DB.NewDBParameter("@description", sb[row][4]);
                    if (sb[row][4] == "")
                    {
                        description = MDW.DB.NewDBParameter("@description", DBNull.Value);
                    }
                    IDbDataParameter processor;
                    processor = MDW.DB.NewDBParameter("@processor", sb[row][11]);
                    if (sb[row][11] == "")
                    {
                        processor = MDW.DB.NewDBParameter("@processor", DBNull.Value);
                    }
                    IDbDataParameter fqdn;
                    fqdn = MDW.DB.NewDBParameter("@FQDN", sb[row][7]);
                    if (sb[row][7] == "")
                    {
                        fqdn = MDW.DB.NewDBParameter("@FQDN", DBNull.Value);
                    }

                    // Only the column and placeholder lists are built by concatenation; every cell
                    // value goes in through parameters.
                    sSql = query + values;
                    // ExecuteInsert returns the new AssetID in newAssetID. An empty scan server
                    // column falls back to the first row of tsysASServers.
                    MDW.DB.ExecuteInsert(sSql, out newAssetID,
                        domain,                                                         //domain  
                        oscode,                                                     //OScode
                        description,                                                         //description
                        MDW.DB.NewDBParameter("@assetType", assettype),                        //assettype
                        MDW.DB.NewDBParameter("@assetName", sb[row][6]),                    //assetname
                        fqdn,     //fqdn
                        memory,               //memory
                        processor,                                                         //processor
                        MDW.DB.NewDBParameter("@assetUnique", unique),                                        //unique
                        MDW.DB.NewDBParameter("@siteID", 1),                                //siteid
                        MDW.DB.NewDBParameter("@firstSeen", DateTime.Now),                 //firstseen
                        MDW.DB.NewDBParameter("@lastSeen", DateTime.Now),                  //lastseen
                        MDW.DB.NewDBParameter("@lastTried", DateTime.Now),                  //lasttried
                        MDW.DB.NewDBParameter("@scanserver", sb[row][29] == "" ? MDW.DB.ExecuteDataset("SELECT TOP 1 Servername FROM tsysASServers").Rows[0][0].ToString() : sb[row][29]),                  //scanserver
                        MDW.DB.NewDBParameter("@sp", sb[row][3]),                             //sp
                        MDW.DB.NewDBParameter("@nrprocessors", sb[row][10])                   //nrprocessors
                        );
                    // Recorded right after the insert, so a failure in any later statement for
                    // this row still removes its tblAssets row.
                    idList.Add(newAssetID);
                    
                    #endregion

                    #region set ip and mac
                    
                    // IP, its numeric form and the location are set by a separate update after the
                    // insert, once the new AssetID exists.
                    if (sb[row][1] != "") // IPAddress not required
                    {
                        object ip = GARTATRO.General.IPtoIPnumeric(sb[row][1]);
                        int location = -1;
                        // Determine location based tsysIPlocation
                        sSql = "SELECT LocationID FROM tsysIPLocations WHERE @IP BETWEEN StartIP AND EndIP";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { MDW.DB.NewDBParameter("@IP", ip) };
                        // LocationID comes from the range in tsysIPLocations that contains the
                        // numeric IP. It stays -1 when no range matches or the value does not
                        // parse.
                        object idlocation = MDW.DB.ExecuteScalar(sSql, mParam);
                        if (idlocation != null) 
                        {
                            int.TryParse(idlocation.ToString(), out location);
                        }

                        sSql = "UPDATE tblAssets SET IPAddress=@p1, IPNumeric=@p2, LocationID=@locationID WHERE AssetID=@p3";
                        IDbDataParameter[] mParams = new IDbDataParameter[] { MDW.DB.NewDBParameter("@p1", sb[row][1]), MDW.DB.NewDBParameter("@p2", ip), MDW.DB.NewDBParameter("@p3", newAssetID), MDW.DB.NewDBParameter("@locationID", location) };
                        
                        MDW.DB.ExecuteNonQuery(sSql, mParams);
                    }
                    // The upper-cased MAC is written to tblAssets here and also added to
                    // tblAssetMacAddress further down.
                    if (sb[row][8] != "") // Mac not required
                    {
                        sSql = "UPDATE tblAssets SET Mac=@p1 WHERE AssetID=@p2";
                        IDbDataParameter[] mParams = new IDbDataParameter[] { MDW.DB.NewDBParameter("@p1", sb[row][8].ToUpper()), MDW.DB.NewDBParameter("@p2", newAssetID) };
                        MDW.DB.ExecuteNonQuery(sSql, mParams);
                    }
                    // Every imported asset is linked to asset group 0.
                    sSql = "INSERT tblAssetGroupLink (AssetID, AssetGroupID) VALUES (@p1, 0)";
                    MDW.DB.ExecuteNonQuery(sSql, MDW.DB.NewDBParameter("@p1", newAssetID));

                    #endregion

                    #region custom

                    // Each fixed custom column gets a parameter, with NULL for empty cells; the
                    // names must match the placeholders of the tblAssetCustom insert.
                    List<IDbDataParameter> paramCustom = new List<IDbDataParameter>();
                    if (sb[row][18] != "") // OrderNumber not required
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@orderNumber", sb[row][18]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@orderNumber", DBNull.Value));
                    }
                    if (sb[row][19] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@comments", sb[row][19]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@comments", DBNull.Value));
                    }
                    if (sb[row][20] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@location", sb[row][20]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@location", DBNull.Value));
                    }
                    if (sb[row][21] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@building", sb[row][21]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@building", DBNull.Value));
                    }
                    if (sb[row][22] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@department", sb[row][22]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@department", DBNull.Value));
                    }
                    if (sb[row][23] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@branchoffice", sb[row][23]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@branchoffice", DBNull.Value));
                    }
                    if (sb[row][24] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@barCode", sb[row][24]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@barCode", DBNull.Value));
                    }
                    if (sb[row][25] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@manufacturer", sb[row][25]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@manufacturer", DBNull.Value));
                    }
                    if (sb[row][26] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@contact", sb[row][26]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@contact", DBNull.Value));
                    }
                    if (sb[row][27] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@model", sb[row][27]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@model", DBNull.Value));
                    }
                    if (sb[row][28] != "")
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@serialnumber", sb[row][28]));
                    }
                    else
                    {
                        paramCustom.Add(MDW.DB.NewDBParameter("@serialnumber", DBNull.Value));
                    }

                    // Row customCounter - 1 of this result supplies the type for
                    // Custom{customCounter}, so the ORDER BY decides which type applies to which
                    // column.
                    DataTable customTypes = MDW.DB.ExecuteDataset("SELECT Type, SUBSTRING(Customname, 6, 2) AS a FROM tsysCustomNames ORDER BY a");
                    int customCounter = 1;
                    // j covers CSV columns 30 to 49, which map to @custom1 to @custom20.
                    for (int j = 30; j < 50; j++)
                    {
                        // A row shorter than column j gets NULL for that custom field instead of
                        // an index error.
                        if (sb[row].Length <= j)
                        {
                            paramCustom.Add(MDW.DB.NewDBParameter("@custom" + customCounter, DBNull.Value));
                        }
                        else
                        {
                            string customField = customTypes.Rows[customCounter - 1]["Type"].ToString();
                            string customValue;
                            // Empty yes/no fields become "no" and other empty fields become "".
                            // Non-empty date fields are converted with GetSaveDate and passed as
                            // text; all other types keep the cell text.
                            customValue = sb[row][j] == "" ? customField == "3" ? "no" : "" : customField == "3" ? sb[row][j] : customField == "2" ? GARTATRO.General.GetSaveDate(sb[row][j], false).ToString() : sb[row][j];
                            paramCustom.Add(MDW.DB.NewDBParameter("@custom" + customCounter, customValue));
                        }
                        customCounter++;
                    }

                    // AssetID links the custom record to the asset just inserted.
                    paramCustom.Add(MDW.DB.NewDBParameter("@assetID", newAssetID));
                    paramCustom.Add(MDW.DB.NewDBParameter("@state", state));
                    paramCustom.Add(MDW.DB.NewDBParameter("@lastchanged", DateTime.Now));

                    sSql = "INSERT INTO tblAssetCustom (AssetID, State, OrderNumber, Comments, Location, Building, Department, Branchoffice, BarCode, Manufacturer, Contact, Model, Serialnumber, Custom1, Custom2, Custom3, Custom4, Custom5, Custom6, Custom7, Custom8, Custom9, Custom10, Custom11, Custom12, Custom13, Custom14, Custom15, Custom16, Custom17, Custom18, Custom19, Custom20, Lastchanged)" +
                        "VALUES (@assetID, @state, @orderNumber, @comments, @location, @building, @department, @branchoffice, @barCode, @manufacturer, @contact, @model, @serialnumber, @custom1, @custom2, @custom3, @custom4, @custom5, @custom6, @custom7, @custom8, @custom9, @custom10, @custom11, @custom12, @custom13, @custom14, @custom15, @custom16, @custom17, @custom18, @custom19, @custom20, @lastchanged)";
                    int assetCustomID;
                    // The returned ID is not used further; the updates below locate the record by
                    // AssetID.
                    MDW.DB.ExecuteInsert(sSql, out assetCustomID, paramCustom.ToArray());

                    //* PURCHASEDATE *//
                    if (sb[row][13] != "") 
                    {
                        // Each date column is updated only when present, converted with the same
                        // GetSaveDate call the validator used. ExecuteScalar runs the update and
                        // its result is ignored.
                        sSql = "UPDATE tblAssetCustom SET PurchaseDate=@date WHERE AssetID=@id";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { MDW.DB.NewDBParameter("@date", GARTATRO.General.GetSaveDate(sb[row][13], false)), MDW.DB.NewDBParameter("@id", newAssetID) };
                        MDW.DB.ExecuteScalar(sSql, mParam);
                    }
                    //* WARRANTYDATE *//
                    if (sb[row][14] != "") 
                    {
                        sSql = "UPDATE tblAssetCustom SET WarrantyDate=@date WHERE AssetID=@id";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { MDW.DB.NewDBParameter("@date", GARTATRO.General.GetSaveDate(sb[row][14], false)), MDW.DB.NewDBParameter("@id", newAssetID) };
                        MDW.DB.ExecuteScalar(sSql, mParam);
                    }
                    //* LASTPATCHED *//
                    if (sb[row][15] != "")
                    {
                        sSql = "UPDATE tblAssetCustom SET LastPatched=@date WHERE AssetID=@id";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { MDW.DB.NewDBParameter("@date", GARTATRO.General.GetSaveDate(sb[row][15], false)), MDW.DB.NewDBParameter("@id", newAssetID) };
                        MDW.DB.ExecuteScalar(sSql, mParam);
                    }
                    //* LASTFULLBACKUP *//
                    if (sb[row][16] != "")
                    {
                        sSql = "UPDATE tblAssetCustom SET LastFullBackup=@date WHERE AssetID=@id";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { MDW.DB.NewDBParameter("@date", GARTATRO.General.GetSaveDate(sb[row][16], false)), MDW.DB.NewDBParameter("@id", newAssetID) };
                        MDW.DB.ExecuteScalar(sSql, mParam);
                    }
                    //* LASTFULLIMAGE *//
                    if (sb[row][17] != "")
                    {
                        sSql = "UPDATE tblAssetCustom SET LastFullimage=@date WHERE AssetID=@id";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { MDW.DB.NewDBParameter("@date", GARTATRO.General.GetSaveDate(sb[row][17], false)), MDW.DB.NewDBParameter("@id", newAssetID) };
                        MDW.DB.ExecuteScalar(sSql, mParam);
                    }
                    //* MAC ADDRESS *//
                    if (sb[row][8] != "") // Mac not required
                    {
                        // The MAC goes into tblAssetMacAddress only if that exact value is not
                        // there already, so an existing link to another asset is left untouched.
                        sSql = "SELECT AssetID FROM tblAssetMacAddress WHERE Mac = @p1";
                        IDbDataParameter[] mParam = new IDbDataParameter[] { MDW.DB.NewDBParameter("@p1", sb[row][8].ToUpper()) };
                        if (MDW.DB.ExecuteDataset(sSql, mParam).Rows.Count == 0)
                        {
                            sSql = "INSERT tblAssetMacAddress (Mac, AssetID) VALUES (@p1, @p2)";
                            IDbDataParameter[] mParams = new IDbDataParameter[] { MDW.DB.NewDBParameter("@p1", sb[row][8].ToUpper()), MDW.DB.NewDBParameter("@p2", newAssetID) };
                            MDW.DB.ExecuteNonQuery(sSql, mParams);
                        }
                    }
                    //* ASSET LOCKS & USER RECORDS *//
                    sSql = "UPDATE tblAssets SET DescriptionLock = @p1, AssetTypeLock = @p2, AssetNameLock = @p3 WHERE AssetID = @id";
                    // A lock is 1 when the CSV supplied that value; AssetNameLock is always 1.
                    IDbDataParameter[] p2 = new IDbDataParameter[] { MDW.DB.NewDBParameter("@p1", sb[row][4] != "" ? 1 : 0), MDW.DB.NewDBParameter("@p2", sb[row][5] != "" ? 1 : 0),
                                                                  MDW.DB.NewDBParameter("@p3", 1), MDW.DB.NewDBParameter("@id", newAssetID) };
                    MDW.DB.ExecuteNonQuery(sSql, p2);
                    
                    sSql = "UPDATE tblAssetCustom SET LocationLock = @p1, ManufacturerLock = @p2, ContactLock = @p3, ModelLock = @p4, SerialnumberLock = @p5, PurchaseDateLock = @p6, WarrantyDateLock = @p7 WHERE AssetID = @id";
                    // Location, manufacturer, contact, model, serial, purchase and warranty locks
                    // follow the same rule, one per non-empty column.
                    IDbDataParameter[] p3 = new IDbDataParameter[] { MDW.DB.NewDBParameter("@p1", sb[row][20] != "" ? 1 : 0), MDW.DB.NewDBParameter("@p2", sb[row][25] != "" ? 1 : 0), 
                                                                     MDW.DB.NewDBParameter("@p3", sb[row][26] != "" ? 1 : 0), MDW.DB.NewDBParameter("@p4", sb[row][27] != "" ? 1 : 0), 
                                                                     MDW.DB.NewDBParameter("@p5", sb[row][28] != "" ? 1 : 0), MDW.DB.NewDBParameter("@p6", sb[row][13] != "" ? 1 : 0), 
                                                                     MDW.DB.NewDBParameter("@p7", sb[row][14] != "" ? 1 : 0), MDW.DB.NewDBParameter("@id", newAssetID) };
                    MDW.DB.ExecuteNonQuery(sSql, p3);
                    
                    //* ADD TO QUEUE *//
                    sSql = "INSERT tsysscanqueue (Servername,Type,Scantarget) VALUES(@p1,@p2,@p3)";
                    // Queues the new asset with type 2 on the row's scan server, or on the first
                    // server if none was given.
                    IDbDataParameter[] p4 = new IDbDataParameter[] { MDW.DB.NewDBParameter("@p1", sb[row][29] == "" ? MDW.DB.ExecuteDataset("SELECT TOP 1 Servername FROM tsysASServers").Rows[0][0].ToString() : sb[row][29]), MDW.DB.NewDBParameter("@p2", 2), MDW.DB.NewDBParameter("@p3", newAssetID) };
                    MDW.DB.ExecuteNonQuery(sSql, p4);
                    
                    #endregion
                }
            }
        }
        catch (Exception ex)
        {
            // Logging follows the same rule as the validator: CustomException is not written to
            // the log.
            if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
            {
                MDW.ErrorLogging.LogToFile(ex, "");
            }
            sRetValue = "";
            // For a truncation error, the text after the first "@" up to the next space names the
            // parameter. A message containing "@comments value" gives "Comments: value exceeds
            // maximum length of 255."
            if (ex.Message.ToLower().Contains("string truncation"))
            {
                int start = ex.Message.IndexOf("@");
                if (start != -1)
                {
                    int end = ex.Message.IndexOf(" ", start);
                    if (end == -1)
                    {
                        // If no space follows the "@", the name runs to the end of the message.
                        end = ex.Message.Length;
                    }
                    sRetValue = "A database error occurred (row " + row + "): <br/><b>" + GARTATRO.Strings.UCaseFirst(ex.Message.Substring(start + 1, end - start - 1)) + ": value exceeds maximum length of 255.";
                }
            }
            if (sRetValue == "")
            {
                // Used when the message is not a truncation error or has no "@"; the full
                // exception text, including the stack trace, is returned.
                sRetValue = "A database error occurred (row " + row + "): <br/>" + ex;
            }
            
            // Removing assets
            foreach (int id in idList)
            {
                // Deletes every tblAssets row created during this call, including those from rows
                // that completed before the failure.
                sSql = "DELETE FROM tblAssets WHERE AssetID = @p1";
                IDbDataParameter[] sParam = new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", id) };
                MDW.DB.ExecuteNonQuery(sSql, sParam);
            }
        }
        

        // Returns either the success sentence or the HTML error text built in the catch.
        return sRetValue;
    }
}
