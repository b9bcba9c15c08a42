/*
 * Serves a server-settings page: on first request it copies one server's stored options from the
 * server options table into the page's controls, and on postback it reads the posted form, writes
 * an audit entry for each value that differs from the stored row, and writes everything back in
 * one UPDATE. The public Load is the entry point; it picks the target server from the request or
 * the first server by name, then sends control to the private Save or the private Load. The two
 * private methods agree on column names, control names and how scan logging is stored in
 * ScanHistoryDays. After a save, update notifications are raised so dependent parts pick up the
 * new settings.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace GARTATRO.CF
{
    /// <summary>
    /// Save and load server settings
    /// </summary>
    public static class DatabaseServer
    {
        /// <summary>
        /// Load the server settings
        /// </summary>
        public static void Load(ref string servername, ref string scanserver, ref DataTable servers)
        {
            // The handler must be a Page; the cast throws InvalidCastException otherwise. The same
            // page object is used for IsPostBack and for finding controls below.
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext ctx = HttpContext.Current;

            // Get servers
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");

            // The HttpRequest indexer looks the key up across query string, form, cookies and
            // server variables, so the server can arrive by any of these.
            scanserver = ctx.Request["Server"];
            if (scanserver != null)
            {
                // Quotes are doubled so the name fits the DataTable.Select filter syntax, and the
                // stored spelling replaces what was requested. A name with no matching row gives
                // an empty array, and indexing [0] then throws.
                scanserver = servers.Select("Servername='" + scanserver.Replace("'", "''") + "'")[0]["Servername"].ToString();
            }

            // With no server in the request the first row of the name-ordered list is used, e.g.
            // rows "ALPHA" and "BETA" give "ALPHA".
            if (scanserver == null)
            {
                scanserver = servers.Rows[0]["Servername"].ToString();
            }

            if (servers == null)
            {
                throw new ArgumentNullException("servers");
            }

       
            // A postback saves the posted values and does not repopulate the controls from the
            // database. A first request fills the controls through the one-argument Load overload.
            if (p.IsPostBack)
            {
                // Save
                Save(ref servername, ref scanserver);
            }
            else
            {
                // Load
                Load(ref scanserver);
            }
            //set max fields sizes
            if (HttpContext.Current.Application["IsSqlServer"].Equals(false))
            {
                // This branch runs only when the application value equals boolean false; any other
                // value takes the else branch. The content placeholder sits two master pages up,
                // nested inside a control that has the same id.
                ContentPlaceHolder contentPlaceHolder = p.Master.Master.FindControl("MainContent").FindControl("MainContent") as ContentPlaceHolder;
                ((TextBox)contentPlaceHolder.FindControl("IPscanThreads")).CssClass = "digits max8 required stylish";
                ((TextBox)contentPlaceHolder.FindControl("ConcurrentThreads")).CssClass = "digits max8 required stylish";
                ((TextBox)contentPlaceHolder.FindControl("MaxDeploymentThreads")).CssClass = "digits max10 required stylish";
            }
            else
            {
                // The same three text boxes get a different set of CSS class strings here than in
                // the branch above.
                ContentPlaceHolder contentPlaceHolder = p.Master.Master.FindControl("MainContent").FindControl("MainContent") as ContentPlaceHolder;
                ((TextBox)contentPlaceHolder.FindControl("IPscanThreads")).CssClass = "digits max99 required stylish";
                ((TextBox)contentPlaceHolder.FindControl("ConcurrentThreads")).CssClass = "digits max99  required stylish";
                ((TextBox)contentPlaceHolder.FindControl("MaxDeploymentThreads")).CssClass = "digits max50 required stylish";
            }
        }

        /// <summary>
        /// Save server settings
        /// </summary>
        private static void Save(ref string s, ref string s2)
        {
            // Nothing happens unless the posted checksum pair passes General.ValidChecksum. An
            // invalid pair skips the whole save without an error, so the page simply shows the
            // posted values again. On success the stored row is read first, so every posted value
            // can be compared with it for auditing before the single UPDATE runs.
            HttpContext ctx = HttpContext.Current;

            string chksm = ctx.Request["chksm"];
            string chkr = ctx.Request["chkr"];
            // The checksum and its companion value come from the request by fixed names and must
            // both be posted by the page.
            if (General.ValidChecksum(chksm, chkr))
            {
                //for credential encryption
                CredentialCipher c = ((CredentialEncryption)ctx.Application["CredentialEncryption"]).GetCipher();
                // The key hash of the current credential encryption is written next to a new proxy
                // password as ProxyPasswordKeyHash. The Load method later compares the two to flag
                // a mismatch; a null hash is stored as DBNull.
                int? credentialHashCode = ((CredentialEncryption)ctx.Application["CredentialEncryption"]).credentialEncryptionHash;

                // This is set by any difference in a proxy field and, after the UPDATE, triggers
                // the proxy update notification.
                bool proxyChanged = false;

                // Get config
                string query = "SELECT * FROM tsysASServers WHERE Servername=@p1";
                IDbDataParameter[] p1 = new IDbDataParameter[1];
                // s2 is the scan server chosen in the public Load; that row is both the comparison
                // source and the row updated.
                p1[0] = DB.NewDBParameter("@p1", s2);
                DataTable result = DB.ExecuteDataset(query, p1);

                DataRow row;
                if (result.Rows.Count > 0)
                {
                    row = result.Rows[0];
                }
                else
                {
                    // Without a stored row there is nothing to compare against or update, so the
                    // save stops here before anything is written.
                    throw new Exception("No server options found in database.");
                }

                int intDELHIST = 0;
                // A checked HTML checkbox posts "on" and an unchecked one posts nothing, so a
                // missing key means 0. Keys carry the nested naming-container prefix, so renaming
                // a master page or placeholder changes every key.
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$DELHIST"] == "on") { intDELHIST = 1; }
                bool boolDELHIST = Convert.ToBoolean(intDELHIST);
                // The bool's "True" or "False" is compared with the row value's ToString, which
                // gives the same text for a bit column. An entry is logged only on a real change,
                // e.g. stored True with the box cleared logs True to False.
                if (boolDELHIST.ToString() != row["delhist"].ToString()) { AuditLog.Log(1, "Altered 'Delete history from all history tables after x days' checkbox. (History cleanup options)", bool.Parse(row["delhist"].ToString()), Convert.ToBoolean(intDELHIST), User.Current(), "checkbox"); };


                // Every checkbox below follows the same pattern: posted "on" becomes 1, the value
                // is compared with its column, and a change writes one audit entry.
                int intREFRADCOMP = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$REFRADCOMP"] == "on") { intREFRADCOMP = 1; }
                bool boolREFRADCOMP = Convert.ToBoolean(intREFRADCOMP);
                if (boolREFRADCOMP.ToString() != row["REFRADCOMP"].ToString()) { AuditLog.Log(1, "Altered 'Refresh active directory computer details' checkbox. (Asset cleanup options)", bool.Parse(row["refradcomp"].ToString()), Convert.ToBoolean(intREFRADCOMP), User.Current(), "checkbox"); };

                int intREFRADUSERS = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$REFRADUSERS"] == "on") { intREFRADUSERS = 1; }
                bool boolREFRADUSERS = Convert.ToBoolean(intREFRADUSERS);
                if (boolREFRADUSERS.ToString() != row["REFRADUSERS"].ToString()) { AuditLog.Log(1, "Altered 'Refresh Active Directory user details (Department, telephone,... ) in the Ralvorix database' checkbox. (User cleanup options)", bool.Parse(row["REFRADUSERS"].ToString()), Convert.ToBoolean(intREFRADUSERS), User.Current(), "checkbox"); };

                int intRMADUSER = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$RMADUSER"] == "on") { intRMADUSER = 1; }
                bool boolRMADUSER = Convert.ToBoolean(intRMADUSER);
                if (boolRMADUSER.ToString() != row["RMADUSER"].ToString()) { AuditLog.Log(1, "Altered 'Remove users not found in Active Directory from the Ralvorix database' checkbox. (User cleanup options)", bool.Parse(row["RMADUSER"].ToString()), Convert.ToBoolean(intRMADUSER), User.Current(), "checkbox"); };

                int intRMDIUSER = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$RMDIUSER"] == "on") { intRMDIUSER = 1; }
                bool boolRMDIUSER = Convert.ToBoolean(intRMDIUSER);
                if (boolRMDIUSER.ToString() != row["RMDIUSER"].ToString()) { AuditLog.Log(1, "Altered 'Remove users disabled in Active Directory from the Ralvorix database' checkbox. (User cleanup options)", bool.Parse(row["RMDIUSER"].ToString()), Convert.ToBoolean(intRMDIUSER), User.Current(), "checkbox"); };

                int intMAKEACTIVE = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$MAKEACTIVE"] == "on") { intMAKEACTIVE = 1; }
                bool boolMAKEACTIVE = Convert.ToBoolean(intMAKEACTIVE);
                if (boolMAKEACTIVE.ToString() != row["MAKEACTIVE"].ToString()) { AuditLog.Log(1, "Altered 'Automatically make non-active assets active when they are rescanned' checkbox. (Asset cleanup options)", bool.Parse(row["MAKEACTIVE"].ToString()), Convert.ToBoolean(intMAKEACTIVE), User.Current(), "checkbox"); };

                // A missing field falls back to the boxed default; a posted field stays a string.
                // Convert.ToInt32 takes either form, so "90" against a stored 60 logs 60 to 90,
                // while non-numeric text throws FormatException.
                object DELHISTDAYS = ctx.Request["ctl00$ctl00$MainContent$MainContent$DELHISTDAYS"] ?? (object)60;
                if (Convert.ToInt32(DELHISTDAYS) != Convert.ToInt32(row["DELHISTDAYS"])) { AuditLog.Log(1, "Altered 'Delete history from all history tables after x days'. (History cleanup options)", Convert.ToInt32(row["DELHISTDAYS"]), Convert.ToInt32(DELHISTDAYS), User.Current()); };

                // Each day-count field below behaves the same way; only the default used when the
                // field is missing differs.
                object DELEVENTDAYS = ctx.Request["ctl00$ctl00$MainContent$MainContent$DELEVENTDAYS"] ?? (object)60;
                if (Convert.ToInt32(DELEVENTDAYS) != Convert.ToInt32(row["DELEVENTDAYS"])) { AuditLog.Log(1, "Altered 'Delete eventlog entries after x days'. (History cleanup options)", Convert.ToInt32(row["DELEVENTDAYS"]), Convert.ToInt32(DELEVENTDAYS), User.Current()); };
                
                object DELSYSLOGDAYS = ctx.Request["ctl00$ctl00$MainContent$MainContent$DELSYSLOGDAYS"] ?? (object)30;
                if (Convert.ToInt32(DELSYSLOGDAYS) != Convert.ToInt32(row["DELSYSLOGDAYS"])) { AuditLog.Log(1, "Altered 'Delete system errorlog entries after x days'. (History cleanup options)", Convert.ToInt32(row["DELSYSLOGDAYS"]), Convert.ToInt32(DELSYSLOGDAYS), User.Current()); };
                
                object DELLOGONINFO = ctx.Request["ctl00$ctl00$MainContent$MainContent$DELLOGONINFO"] ?? (object)240;
                if (Convert.ToInt32(DELLOGONINFO) != Convert.ToInt32(row["DELLOGONINFO"])) { AuditLog.Log(1, "Altered 'Delete logon information after x days'. (History cleanup options)", Convert.ToInt32(row["DELLOGONINFO"]), Convert.ToInt32(DELLOGONINFO), User.Current()); };

                object DELDEPLOYMENTLOGDAYS = ctx.Request["ctl00$ctl00$MainContent$MainContent$DELDEPLOYMENTLOGDAYS"] ?? (object)60;
                if (Convert.ToInt32(DELDEPLOYMENTLOGDAYS) != Convert.ToInt32(row["DELDEPLOYMENTLOGDAYS"])) { AuditLog.Log(1, "Altered 'Delete deployment logs after x days'. (History cleanup options)", Convert.ToInt32(row["DELDEPLOYMENTLOGDAYS"]), Convert.ToInt32(DELDEPLOYMENTLOGDAYS), User.Current()); };
                
                // This day count is stored in DELCOMPDAYS and pairs with the DELCOMP checkbox read
                // further down.
                object DELCOMPDAYS = ctx.Request["ctl00$ctl00$MainContent$MainContent$DELCOMPDAYS"] ?? (object)180;
                if (Convert.ToInt32(DELCOMPDAYS) != Convert.ToInt32(row["DELCOMPDAYS"])) { AuditLog.Log(1, "Altered 'Permanently delete assets not seen in the last x days'. (Asset cleanup options)", Convert.ToInt32(row["DELCOMPDAYS"]), Convert.ToInt32(DELCOMPDAYS), User.Current()); };
                
                // This day count is stored in NACOMPDAYS and pairs with the NACOMP checkbox read
                // further down.
                object NACOMPDAYS = ctx.Request["ctl00$ctl00$MainContent$MainContent$NACOMPDAYS"] ?? (object)180;
                if (Convert.ToInt32(NACOMPDAYS) != Convert.ToInt32(row["NACOMPDAYS"])) { AuditLog.Log(1, "Altered 'Set assets to non-active if not seen in the last x days'. (Asset cleanup options)", Convert.ToInt32(row["NACOMPDAYS"]), Convert.ToInt32(NACOMPDAYS), User.Current()); };
                
                int intNACOMP = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$NACOMP"] == "on") { intNACOMP = 1; }
                bool boolNACOMP = Convert.ToBoolean(intNACOMP);
                if (boolNACOMP.ToString() != row["NACOMP"].ToString()) { AuditLog.Log(1, "Altered 'Set assets to non-active if not seen in the last x days' checkbox. (Asset cleanup options)", bool.Parse(row["NACOMP"].ToString()), Convert.ToBoolean(intNACOMP), User.Current(), "checkbox"); };
                
                int intDELCOMP = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$DELCOMP"] == "on") { intDELCOMP = 1; }
                bool boolDELCOMP = Convert.ToBoolean(intDELCOMP);
                if (boolDELCOMP.ToString() != row["DELCOMP"].ToString()) { AuditLog.Log(1, "Altered 'Permanently delete assets not seen in the last x days' checkbox. (Asset cleanup options)", bool.Parse(row["DELCOMP"].ToString()), Convert.ToBoolean(intDELCOMP), User.Current(), "checkbox"); };

                int intRMADCOMP = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$RMADCOMP"] == "on") { intRMADCOMP = 1; }
                bool boolRMADCOMP = Convert.ToBoolean(intRMADCOMP);
                if (boolRMADCOMP.ToString() != row["RMADCOMP"].ToString()) { AuditLog.Log(1, "Altered 'Remove computers not found in Active Directory from the Ralvorix database' checkbox. (Asset cleanup options)", bool.Parse(row["RMADCOMP"].ToString()), Convert.ToBoolean(intRMADCOMP), User.Current(), "checkbox"); };
                
                int intNAADCOMP = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$NAADCOMP"] == "on") { intNAADCOMP = 1; }
                bool boolNAADCOMP = Convert.ToBoolean(intNAADCOMP);
                if (boolNAADCOMP.ToString() != row["NAADCOMP"].ToString()) { AuditLog.Log(1, "Altered 'Set Computers to non-active if not found in Active Directory' checkbox. (Asset cleanup options)", bool.Parse(row["NAADCOMP"].ToString()), Convert.ToBoolean(intNAADCOMP), User.Current(), "checkbox"); };
                
                int intRMDICOMP = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$RMDICOMP"] == "on") { intRMDICOMP = 1; }
                bool boolRMDICOMP = Convert.ToBoolean(intRMDICOMP);
                if (boolRMDICOMP.ToString() != row["RMDICOMP"].ToString()) { AuditLog.Log(1, "Altered 'Remove Computers disabled in Active Directory from the Ralvorix database' checkbox. (Asset cleanup options)", bool.Parse(row["RMDICOMP"].ToString()), Convert.ToBoolean(intRMDICOMP), User.Current(), "checkbox"); };
                
                int intNADICOMP = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$NADICOMP"] == "on") { intNADICOMP = 1; }
                bool boolNADICOMP = Convert.ToBoolean(intNADICOMP);
                if (boolNADICOMP.ToString() != row["NADICOMP"].ToString()) { AuditLog.Log(1, "Altered 'Set computers to non-active if disabled in Active Directory' checkbox. (Asset cleanup options)", bool.Parse(row["NADICOMP"].ToString()), Convert.ToBoolean(intNADICOMP), User.Current(), "checkbox"); };

                int intEVwarning = 0;
                // The event-log control names differ from their columns: chkscanevwarning maps to
                // EVwarning, chkscanevinformation to EVinfo, and so on. Load uses the same mapping
                // in reverse.
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$chkscanevwarning"] == "on") { intEVwarning = 1; }
                bool boolEVwarning = Convert.ToBoolean(intEVwarning);
                if (boolEVwarning.ToString() != row["EVwarning"].ToString()) { AuditLog.Log(1, "Altered 'Scan Warning events' checkbox. (Eventlog scanning)", bool.Parse(row["EVwarning"].ToString()), Convert.ToBoolean(intEVwarning), User.Current(), "checkbox"); };

                int intEVinformation = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$chkscanevinformation"] == "on") { intEVinformation = 1; }
                bool boolEVinformation = Convert.ToBoolean(intEVinformation);
                if (boolEVinformation.ToString() != row["EVinfo"].ToString()) { AuditLog.Log(1, "Altered 'Scan Information events' checkbox. (Eventlog scanning)", bool.Parse(row["EVinfo"].ToString()), Convert.ToBoolean(intEVinformation), User.Current(), "checkbox"); };

                int intEVsuccess = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$chkscanevsuccess"] == "on") { intEVsuccess = 1; }
                bool boolEVsuccess = Convert.ToBoolean(intEVsuccess);
                if (boolEVsuccess.ToString() != row["EVsuccess"].ToString()) { AuditLog.Log(1, "Altered 'Scan Success audit events' checkbox. (Eventlog scanning)", bool.Parse(row["EVsuccess"].ToString()), Convert.ToBoolean(intEVsuccess), User.Current(), "checkbox"); };

                int intEVfailure = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$chkscanevfailure"] == "on") { intEVfailure = 1; }
                bool boolEVfailure = Convert.ToBoolean(intEVfailure);
                if (boolEVfailure.ToString() != row["EVfailure"].ToString()) { AuditLog.Log(1, "Altered 'Scan Failure events' checkbox. (Eventlog scanning)", bool.Parse(row["EVfailure"].ToString()), Convert.ToBoolean(intEVfailure), User.Current(), "checkbox"); };

              

                // The caller's servername receives the scan server; this value becomes @p1 in the
                // WHERE of the final UPDATE.
                s = s2;

                // A missing field falls back to this default. The value is written to Listenport
                // as a string or a boxed int, whichever was obtained.
                object Listenport = ctx.Request["ctl00$ctl00$MainContent$MainContent$Listenport"] ?? (object)9524;
                if (Convert.ToInt32(Listenport) != Convert.ToInt32(row["Listenport"])) { AuditLog.Log(1, "Altered 'Listen port'. (Service options)", Convert.ToInt32(row["Listenport"]), Convert.ToInt32(Listenport), User.Current()); };
                          
                object ConcurrentThreads = ctx.Request["ctl00$ctl00$MainContent$MainContent$ConcurrentThreads"] ?? (object)12;
                if (Convert.ToInt32(ConcurrentThreads) != Convert.ToInt32(row["ConcurrentThreads"])) { AuditLog.Log(1, "Altered 'Computer threads'. (Service options)", Convert.ToInt32(row["ConcurrentThreads"]), Convert.ToInt32(ConcurrentThreads), User.Current()); };

                object IPscanThreads = ctx.Request["ctl00$ctl00$MainContent$MainContent$IPscanThreads"] ?? (object)50;
                if (Convert.ToInt32(IPscanThreads) != Convert.ToInt32(row["IPscanThreads"])) { AuditLog.Log(1, "Altered 'IP threads'. (Service options)", Convert.ToInt32(row["IPscanThreads"]), Convert.ToInt32(IPscanThreads), User.Current()); };

                object MaxDeploymentThreads = ctx.Request["ctl00$ctl00$MainContent$MainContent$MaxDeploymentThreads"] ?? (object)12;
                // This comparison differs from the others: the integer's text is compared with the
                // column's text. For whole numbers it gives the same result, e.g. "12" against
                // "12".
                if (Convert.ToInt32(MaxDeploymentThreads).ToString() != row["MaxDeploymentThreads"].ToString()) { AuditLog.Log(1, "Altered 'Deployment threads'. (Service options)", Convert.ToInt32(row["MaxDeploymentThreads"]), Convert.ToInt32(MaxDeploymentThreads), User.Current()); };

                int intenableProxy = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$enableProxy"] == "on") { intenableProxy = 1; }
                bool boolenableProxy = Convert.ToBoolean(intenableProxy);
                // The two proxy checkboxes both log an audit entry and mark proxyChanged.
                if (boolenableProxy.ToString() != row["enableProxy"].ToString()) { proxyChanged = true; AuditLog.Log(1, "Altered 'Enable proxy server' checkbox. (Proxy server)", bool.Parse(row["enableProxy"].ToString()), Convert.ToBoolean(intenableProxy), User.Current(), "checkbox"); };

                int intenableProxyAuth = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$enableProxyAuth"] == "on") { intenableProxyAuth = 1; }
                bool boolenableProxyAuth = Convert.ToBoolean(intenableProxyAuth);
                if (boolenableProxyAuth.ToString() != row["enableProxyAuth"].ToString()) { proxyChanged = true; AuditLog.Log(1, "Altered 'Enable proxy authorization' checkbox. (Proxy server)", bool.Parse(row["enableProxyAuth"].ToString()), Convert.ToBoolean(intenableProxyAuth), User.Current(), "checkbox"); };


                int proxyPort;
                // TryParse leaves 0 when the field is missing or not a number, so an empty port
                // compares as 0 and counts as a change when the stored port is not 0. Proxy text
                // fields set proxyChanged without writing an audit entry.
                int.TryParse(ctx.Request["ctl00$ctl00$MainContent$MainContent$proxyPort"], out proxyPort);
                if (proxyPort.ToString() != row["proxyPort"].ToString()) { proxyChanged = true; };

                string proxyName = ctx.Request["ctl00$ctl00$MainContent$MainContent$proxyName"] ?? "";
                if (proxyName != row["proxyName"].ToString()) { proxyChanged = true; };

                string proxyLogin = ctx.Request["ctl00$ctl00$MainContent$MainContent$proxyLogin"] ?? "";
                if (proxyLogin != row["proxyLogin"].ToString()) { proxyChanged = true; };

            
                // The form shows the stored password as the literal "*****", so receiving that
                // text means the password was left alone. Any other value, including empty, counts
                // as a new password.
                string proxyPassword = ctx.Request["ctl00$ctl00$MainContent$MainContent$proxyPassword"] ?? ""; if (proxyPassword != "*****") { proxyChanged = true; };


                string proxyDomain = ctx.Request["ctl00$ctl00$MainContent$MainContent$proxyDomain"] ?? ""; if (proxyDomain != row["proxyDomain"].ToString()) { proxyChanged = true; };

                int proxyTimeout;
                // The timeout parses like the port: a missing or non-numeric value becomes 0.
                int.TryParse(ctx.Request["ctl00$ctl00$MainContent$MainContent$ProxyTimeout"], out proxyTimeout); if (proxyTimeout.ToString() != row["ProxyTimeout"].ToString()) { proxyChanged = true; };

                int intenableWarrantyScanning = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$enableWarrantyScanning"] == "on") { intenableWarrantyScanning = 1; }
                bool boolenableWarrantyScanning = Convert.ToBoolean(intenableWarrantyScanning);
                // On a change the flag is cleared on every server first, and the main UPDATE then
                // writes this server's posted value. A change therefore leaves this server as the
                // only one that can hold it. Load disables the checkbox when another server has it
                // set.
                if (boolenableWarrantyScanning.ToString() != row["enableWarrantyScanning"].ToString())
                {
                    DB.ExecuteNonQuery("UPDATE tsysASServers SET enableWarrantyScanning=0");
                    AuditLog.Log(1, "Altered 'Enable Warranty tracking on this server' checkbox. (Warranty tracking)", bool.Parse(row["enableWarrantyScanning"].ToString()), Convert.ToBoolean(intenableWarrantyScanning), User.Current(), "checkbox");
                }

                // This value is a real bool, so it is compared directly with the column cast to
                // bool instead of through text.
                bool DoFallbackScanning = ctx.Request["ctl00$ctl00$MainContent$MainContent$fallbackScanning"] == "on";

                // The SET clause always covers these columns. Each placeholder must have a
                // matching entry in the parameter array built below, e.g. @p50 for Listenport.
                string sqlProxy = "enableWarrantyScanning=@enableWarrantyScanning,EVfailure=@EVfailure,EVsuccess=@EVsuccess,EVinfo=@EVinfo,EVwarning=@EVwarning,Listenport=@p50,ConcurrentThreads=@p51,IPscanThreads=@p52,MaxDeploymentThreads=@MaxDeploymentThreads,DELHIST=@p2,REFRADCOMP=@p7,REFRADUSERS=@p8,DELCOMP=@p9,NACOMP=@p10,RMADUSER=@p11,RMDIUSER=@p12,MAKEACTIVE=@p13,DELHISTDAYS=@p33,DELEVENTDAYS=@p34,DELSYSLOGDAYS=@p35,DELLOGONINFO=@p36,DELCOMPDAYS=@p37,NACOMPDAYS=@p38,DELDEPLOYMENTLOGDAYS=@p39,RMADCOMP=@p46,NAADCOMP=@p47,RMDICOMP=@p48,NADICOMP=@p49,DELUptimeDays=@DELUptimeDays,renamedComputerDetection=@comprename, ScanHistoryDays=@scanlogdelete, ProxyTimeout=@proxyTimeout, DoFallbackScanning = @doFallbackScanning";
                sqlProxy += ",enableProxy=@enableProxy,enableProxyAuth=@enableProxyAuth, delConfigurationLogDays=@delConfigurationLogDays, delloginlogdays=@delloginlogdays";
                // Login and domain are written only while proxy authentication is checked, so
                // clearing that box keeps the stored login and domain.
                if (intenableProxyAuth == 1)
                {
                    sqlProxy += ",proxyLogin=@proxyLogin,proxyDomain=@proxyDomain";
                }
                // Port and name are written only while the proxy is enabled, and otherwise keep
                // their stored values.
                if (intenableProxy == 1)
                {
                    sqlProxy += ",proxyPort=@proxyPort,proxyName=@proxyName";
                }
                // The password and its key hash are written together, and only when a new value
                // was typed. The masked text never overwrites the stored password.
                if (proxyPassword != "*****")
                {
                    sqlProxy += ",proxyPassword=@proxyPassword, ProxyPasswordKeyHash = @hash";
                }

                // Encryption runs only for a real new password. An empty entry is stored as an
                // empty string, with the current key hash.
                if ((proxyPassword != "") && (proxyPassword != "*****"))
                {
                    proxyPassword = c.Encrypt(proxyPassword);
                }
                
                // The column is unboxed directly, so it must hold a non-null bit value.
                if (DoFallbackScanning != (bool)row["DoFallbackScanning"])
                {
                    AuditLog.Log(1, "Altered 'Enable fallback scanning'", (bool)row["DoFallbackScanning"], DoFallbackScanning, User.Current());
                }

                

                object DELUptimeDays = ctx.Request["ctl00$ctl00$MainContent$MainContent$DELUptimeDays"] ?? "";
                // Compared like the other day counts; the posted text is also written unchanged as
                // @DELUptimeDays.
                if (Convert.ToInt32(DELUptimeDays) != Convert.ToInt32(row["DELUptimeDays"])) { AuditLog.Log(1, "Altered 'Delete uptime data after x days'. (History cleanup options)", Convert.ToInt32(row["DELUptimeDays"]), Convert.ToInt32(DELUptimeDays), User.Current()); };

                object delconfigurationlogdays = ctx.Request["ctl00$ctl00$MainContent$MainContent$delconfigurationlogdays"] ?? "";
                // The posted text goes to @delConfigurationLogDays, and the comparison reads the
                // same column under a different casing of its name.
                if (Convert.ToInt32(delconfigurationlogdays) != Convert.ToInt32(row["delconfigurationlogdays"])) { AuditLog.Log(1, "Altered 'Delete configuration logs older than x days'. (History cleanup options)", Convert.ToInt32(row["delConfigurationLogDays"]), Convert.ToInt32(delconfigurationlogdays), User.Current()); };

                object delLoginLogDays = ctx.Request["ctl00$ctl00$MainContent$MainContent$delLoginLogDays"] ?? "";
                if (Convert.ToInt32(delLoginLogDays) != Convert.ToInt32(row["delLoginLogDays"])) { AuditLog.Log(1, "Altered 'Delete login logs older than x days'. (History cleanup options)", Convert.ToInt32(row["delLoginLogDays"]), Convert.ToInt32(delLoginLogDays), User.Current()); };

                // The posted checkbox is written through the @comprename parameter.
                int intRenamedComputerDetection = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$renamedComputerDetection"] == "on") { intRenamedComputerDetection = 1; }
                bool boolRenamedComputerDetection = Convert.ToBoolean(intRenamedComputerDetection);
                if (boolRenamedComputerDetection.ToString() != row["renamedComputerDetection"].ToString()) { AuditLog.Log(1, "Altered 'Detect when a computer has been renamed' checkbox. (Computer renaming detection)", bool.Parse(row["renamedComputerDetection"].ToString()), Convert.ToBoolean(intRenamedComputerDetection), User.Current(), "checkbox"); };


                // ScanHistoryDays holds three states, which Load decodes the same way: -1 means
                // scan logging is off, 0 means logging is on without deletion, and a positive
                // number means logs are deleted after that many days.
                var scanlogdeletedays = 0;
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGSDAYS"] != null) 
                { 
                    // Int32.Parse throws on empty or non-numeric text. The day-count entry is
                    // logged only when the stored value is not 0.
                    scanlogdeletedays = Int32.Parse(ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGSDAYS"]);
                    if (scanlogdeletedays != Convert.ToInt32(row["SCANHISTORYDAYS"]) && Convert.ToInt32(row["SCANHISTORYDAYS"]) != 0) { AuditLog.Log(1, "Altered 'Delete scan logs after x days'. (Scan logging)", Convert.ToInt32(row["SCANHISTORYDAYS"]), Convert.ToInt32(scanlogdeletedays), User.Current()); };
                }

                // The three inputs combine into one stored value. Logging on with deletion on and
                // "30" days gives 30, logging on with deletion off gives 0, and logging off gives
                // -1 regardless of the day text.
                if (ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGS"] == "on")
                {
                    // Logs turning logging on only when the stored value was -1, that is, when
                    // logging was off.
                    if ((int)row["ScanHistoryDays"] == -1 && ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGS"] == "on") AuditLog.Log(1, "Altered 'Enable scan logging' checkbox. (Scan logging)", !((int)row["ScanHistoryDays"] == -1), (ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGS"] == "on"), User.Current(), "checkbox");
              
                    if (ctx.Request["ctl00$ctl00$MainContent$MainContent$DELETESCANLOGS"] == "on")
                    {
                        scanlogdeletedays = Int32.Parse(ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGSDAYS"]);
                    }
                    else
                    {
                        scanlogdeletedays = 0;
                    }
                }
                else
                {
                    // Logs turning logging off only when the stored value was not -1. The
                    // unchecked box is detected by the missing key.
                    if ((int)row["ScanHistoryDays"] != -1 && ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGS"] == null) AuditLog.Log(1, "Altered 'Enable scan logging' checkbox. (Scan logging)", !((int)row["ScanHistoryDays"] == -1), ((ctx.Request["ctl00$ctl00$MainContent$MainContent$KEEPSCANLOGS"] == "on")?1:0) != 0, User.Current(), "checkbox");
                    scanlogdeletedays = -1;
                }
                // Writes an audit entry for the delete checkbox on changes of the combined value,
                // except two transitions. Going from -1 to 0 is skipped by the first test, and
                // going from a positive count to -1 is skipped by the second. For example, stored
                // 30 with logging now off writes no entry here, while stored 0 with "45" days logs
                // false to true.
                if (scanlogdeletedays != Int32.Parse(row["scanhistorydays"].ToString()))
                {
                  
                    if (scanlogdeletedays != 0 || Int32.Parse(row["scanhistorydays"].ToString()) != -1)
                    {
                        if (scanlogdeletedays != -1 || Int32.Parse(row["scanhistorydays"].ToString()) == 0)
                        {
                            AuditLog.Log(1, "Altered 'Delete scan logs after x days' checkbox. (Scan logging)", ((int)row["ScanHistoryDays"] != 0 && !((int)row["ScanHistoryDays"] == -1)), (ctx.Request["ctl00$ctl00$MainContent$MainContent$DELETESCANLOGS"] == "on"), User.Current(), "checkbox");
                        }
                    }
                          
                }
                

                // Save
                string query2 = "UPDATE tsysASServers SET " + sqlProxy
                + " WHERE Servername=@p1";

                // The array is sized exactly for the parameters below, and the indices must run
                // without gaps. Adding a column to the SET clause means enlarging the array and
                // adding its entry.
                IDbDataParameter[] p2 = new IDbDataParameter[44];
                p2[0] = DB.NewDBParameter("@p1", s);
                p2[1] = DB.NewDBParameter("@p2", intDELHIST);
                p2[2] = DB.NewDBParameter("@p7", intREFRADCOMP);
                p2[3] = DB.NewDBParameter("@p8", intREFRADUSERS);
                p2[4] = DB.NewDBParameter("@p9", intDELCOMP);
                p2[5] = DB.NewDBParameter("@p10", intNACOMP);
                p2[6] = DB.NewDBParameter("@p11", intRMADUSER);
                p2[7] = DB.NewDBParameter("@p12", intRMDIUSER);
                p2[8] = DB.NewDBParameter("@p13", intMAKEACTIVE);
                p2[9] = DB.NewDBParameter("@p33", DELHISTDAYS);
                p2[10] = DB.NewDBParameter("@p34", DELEVENTDAYS);
                p2[11] = DB.NewDBParameter("@p35", DELSYSLOGDAYS);
                p2[12] = DB.NewDBParameter("@p36", DELLOGONINFO);
                p2[13] = DB.NewDBParameter("@p37", DELCOMPDAYS);
                p2[14] = DB.NewDBParameter("@p38", NACOMPDAYS);
                p2[15] = DB.NewDBParameter("@p39", DELDEPLOYMENTLOGDAYS);
                p2[16] = DB.NewDBParameter("@p46", intRMADCOMP);
                p2[17] = DB.NewDBParameter("@p47", intNAADCOMP);
                p2[18] = DB.NewDBParameter("@p48", intRMDICOMP);
                p2[19] = DB.NewDBParameter("@p49", intNADICOMP);
                p2[20] = DB.NewDBParameter("@p50", Listenport);
                p2[21] = DB.NewDBParameter("@p51", ConcurrentThreads);
                p2[22] = DB.NewDBParameter("@p52", IPscanThreads);
                p2[23] = DB.NewDBParameter("@MaxDeploymentThreads", MaxDeploymentThreads);
                p2[24] = DB.NewDBParameter("@EVwarning", intEVwarning);
                p2[25] = DB.NewDBParameter("@EVinfo", intEVinformation);
                p2[26] = DB.NewDBParameter("@EVsuccess", intEVsuccess);
                p2[27] = DB.NewDBParameter("@EVfailure", intEVfailure);
                p2[28] = DB.NewDBParameter("@enableProxy", intenableProxy);
                p2[29] = DB.NewDBParameter("@enableProxyAuth", intenableProxyAuth);
                p2[30] = DB.NewDBParameter("@proxyPort", proxyPort);
                p2[31] = DB.NewDBParameter("@proxyName", proxyName);
                p2[32] = DB.NewDBParameter("@proxyLogin", proxyLogin);
                // This holds the masked text, an empty string or the encrypted text. It is bound
                // in every case but referenced by the SQL only when a new password was typed.
                p2[33] = DB.NewDBParameter("@proxyPassword", proxyPassword);
                p2[34] = DB.NewDBParameter("@proxyDomain", proxyDomain);
                p2[35] = DB.NewDBParameter("@enableWarrantyScanning", intenableWarrantyScanning);
                p2[36] = DB.NewDBParameter("@DELUptimeDays", DELUptimeDays);
                p2[37] = DB.NewDBParameter("@comprename", intRenamedComputerDetection);
                p2[38] = DB.NewDBParameter("@scanlogdelete", scanlogdeletedays);
                // A missing key hash is written as DBNull instead of a null object.
                p2[39] = DB.NewDBParameter("@hash", !credentialHashCode.HasValue ? DBNull.Value : (object)credentialHashCode);
                p2[40] = DB.NewDBParameter("@delConfigurationLogDays", delconfigurationlogdays);
                p2[41] = DB.NewDBParameter("@delloginlogdays", delLoginLogDays);
                p2[42] = DB.NewDBParameter("@proxyTimeout", proxyTimeout);
                p2[43] = DB.NewDBParameter("@doFallbackScanning", DoFallbackScanning);
                // One statement writes all columns for the row named by @p1, after every audit
                // entry for this save has been written.
                DB.ExecuteNonQuery(query2, p2);

                //multiple servers
                int rowcount = DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY Servername").Rows.Count;
                // File encryption is saved only when more than one server row exists. The shared
                // config is then updated and the credential encryption in application state is
                // refreshed. Load likewise sets that checkbox only in this case.
                if (rowcount > 1)
                {
                    bool UseFileEncryption = ctx.Request["ctl00$ctl00$MainContent$MainContent$UseFileEncryption"] == "on";
                    string sql = "UPDATE tsysconfig SET UseFileEncryption = @p1";
                    p2 = new IDbDataParameter[1];
                    p2[0] = DB.NewDBParameter("@p1", UseFileEncryption);
                    DB.ExecuteNonQuery(sql, p2);

                    ((CredentialEncryption)ctx.Application["CredentialEncryption"]).Refresh();
                }

                // The server-settings notification is raised after every successful save, whatever
                // changed.
                UpdateController.Update(UpdateItem.AsServers);

                

                // The proxy notification is raised only when a proxy field differed from the
                // stored row.
                if (proxyChanged) 
                {
                    UpdateController.Update(UpdateItem.Proxy); 
                }
            }
        }

        /// <summary>
        /// Load server settings
        /// </summary>
        private static void Load(ref string s)
        {
            // Get options from database
            string sql = "SELECT * FROM tsysASServers WHERE Servername=@p1";
            // Reads the selected server's row; every control below reads Rows[0], so the server is
            // expected to exist.
            IDbDataParameter[] p1 = new IDbDataParameter[1];
            p1[0] = DB.NewDBParameter("@p1", s);
            DataTable result = DB.ExecuteDataset(sql, p1);

            Page p = (Page)HttpContext.Current.Handler;
            // Controls are found through two master pages, and every cast expects a control with
            // that id and type on the page.
            ContentPlaceHolder contentPlaceHolder = p.Master.Master.FindControl("MainContent").FindControl("MainContent") as ContentPlaceHolder;

            ((TextBox)contentPlaceHolder.FindControl("DELHISTDAYS")).Text = result.Rows[0]["DELHISTDAYS"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("DELEVENTDAYS")).Text = result.Rows[0]["DELEVENTDAYS"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("DELSYSLOGDAYS")).Text = result.Rows[0]["DELSYSLOGDAYS"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("DELLOGONINFO")).Text = result.Rows[0]["DELLOGONINFO"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("DELDEPLOYMENTLOGDAYS")).Text = result.Rows[0]["DELDEPLOYMENTLOGDAYS"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("DELCOMPDAYS")).Text = result.Rows[0]["DELCOMPDAYS"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("NACOMPDAYS")).Text = result.Rows[0]["NACOMPDAYS"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("DELUptimeDays")).Text = result.Rows[0]["DELUptimeDays"].ToString();
            ((CheckBox)contentPlaceHolder.FindControl("DELHIST")).Checked = Boolean.Parse(result.Rows[0]["DELHIST"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("REFRADCOMP")).Checked = Boolean.Parse(result.Rows[0]["REFRADCOMP"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("REFRADUSERS")).Checked = Boolean.Parse(result.Rows[0]["REFRADUSERS"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("DELCOMP")).Checked = Boolean.Parse(result.Rows[0]["DELCOMP"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("NACOMP")).Checked = Boolean.Parse(result.Rows[0]["NACOMP"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("RMADUSER")).Checked = Boolean.Parse(result.Rows[0]["RMADUSER"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("RMDIUSER")).Checked = Boolean.Parse(result.Rows[0]["RMDIUSER"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("MAKEACTIVE")).Checked = Boolean.Parse(result.Rows[0]["MAKEACTIVE"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("chkscanevwarning")).Checked = Boolean.Parse(result.Rows[0]["EVwarning"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("chkscanevinformation")).Checked = Boolean.Parse(result.Rows[0]["EVinfo"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("chkscanevsuccess")).Checked = Boolean.Parse(result.Rows[0]["EVsuccess"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("chkscanevfailure")).Checked = Boolean.Parse(result.Rows[0]["EVfailure"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("enableProxy")).Checked = Boolean.Parse(result.Rows[0]["enableProxy"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("enableProxyAuth")).Checked = Boolean.Parse(result.Rows[0]["enableProxyAuth"].ToString());
            ((CheckBox)contentPlaceHolder.FindControl("enableWarrantyScanning")).Checked = Boolean.Parse(result.Rows[0]["enableWarrantyScanning"].ToString());
           
            ((CheckBox)contentPlaceHolder.FindControl("NACOMP")).Checked = (bool)result.Rows[0]["NACOMP"];
            ((CheckBox)contentPlaceHolder.FindControl("DELCOMP")).Checked = (bool)result.Rows[0]["DELCOMP"];
            ((CheckBox)contentPlaceHolder.FindControl("RMADCOMP")).Checked = (bool)result.Rows[0]["RMADCOMP"];
            ((CheckBox)contentPlaceHolder.FindControl("NAADCOMP")).Checked = (bool)result.Rows[0]["NAADCOMP"];
            ((CheckBox)contentPlaceHolder.FindControl("RMDICOMP")).Checked = (bool)result.Rows[0]["RMDICOMP"];
            ((CheckBox)contentPlaceHolder.FindControl("NADICOMP")).Checked = (bool)result.Rows[0]["NADICOMP"];
            ((TextBox)contentPlaceHolder.FindControl("Listenport")).Text = result.Rows[0]["Listenport"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("ConcurrentThreads")).Text = result.Rows[0]["ConcurrentThreads"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("IPscanThreads")).Text = result.Rows[0]["IPscanThreads"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("MaxDeploymentThreads")).Text = result.Rows[0]["MaxDeploymentThreads"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("proxyName")).Text = result.Rows[0]["proxyName"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("proxyPort")).Text = result.Rows[0]["proxyPort"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("proxyLogin")).Text = result.Rows[0]["proxyLogin"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("proxyDomain")).Text = result.Rows[0]["proxyDomain"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("ProxyTimeout")).Text = result.Rows[0]["ProxyTimeout"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("delconfigurationlogdays")).Text = result.Rows[0]["delconfigurationlogdays"].ToString();
            ((TextBox)contentPlaceHolder.FindControl("delloginlogdays")).Text = result.Rows[0]["delloginlogdays"].ToString();
        

            // Counts other servers that have warranty tracking enabled. The scalar is cast to int,
            // matching the single count column.
            string sqlWarranty = "SELECT count(Servername) FROM tsysASServers WHERE enableWarrantyScanning=1 AND Servername<>@s";
            IDbDataParameter[] p2 = new IDbDataParameter[1];
            p2[0] = DB.NewDBParameter("@s", s);
            int result2 = (int)DB.ExecuteScalar(sqlWarranty, p2);
            // When another server already has warranty tracking on, the checkbox is shown but
            // disabled, which matches Save clearing the flag on all servers when it changes.
            if (result2 != 0) { ((CheckBox)contentPlaceHolder.FindControl("enableWarrantyScanning")).Enabled = false; }

            ((CheckBox)contentPlaceHolder.FindControl("renamedComputerDetection")).Checked = (bool)result.Rows[0]["renamedComputerDetection"];

            ((CheckBox)contentPlaceHolder.FindControl("KEEPSCANLOGS")).Checked = !((int)result.Rows[0]["ScanHistoryDays"] == -1);
            ((CheckBox)contentPlaceHolder.FindControl("DELETESCANLOGS")).Checked = (int)result.Rows[0]["ScanHistoryDays"] != 0 && !((int)result.Rows[0]["ScanHistoryDays"] == -1);
            ((TextBox)contentPlaceHolder.FindControl("KEEPSCANLOGSDAYS")).Text = ((int)result.Rows[0]["ScanHistoryDays"] != -1 && (int)result.Rows[0]["ScanHistoryDays"] != 0) ? result.Rows[0]["ScanHistoryDays"].ToString() : "60";

            // Multiple servers
            int rowcount = DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY Servername").Rows.Count;
            // The file-encryption checkbox is filled only when more than one server exists.
            // Utils.FixDbNull turns a database null into a bool for the checkbox.
            if (rowcount > 1)
            {
                ((CheckBox)contentPlaceHolder.FindControl("UseFileEncryption")).Checked = Utils.FixDbNull<bool>(DB.ExecuteScalar("SELECT UseFileEncryption FROM tsysconfig"));
            }

            // The key-hash check applies only when proxy authentication is enabled for this
            // server.
            if (Boolean.Parse(result.Rows[0]["enableProxyAuth"].ToString()))
            {
                // Both sides are compared as text: a database null and a null int? both give an
                // empty string and count as matching. Stored 123 against a current hash of 456
                // shows the red warning.
                int? appHash = ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash;

                if (result.Rows[0]["ProxyPasswordKeyHash"].ToString() != appHash.ToString())
                {
                    ((Literal)contentPlaceHolder.FindControl("proxyhash")).Text = "<span style=\"color: #ff0000;\">Proxy server password and website hashes don't match</span>";
                }
            }

            ((CheckBox)contentPlaceHolder.FindControl("fallbackScanning")).Checked = (bool)result.Rows[0]["DoFallbackScanning"];
        }
    }
}
