/*
 * Runs the setup wizard page: every call reads the first tsysASServers row into the ref
 * parameters, then either fills the form and returns, or saves the posted wizard choices. On the
 * first GET it also adds a browser update-check script while TsysConfig still marks a first run.
 * On postback it runs in this order: stored credentials, domain or workgroup scan targets, the IP
 * range, then scan and config flags. It ends with the user's date format (database, session and
 * cached user table), clears the first-run flag and reports the changed items to UpdateController.
 * All state is shared through HttpContext Application, Session, the cache and the database.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
 
using System.Web.Caching;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Linq;
using GARTATRO.Controllers;
 
namespace GARTATRO.WS
{
    public static class Wizard
    {
        /// <summary>
        /// The ref outputs are set on both GET and postback, before the branch, so callers always
        /// get server and domain values. An empty tsysASServers table makes Rows[0] throw.
        /// </summary>
        public static void Load(object sender, EventArgs e,ref string ServerName, ref string DNSDomainName, ref string NetbiosName, ref bool IsDomain, ref string Currentuser
            , TextBox IPstart, TextBox IPend, Label lblDomain, CheckBox ScanIP, CheckBox ScanDom)
        {
            Page thepage = (Page)System.Web.HttpContext.Current.Handler;            
            var currcon = HttpContext.Current;
            WebUser _user = User.Current();
            // The permission check comes before any database read or write in this method.
            _user.CheckRoleRedirect(Enums.Permission.EditConfiguration);
            var dt = DB.ExecuteDataset("SELECT TOP 1 * FROM tsysASServers");
            ServerName = dt.Rows[0]["Servername"].ToString();
            DNSDomainName = dt.Rows[0]["DNSName"].ToString();
            NetbiosName = dt.Rows[0]["DomainName"].ToString();
            // A direct cast, so a DBNull in IsDomain throws instead of defaulting to false.
            IsDomain = (bool)dt.Rows[0]["IsDomain"];
            Currentuser = dt.Rows[0]["Currentuser"].ToString();
            var startip = dt.Rows[0]["startIP"].ToString();
            var endIp = dt.Rows[0]["endIP"].ToString();
            // isiis is true only when the cached IISVersion text, lowercased, is exactly "iis
            // server". It and issql become the 0/1 flags of the update request below.
            var isiis = Controllers.CacheController.GetFromCache(Enums.CacheItem.IISVersion).ToString().ToLower() == "iis server";
            var issql = (Boolean)System.Web.HttpContext.Current.Application["IsSqlServer"];

            // The GET path only populates controls and returns. Everything after that return
            // handles the submitted wizard.
            if (!thepage.IsPostBack) { // Page was loaded

                var firstrun_dt = DB.ExecuteDataset("SELECT TOP 1 Firstrun FROM TsysConfig");
                Boolean firstrun;
                // TryParse leaves firstrun false for any value other than a bool text, so no
                // update script is registered then.
                Boolean.TryParse(firstrun_dt.Rows[0]["Firstrun"].ToString(), out firstrun);

                if (firstrun) {
                    // Each value is JavaScript-string-encoded because it sits inside a
                    // single-quoted script literal. wserver is "0" when the server reports IIS,
                    // else "1"; sqlv is "0" when IsSqlServer is true, else "1".
                    string updateScript = "$.ajax( { type:'Get', dataType: 'jsonp', jsonpCallback: 'callback',url:'https://update.example/updatejson.aspx?id=" + 
                        HttpUtility.JavaScriptStringEncode(_user.License.UpdateCheckOrderReference) +
                        "&assetstate=" + HttpUtility.JavaScriptStringEncode(_user.AssetState) +
                        "&ver=" + HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Application["webversion"].ToString()) +
                        "&wserver=" + (isiis ? "0" : "1") +
                        "&sqlv=" + (issql ? "0" : "1") + "&callback=?' })";
                    // The final true makes ASP.NET wrap the text in script tags. A second
                    // registration with the same type and key "script" is ignored.
                    thepage.ClientScript.RegisterStartupScript(thepage.GetType(), "script", updateScript, true);
                }

                IPstart.Text = startip;
                IPend.Text = endIp;
                if (IsDomain)
                {
                    lblDomain.Text = "Enable scanning for <strong>" + DNSDomainName + "</strong>? (recommended)";
                }
                else
                {
                    lblDomain.Text = "Enable Workgroup scanning? (recommended)";
                }

                var datesetting = (RadioButtonList)thepage.FindControl("dateformat");
                // Chooses the radio item from the first letter of the native date format:
                // "MM/dd/yyyy" gives 'm' and "2", "yyyy-MM-dd" gives 'y' and "3", anything else
                // gives "1". These values match the save mapping further down. An empty format
                // string makes [0] throw.
                switch (((string)currcon.Application["nativeDateFormat"]).ToLower()[0]) {
                    case 'm':
                        datesetting.SelectedValue = "2";
                        break;
                    case 'y':
                        datesetting.SelectedValue = "3";
                        break;
                    default:
                        datesetting.SelectedValue = "1";
                        break;
                }
                ScanDom.Checked = true;
                return;
            }      
            // Cipher and hash come from the same Application object. Each encrypted value below is
            // stored with this hash in KeyHash, or with DBNull when the hash has no value.
            var encrhelper = ((CredentialEncryption)currcon.Application["CredentialEncryption"]).GetCipher();
            var credencryptionhash = ((CredentialEncryption)currcon.Application["CredentialEncryption"]).credentialEncryptionHash;

            //Wizard scanning options
            string WinUsername = currcon.Request["WinUsername"] ?? "";
                // A name with neither a backslash nor an @ gets a prefix. With IsDomain and
                // DNSDomainName "corp.local", "admin" becomes "corp.local\admin"; without a domain
                // it becomes ".\admin". An empty name also gets the prefix.
                if (WinUsername.Split('\\').Length < 2 && !WinUsername.Contains("@")) { //See if it contains a backslash or an @
                    WinUsername = (IsDomain ? DNSDomainName : ".") + @"\" + WinUsername; //default to local account
                }
            string WinPass = "";
            // Only a non-empty password is encrypted. An empty one is saved as "", which replaces
            // the stored password. The SSH and VMware blocks follow the same rule.
            if(((string)currcon.Request["WinPass"] ?? "")!=""){
                WinPass = encrhelper.Encrypt(currcon.Request["WinPass"]);
            }
            // A ticked checkbox posts "on". Skipping stores a fixed local account name, but the
            // typed password is still saved.
            Boolean windowsSkip = currcon.Request["chkWinskip"] == "on";
             
            // Windows credentials
            try {
                // Any database error here is swallowed and the wizard continues with the next
                // credential.
                DB.ExecuteDataset("UPDATE TsysCredentials SET Username=@q2, Password=@q3, KeyHash = @hash WHERE GlobalKey=1 AND Credtype = 1"
                            , DB.NewDBParameter("@q2", windowsSkip ? ".\\lansweeperuser" : WinUsername)                            
                            , DB.NewDBParameter("@q3", WinPass)
                            , DB.NewDBParameter("@hash", (!credencryptionhash.HasValue) ? (object)DBNull.Value : (object)credencryptionhash));
            } catch {}

            //SNMP
            string SNMPcomm = encrhelper.Encrypt(currcon.Request["SNMPcom"]);
            // Only the password column is updated for this credential type. The stored username is
            // left unchanged.
            if (SNMPcomm != null)
            {
                try
                {
                    DB.ExecuteDataset("UPDATE TsysCredentials SET Password=@q3, KeyHash = @hash WHERE GlobalKey=1 AND Credtype=2 "
                        , DB.NewDBParameter("@q3", SNMPcomm)
                        , DB.NewDBParameter("@hash", (!credencryptionhash.HasValue) ? (object)DBNull.Value : (object)credencryptionhash));
                }
                catch { }
            }
            
            //SSH
            string SSHuser = currcon.Request["SSHUsername"];
            string SSHpass = "";
            if (((string)currcon.Request["SSHPass"] ?? "") != "")
            {
                SSHpass = encrhelper.Encrypt(currcon.Request["SSHPass"]);
            }
            // The SSH row changes only when a username was posted, so a password entered without a
            // username is dropped.
            if(!string.IsNullOrEmpty(SSHuser))
            {
                try {
                    DB.ExecuteDataset("UPDATE TsysCredentials SET Username=@q2, Password=@q3, KeyHash = @hash WHERE GlobalKey = 1 AND CredType = 3"
                            , DB.NewDBParameter("@q2", SSHuser)
                            , DB.NewDBParameter("@q3", SSHpass)
                            , DB.NewDBParameter("@hash", (!credencryptionhash.HasValue) ? (object)DBNull.Value : (object)credencryptionhash));
                }
                catch { }
            }

            //VMware
            string VMwareUsername = currcon.Request["VMwareUsername"];
            string VMWarePass = "";
            if (((string)currcon.Request["VMwarePass"] ?? "") != "")
            {
                VMWarePass = encrhelper.Encrypt(currcon.Request["VMwarePass"]);
            }
            // Like SSH, nothing is written without a VMware username.
            if (!string.IsNullOrEmpty(VMwareUsername))
            {
                try {
                    DB.ExecuteDataset("UPDATE TsysCredentials SET Username=@q2, Password=@q3, KeyHash = @hash WHERE GlobalKey = 1 AND CredType = 4"
                            , DB.NewDBParameter("@q2", VMwareUsername)
                            , DB.NewDBParameter("@q3", VMWarePass)
                            , DB.NewDBParameter("@hash", (!credencryptionhash.HasValue) ? (object)DBNull.Value : (object)credencryptionhash));
                }
                catch (Exception) { }
            }

            //Domain User Scanning
            bool ScanDomain = (currcon.Request["ScanDom"] != null && currcon.Request["ScanDom"] == "on");
            // The flag comes from the raw request field, not from the ScanDom control passed in.
            // The domain steps below run only when the server row says it is in a domain.
            if (ScanDomain) {
                if (IsDomain) {
                    var userscandt = DB.ExecuteDataset("SELECT Enabled FROM tsysUserSchedule WHERE Servername = @p1 AND Scantarget = @p2 AND Netbiosdomain = @p3"
                        , DB.NewDBParameter("@p1", ServerName)
                        , DB.NewDBParameter("@p2", General.ConvertDNSToADSI(DNSDomainName))
                        , DB.NewDBParameter("@p3", NetbiosName));
                    // The schedule lookup matches server, ADSI-form target and NetBIOS name. A new
                    // schedule is enabled for all seven days with ScanNow set, so an existing one
                    // keeps its settings.
                    if (userscandt.Rows.Count == 0)
                    {// Only if Schedule does not exist
                        DB.ExecuteDataset("INSERT INTO tsysUserSchedule(Servername,Scantarget,Netbiosdomain,Enabled,ScanNow, Day1, Day2, Day3, Day4, Day5, Day6, Day7) VALUES(@server,@target,@netbios,1,1,1,1,1,1,1,1,1)"
                            , DB.NewDBParameter("@server", ServerName)
                            , DB.NewDBParameter("@target", General.ConvertDNSToADSI(DNSDomainName))
                            , DB.NewDBParameter("@netbios", NetbiosName));
                        UpdateController.Update(Enums.UpdateItem.DomainUserScanning);
                    }
                }
            } 

            //AD Scanning (AsDomains)
            if (ScanDomain) {
                if (IsDomain) {
                    try {
                        // UpdateController is notified only when the insert succeeds.
                        DB.ExecuteDataset("INSERT INTO tsysASDomains(Servername,Domainname,Netbiosname) VALUES(@q1,@q2,@q3)"
                                    , DB.NewDBParameter("@q1", ServerName)
                                    , DB.NewDBParameter("@q2", DNSDomainName)
                                    , DB.NewDBParameter("@q3", NetbiosName));
                        UpdateController.Update(Enums.UpdateItem.AsDomains);
                    }
                    catch { } //It's possible that record already exists. Ignore this.
            
                    // Sits outside the try, so active scanning is switched on even when the domain
                    // row already existed.
                    DB.ExecuteNonQuery("UPDATE tsysASServers SET activescanning=1 WHERE Servername=@p1", DB.NewDBParameter("@p1", ServerName));
                } //Setup AD scanning
            }

            //Windows scanning (AsWorkgroups)
            if (ScanDomain && !IsDomain)
            {
                try
                {
                    // In a workgroup, NetbiosName serves as the workgroup name.
                    DB.ExecuteDataset("INSERT INTO tsysASWorkgroups(Servername, Workgroup) VALUES(@q1,@q2)"
                                    ,DB.NewDBParameter("@q1", ServerName),DB.NewDBParameter("@q2",NetbiosName));
                    DB.ExecuteNonQuery("UPDATE tsysASServers SET workgroupscanning=1 WHERE Servername=@p1", DB.NewDBParameter("@p1", ServerName));
                }
                catch { }

                // Runs whether or not the insert above succeeded, and UpdateController is always
                // notified here.
                DB.ExecuteNonQuery("UPDATE tsysASServers SET workgroupscanning=1 WHERE Servername=@p1", DB.NewDBParameter("@p1", ServerName));
                UpdateController.Update(Enums.UpdateItem.AsWorkgroups);
            }
            
            // IP Scanning
            bool scanIPEnabled = (currcon.Request["ScanIP"] != null && currcon.Request["ScanIP"] == "on");
            if (scanIPEnabled) {
                try {
                    // On postback the text boxes hold the posted range. It is stored on the server
                    // row with scanning enabled on every day.
                    DB.ExecuteDataset("UPDATE tsysASServers SET StartIP=@q2, EndIP=@q3, Day1rep=1, Day2rep=1, Day3rep=1, Day4rep=1, Day5rep=1, Day6rep=1, Day7rep=1 WHERE Servername=@q1"
                                        , DB.NewDBParameter("@q1", ServerName)
                                        , DB.NewDBParameter("@q2", IPstart.Text)
                                        , DB.NewDBParameter("@q3", IPend.Text));
                }
                catch { }
                
                // A range row is added only when both ends are non-empty. A failed insert skips
                // the credential mapping and the notification.
                if (IPstart.Text != "" && IPend.Text != "") {
                    try {
                        int newid = 0;
                        DB.ExecuteInsert(@"INSERT INTO tsysIPScanRanges(Servername,Ipstart,Ipend,Enabled,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,ScanNow,SavePingedIP) 
                                                VALUES(@q1,@q2,@q3,1,1,1,1,1,1,1,1,'1900-01-01 12:00:00.000','1900-01-01 12:00:00.000','1900-01-01 12:00:00.000','1900-01-01 12:00:00.000','1900-01-01 12:00:00.000','1900-01-01 12:00:00.000','1900-01-01 12:00:00.000',1,1)"
                                        , out newid
                                        , DB.NewDBParameter("@q1", ServerName)
                                        , DB.NewDBParameter("@q2", IPstart.Text)
                                        , DB.NewDBParameter("@q3", IPend.Text));
                        // The mapping is keyed by the new range's identity value as text.
                        Controllers.CredentialMappingsController.UpdateMapping(Enums.CredentialMappingType.IPRange, newid.ToString());
                        UpdateController.Update(Enums.UpdateItem.IpScanRanges);
                    }
                    catch { }
                }
            }

            // IPscan
            DB.ExecuteDataset("UPDATE tsysASServers SET IPscannow=1 WHERE Servername=@q1"
                        , DB.NewDBParameter("@q1", ServerName));


            // Set on every wizard submit, whatever scan options were chosen.
            DB.ExecuteDataset("UPDATE TsysConfig SET updatecheck=1");
   
            // IPscan
            DB.ExecuteDataset("UPDATE tsysASServers SET IPscannow=1, enableWarrantyScanning=@war WHERE Servername=@q1"
                        , DB.NewDBParameter("@q1", ServerName), DB.NewDBParameter("@war", true));

            // Save dateformat
            String dateformat = currcon.Request["dateformat"];
            // Maps the radio value back to a format string. Any other value, including null, is
            // kept as it came and saved unchanged.
            switch (dateformat) {
                case "1":
                    dateformat = "dd/MM/yyyy";
                    break;
                case "2":
                    dateformat = "MM/dd/yyyy";
                    break;
                case "3":
                    dateformat = "yyyy-MM-dd";
                    break;
            }
            // The current user is fetched again, after all the writes above.
            WebUser _user_ = User.Current();
            _user_.DateFormat = dateformat;
            DB.ExecuteNonQuery("UPDATE tsysWebUsers SET DateFormat=@format WHERE PageID=@pid", DB.NewDBParameter("@format", dateformat), DB.NewDBParameter("@pid", _user_.PageID));
            
            //For good measure, might be a little hack but at least we're sure the session object is up to date
            currcon.Session["Webuser"] = _user_;
            // Locks the cached dictionary itself while replacing this session's entry, keyed by
            // SessionID. Other code that locks the same object waits here.
            lock (Controllers.CacheController.GetFromCache(Enums.CacheItem.WebUsers)) ((Dictionary<string, WebUser>)Controllers.CacheController.GetFromCache(Enums.CacheItem.WebUsers))[currcon.Session.SessionID] = _user_;
             
            // Clearing Firstrun stops the next GET from adding the update script.
            DB.ExecuteDataset("UPDATE TsysConfig SET Firstrun=0");
            User.Current().SessionObjects["updatecheck"] = "";
            // In SQL Server, getdate()-10 is ten days earlier, so the last update check looks old.
            DB.ExecuteDataset("UPDATE tsysconfig SET LastUpdateCheck=getdate()-10");
            // Runs last, after every table write, and reports the config, data and server changes
            // together.
            UpdateController.Update(Enums.UpdateItem.TsysConfig,Enums.UpdateItem.Data,Enums.UpdateItem.AsServers);
        }
    }
}
