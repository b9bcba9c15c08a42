/*
 * Handles the credential screens' requests. Load reads the "action" value; on postbacks it runs
 * the add, edit, global-edit and CSV-import handlers, and on plain requests it runs the delete,
 * rename, priority and clear handlers. SelectLoad serves the credential-mapping wizard: it lists
 * candidate credentials on a first request and saves the selected or newly created ones on
 * postback. Handlers read HttpContext.Current directly and encrypt non-empty passwords with the
 * cipher from Application["CredentialEncryption"], storing its key hash beside them. Results go
 * back as a JsReturnObject serialized to JSON, written either by Load or by the handler itself. A
 * posted password of "*****" stands for "unchanged", so edits leave that column out, and changed
 * mappings are passed to CredentialMappingsController before
 * UpdateController.Update(UpdateItem.CredentialMappings) runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>
    /// //Method for running cred queryes
    /// </summary>
    public static class Credentialsactions
    {
        // Audit log action types
        private const int AuditActionEdit = 1;
        /// <summary>
        /// Credential additions and new mappings are logged with 2, while the CSV import is logged
        /// with AuditActionEdit (1) rather than as an add.
        /// </summary>
        private const int AuditActionAdd = 2;
        private const int AuditActionDelete = 3;

        /// <summary>
        /// Main action mehod to select reuqest from querry
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            // One result object serves the whole request. Postback handlers that take it by ref
            // only fill rows, the error flag and the message, and Load writes it. In the
            // non-postback branch Load never writes it, so handlers there that return data write
            // their own JSON.
            JsReturnObject jsR;
            // The handler is cast to Page, so Load only works while a Page handles the request;
            // the handlers below use the same cast to reach controls and Response.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            jsR = new JsReturnObject();

            // Postbacks carry form submissions. Plain requests take their action through
            // Request[...], which looks in the query string before the form.
            if (page.IsPostBack)
            {
                try
                {
                    // Only the query-string action is checked here. An unknown name throws
                    // CustomException, which the general catch below returns to the client without
                    // writing it to the error log.
                    switch (context.Request.QueryString["action"])
                    {
                        case "editglobal": EditGlobalCredentials(ref jsR); break;
                        case "editcred": EditCredential(ref jsR); break;
                        case "addcred": AddCredential(ref jsR); break;
                        // The import clears the response and writes its own JSON from its own
                        // result object, so the shared jsR stays untouched for this action.
                        case "importcredentials": AddCredentialFromFile(); break;
                        default: throw new CustomException("Action not found", "");
                    }

                    // The shared object is written only for actions that did not produce their own
                    // output, so the import response stays a single JSON document.
                    if (context.Request.QueryString["action"] != "confirmation" && context.Request.QueryString["action"] != "importcredentials")
                    {
                        page.Response.Write(jsR.GetJson());
                    }
                    // Reached only when the handler returned without throwing, so a failed edit
                    // skips the refresh.
                    UpdateController.Update(UpdateItem.CredentialMappings);
                }
                catch (SqlException ex)
                {
                    // EditCredential and EditGlobalCredentials have no catch of their own, so
                    // their SQL errors land here; AddCredential and the import catch theirs. A
                    // single-space row is added before the error flag, so the client gets at least
                    // one row in this case.
                    jsR.AddedRows.Add(new string[] { " " });
                    jsR.Error = true;
                    // 2601 and 2627 are the SQL Server error numbers for a duplicate key in a
                    // unique index or constraint, and both produce the duplicate-name text. Any
                    // other SQL error passes its code and server message to the client.
                    if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627) //unique credname
                    {
                        jsR.Emsg = "This credential name already exists! \n Please enter a unique credential name.";
                    }
                    else
                    {
                        jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                    }
                    page.Response.Write(jsR.GetJson());
                }
                catch (SqlCeException ex)
                {
                    jsR.AddedRows.Add(new string[] { " " });
                    jsR.Error = true;
                    // The SQL Server Compact path reads NativeError instead, and 25016 is handled
                    // as the same duplicate-name case.
                    if (ex.Errors[0].NativeError == 25016) //unique credname
                    {
                        jsR.Emsg = "This credential name already exists! \n Please enter a unique credential name.";
                    }
                    else
                    {
                        jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                    }
                    page.Response.Write(jsR.GetJson());
                }
                catch (Exception ex)
                {
                    // CustomException messages go to the client without logging. Other exception
                    // types are logged first, and their message is then passed on as well.
                    if (ex.GetType() != typeof(CustomException))
                        ErrorLogging.LogToFile(ex);

                    jsR.Error = true;
                    jsR.Emsg = ex.Message;
                    page.Response.Write(jsR.GetJson());
                }
            }
            else
            {
                // This branch has no catch, so an unknown action or a failing handler throws out
                // of Load and is left to the page.
                string action = context.Request["action"];
                switch (action)
                {
                    case "editglobal": LoadGlobalCredentials(); break;
                    case "delcred": DeleteCredential(); break;
                    case "domaincredentials": DomainCredentials(ref jsR); break;
                    case "delDomain": DeleteDomain(); break;
                    case "CredDomainPrior": CredDomainPriority(); break;
                    case "DeleteAssignedCred": DeleteAssignedCredentials(); break;
                    case "uniqueiptable": UniqueIPTable(ref jsR); break;
                    case "delIP": DeleteUniqueIP(); break;
                    case "deluniwindowscred": DeleteUniqueWindows(); break;
                    case "clearsshcred": ClearSSHCredential(); break;
                    case "clearvmwarecred": ClearVMwareCredential(); break;
                    case "delMapping": DeleteUniqueMapping(); break;
                    // These three actions do nothing on a plain request. Listing them keeps the
                    // default case from throwing, and the refresh below still runs for them.
                    case "editcred": break;
                    case "addcred": break;
                    case "loadimportcredentials": break;
                    default: throw new CustomException("Action not found", "");
                }
                // Runs after every action in this branch, including the no-op ones.
                // CredDomainPriority also calls it, so that action refreshes twice.
                UpdateController.Update(UpdateItem.CredentialMappings);
            }
        }

        //clears the global VMware credential
        private static void ClearVMwareCredential()
        {
            // The global VMware row (Credtype 4, GlobalKey 1) is kept and only its username and
            // password are emptied. It therefore still exists for the WHERE clause in
            // EditGlobalCredentials.
            DB.ExecuteNonQuery("UPDATE TsysCredentials SET Password='', Username='' Where Credtype = 4 and GlobalKey = 1");
        }
        //clears the global SSH credential
        private static void ClearSSHCredential()
        {
            // Same as the VMware clear, but for the global SSH row with Credtype 3.
            DB.ExecuteNonQuery("UPDATE TsysCredentials SET Password='', Username='' Where Credtype = 3 and GlobalKey = 1");
        }

        /// <summary>
        /// Function to bind data of credential in Edit Pane
        /// </summary>
        public static DataTable Loadcreddetails(int id)
        {
            // Returns zero or one row for the id. Neither Password nor Password2 is selected, so
            // the result carries no stored password.
            var id1 = id;
            const string ql = "SELECT CredID,Credname,Username,Credtype,Blank,flags,SSHKey FROM tsysCredentials WHERE CredID=@id";
            return DB.ExecuteDataset(ql, DB.NewDBParameter("@id", id1));
        }
        /// <summary>
        /// DELETE unique windows credentials
        /// </summary>
        private static void DeleteUniqueWindows()
        {
            //cred mapping wizard unique win
            HttpContext context = HttpContext.Current;
            // int.Parse throws on a missing or non-numeric CredID. Because this runs in Load's
            // non-postback branch, nothing catches that exception.
            int id = int.Parse(context.Request["CredID"]);
            string assetunique = context.Request["AssetUnique"];
            // Only the link between this one asset and this one credential is removed; the
            // credential itself and other assets' links stay.
            string query = "DELETE FROM tsysUniqueWindowsCredentials WHERE  AssetUnique=@asun AND CredID=@cid";
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@asun", assetunique), DB.NewDBParameter("@cid", id));

            //Remove mapped credential from the credential caches
            CredentialMappingsController.RemoveCredential(assetunique, id);

        }//end DeleteUniqueWindows
        /// <summary>
        /// DELETE unique IP 
        /// </summary>
        private static void DeleteUniqueIP()
        {
            HttpContext context = HttpContext.Current;
            // The DomainName request value carries the IP address here. Every credential row for
            // that address is removed, whatever its CredID.
            string id = context.Request["DomainName"];
            string query = "DELETE FROM tsysUniqueIPCredentials WHERE IPAddress=@id";
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@id", id));

            //Remove mapped credential from the credential caches
            CredentialMappingsController.RemoveMapping(id);
        }//end DeleteUniqueIP
        /// <summary>
        /// edit unique IP
        /// </summary>
        /// <param name="jsR">object returned to the client</param>
        private static void UniqueIPTable(ref JsReturnObject jsR)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // originalvalue and value hold the old and new address. The stored IP address is
            // renamed from the first to the second in every row that has it.
            string id = context.Request["originalvalue"];
            string newId = context.Request["value"];
            string updateq = "UPDATE tsysUniqueIPCredentials SET IPAddress=@newid WHERE IPAddress=@id";
            DB.ExecuteNonQuery(updateq, DB.NewDBParameter("@id", id), DB.NewDBParameter("@newid", newId));

            // The new value is returned as the only added row. The method writes the JSON itself
            // because Load does not write in its non-postback branch.
            jsR.AddedRows.Add(new string[] { newId });
            page.Response.Write(jsR.GetJson());
        }//End UniqueIPTable

        /// <summary>
        /// Method to delete credential assigned to IP/Domain
        /// </summary>
        private static void DeleteAssignedCredentials()
        {
            HttpContext context = HttpContext.Current;

            // CredID is parsed before the try block, so a bad value escapes without the
            // CustomException wrapping below.
            int id = int.Parse(context.Request.QueryString["CredID"]);
            // The id value holds a domain name, an IP address or an IP range id, depending on
            // type.
            string DomainName = context.Request.QueryString["id"];
            // Spaces are stripped from type, so "ip r" compares equal to "ipr". A type matching
            // none of the cases deletes nothing but still writes the audit entry and calls the
            // controller.
            string type = context.Request.QueryString["type"].Replace(" ", "");
            try
            {
                //Domain
                if (type == "dom")
                {
                    string query = "DELETE FROM tsysDomainCredentials WHERE DomainName=@p1 AND CredID=@p2";
                    DB.ExecuteDataset(query, DB.NewDBParameter("@p1", DomainName), DB.NewDBParameter("@p2", id));
                }

                //IP Address
                if (type == "ip")
                {
                    string query = "DELETE FROM tsysUniqueIPCredentials WHERE IPAddress=@p1 AND CredID=@p2";
                    DB.ExecuteDataset(query, DB.NewDBParameter("@p1", DomainName), DB.NewDBParameter("@p2", id));
                }

                //IP Range
                if (type == "ipr" || type == "iprange")
                {
                    // Ranges are matched on IPrangeID, so the id value must be the range's id, not
                    // its display text.
                    string query = "DELETE FROM tsysIPRangeCredentials WHERE CredID=@p2 AND IPrangeID=@p1";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p2", id), DB.NewDBParameter("@p1", DomainName));
                }

                // The audit entry and the controller call run only after the delete statement has
                // returned.
                AuditLog.Log(AuditActionDelete, "Deleted assigned credential '" + DomainName + "'. (Credential mapping)", User.Current());
                CredentialMappingsController.RemoveCredential(DomainName, id);
            }
            catch (Exception)
            {
                // Any failure, including one from the audit or the controller call, becomes one
                // generic CustomException, so the original message is neither logged nor shown.
                throw new CustomException("Error while deleting Credential from database", "");
            }
        }//end DeleteAssignedCred
        /// <summary>
        /// Sets priority of assigned credentials
        /// </summary>
        private static void CredDomainPriority()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // type picks the table: "domain", "All" for single IP addresses, or "iprange". In all
            // three cases the domain query value names the domain, address or range id.
            string type = context.Request.QueryString["type"];
            // Priorities start at 1 and follow the order of the posted form fields, each field's
            // value being one credential id. Example: fields carrying 7, 3 and 9 give credential 7
            // priority 1, credential 3 priority 2 and credential 9 priority 3.
            int priority = 1;
            foreach (string key in context.Request.Form)
            {
                // The current number is written before it is used, so the response is the numbers
                // run together, for example "123" for three fields. If type matches no case,
                // priority never advances and each field writes 1.
                page.Response.Write(priority);
                // Only the first value of each key is used. int.Parse sits outside the try below,
                // so a non-numeric field escapes uncaught.
                int id = int.Parse(context.Request.Form.GetValues(key)[0]);

                // Defaults to IPAddress, which the "All" case relies on because it does not set
                // mappingType itself.
                CredentialMappingType mappingType = CredentialMappingType.IPAddress;

                //Save to Database
                try
                {
                    //Domain
                    if (type == "domain")
                    {
                        string query = "UPDATE tsysDomainCredentials SET Priority=@p1 WHERE DomainName=@p2 AND CredID=@p3";
                        // priority++ passes the current value and then advances it, so the count
                        // moves only when one of the tables matched.
                        DB.ExecuteDataset(query, DB.NewDBParameter("@p1", priority++), DB.NewDBParameter("@p2", context.Request.QueryString["domain"]), DB.NewDBParameter("@p3", id));

                        mappingType = CredentialMappingType.WorkgroupOrDomain;
                    }

                    //IP All
                    if (type == "All")
                    {
                        string query = "UPDATE tsysUniqueIPCredentials SET Priority=@p1 WHERE IpAddress=@p2 AND CredID=@p3";
                        DB.ExecuteDataset(query, DB.NewDBParameter("@p1", priority++), DB.NewDBParameter("@p2", context.Request.QueryString["domain"]), DB.NewDBParameter("@p3", id));
                    }

                    //IP Range
                    if (type == "iprange")
                    {
                        string query = "UPDATE tsysIPRangeCredentials SET Priority=@p1 WHERE IPrangeID=@p2 AND CredID=@p3";
                        DB.ExecuteDataset(query, DB.NewDBParameter("@p1", priority++), DB.NewDBParameter("@p2", context.Request.QueryString["domain"]), DB.NewDBParameter("@p3", id));

                        mappingType = CredentialMappingType.IPRange;
                    }

                    // Called once for every form field, and also when type matched no table.
                    CredentialMappingsController.UpdateMapping(mappingType, context.Request.QueryString["domain"]);
                }
                catch (Exception)
                {
                    throw new CustomException("Error while saving priority to database", "");
                }

            }

            // Load calls the same update again after this method returns.
            UpdateController.Update(UpdateItem.CredentialMappings);
        }//end CredDomainPriority
        /// <summary>
        /// delete domain credentials
        /// </summary>
        private static void DeleteDomain()
        {
            HttpContext context = HttpContext.Current;
            // Removes every credential assigned to this domain or workgroup, which drops the whole
            // mapping for it.
            string id = context.Request["DomainName"];
            string query = "DELETE FROM tsysDomainCredentials WHERE DomainName=@p1";
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id));

            CredentialMappingsController.RemoveMapping(id);
        }//end DeleteDomain
        /// <summary>
        /// edit domain credentials
        /// </summary>
        /// <param name="jsR">object returned to the client</param>
        private static void DomainCredentials(ref JsReturnObject jsR)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                // Renames a domain in all its credential rows from originalvalue to value, then
                // returns the new name as the added row.
                string value = context.Request["value"];
                string original = context.Request["originalvalue"];
                string updateq = "UPDATE tsysDomainCredentials SET DomainName=@p2 WHERE DomainName=@p1";
                DB.ExecuteNonQuery(updateq, DB.NewDBParameter("@p1", original), DB.NewDBParameter("@p2", value));

                jsR.AddedRows.Add(new string[] { value });
                page.Response.Write(jsR.GetJson());
            }
            catch (Exception ex)
            {
                // Errors are caught here rather than in Load because Load's non-postback branch
                // has no catch; the same logging rule as Load applies.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jsR.Error = true;
                jsR.Emsg = ex.Message;
                page.Response.Write(jsR.GetJson());
            }
        }//End DomainCredentials
        #region Edit, Add & Delete Credentials
        #region Add
        /// <summary>
        /// Method to add a new credential to the database
        /// </summary>
        private static void AddCredential(ref JsReturnObject jsR)
        {
            HttpContext context = HttpContext.Current;

            try
            {
                // The cipher and the key hash come from the same application object. The hash is
                // stored in KeyHash next to the encrypted values, or DBNull when it is null.
                CredentialCipher encryption = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher();
                int? encryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

                //Credential Type
                string login = context.Request["login"] ?? "SNMP Community String";
                // A missing login falls back to the text "SNMP Community String" before trimming,
                // so Trim never sees null.
                login = login.Trim();
                string name = context.Request["name"];
                string password = context.Request["password"];
                object password2 = DBNull.Value;
                // type must be numeric. A non-numeric value throws FormatException, which the
                // general catch at the end reports.
                int credtype = int.Parse(context.Request["type"]);

                int blank = 0;

                // Blank marks an empty password only; the mask "*****" counts as non-empty.
                if (password == "")
                {
                    blank = 1;
                }

                int flags = 0;
                string sshPrivateKey = "";

                // The description is sent back as the type column. It starts as the SNMP v1/v2
                // text, and the type checks below may overwrite it.
                string credtypeDescription = "SNMP(v1/v2)";
                // SNMPv3 flags add an authentication value to a privacy value. authtype "1" adds 1
                // and "2" adds 2; privacytype "1" to "6" adds 16 to 96 in steps of 16. Example:
                // authtype "2" with privacytype "3" stores 2 + 48 = 50, while "0" or an unknown
                // value adds nothing.
                if (credtype == (int)CredentialType.SNMPv3) //credtype is 5 --> snmpv3
                {
                    switch (context.Request["authtype"])
                    {
                        case "1":
                            flags++;
                            break;

                        case "2":
                            flags += 2;
                            break;
                    }

                    switch (context.Request["privacytype"])
                    {
                        case "1":
                            flags += 16;
                            break;

                        case "2":
                            flags += 32;
                            break;

                        case "3":
                            flags += 48;
                            break;

                        case "4":
                            flags += 64;
                            break;

                        case "5":
                            flags += 80;
                            break;

                        case "6":
                            flags += 96;
                            break;
                    }

                    credtypeDescription = "SNMP(v3)"; //title extra sent
                }

                if (credtype == (int)CredentialType.SNMP) //credtype is 2 --> snmpv1/v2 combined 
                {
                    // A checkbox counts as set only when its posted value is "on". Exactly one box
                    // selects v1 (flags 1) or v2 (flags 2); both or neither leave flags 0 and the
                    // v1/v2 description.
                    int snmp1 = context.Request["usesnmp1"] == null ? 0 : (context.Request["usesnmp1"] == "on" ? 1 : 0);
                    int snmp2 = context.Request["usesnmp2"] == null ? 0 : (context.Request["usesnmp2"] == "on" ? 1 : 0);
                    if (snmp1 == 1 && snmp2 == 0)
                    {
                        flags = 1; credtypeDescription = "SNMP(v1)";
                    }
                    else if (snmp1 == 0 && snmp2 == 1)
                    {
                        flags = 2; credtypeDescription = "SNMP(v2)";
                    }
                } // title extra sent is 'v1/v2'

                // A Windows password is checked by UserValidator before saving, and the login is
                // replaced by the form the validator returns. With the mask no check runs. Only
                // LoginFailure stops the save; any other status lets it continue.
                if (credtype == (int)CredentialType.Windows && password != "*****")
                {
                    credtypeDescription = "Windows";
                    string validatedLogin = "";
                    CredentialStatus credStatus = UserValidator.ValidateCredentials(login, password, ref validatedLogin);
                    login = validatedLogin;

                    if (credStatus == CredentialStatus.LoginFailure)
                        throw new CustomException("Password or username are incorrect...", "");
                }
                if (credtype == (int)CredentialType.SNMPv3)
                {
                    // For SNMPv3 the second secret comes from password2; for other types it stays
                    // DBNull and Password2 is inserted as null.
                    password2 = context.Request["password2"];

                    //Authentication Password and Encryption key have to be minimal 8 bytes.
                    if (context.Request["authtype"] != "0")
                    {
                        // The minimum is counted in UTF-8 bytes, not characters: "abcdefg" is 7
                        // bytes and fails, while "äbcdefg" passes because ä takes two bytes.
                        if (Encoding.UTF8.GetBytes(password).Length < 8)
                            throw new CustomException("Password must be at least 8 bytes", "");
                    }

                    if (context.Request["privacytype"] != "0")
                    {
                        // With a privacy type other than "0" and no password2 posted, GetBytes
                        // throws on null, and the general catch reports it.
                        if (Encoding.UTF8.GetBytes((string)password2).Length < 8)
                            throw new CustomException("Encryption key must be at least 8 bytes", "");
                    }
                    // Only a non-empty key is encrypted; an empty one is stored as the empty
                    // string.
                    if (password2.ToString() != "")
                    {
                        password2 = encryption.Encrypt(password2.ToString());
                    }
                }
                if (credtype == (int)CredentialType.SSH)
                {
                    credtypeDescription = "SSH";
                }//title extra sent
                if (credtype == (int)CredentialType.VMware)
                {
                    credtypeDescription = "VMware";
                }//title extra sent
                if (credtype == (int)CredentialType.SSHCertificate)
                {
                    credtypeDescription = "SSHCertificate";
                    // sshKey is read only for SSH certificates. If the field is absent, Trim
                    // throws and the general catch handles it.
                    sshPrivateKey = context.Request["sshKey"].Trim();

                    if (sshPrivateKey != "")
                    {
                        // A non-empty key must be longer than 15 characters and must begin and end
                        // with five dashes. For example "-----BEGIN KEY-----" passes, while a key
                        // pasted without its dash lines fails. An empty key is stored empty.
                        if (sshPrivateKey.Length > 15)
                        {
                            sshPrivateKey = sshPrivateKey.TrimEnd();
                            sshPrivateKey = sshPrivateKey.TrimStart();

                            if (sshPrivateKey.Substring(0, 5) != "-----" || sshPrivateKey.Substring(sshPrivateKey.Length - 5, 5) != "-----")
                                throw new CustomException("The ssh private key has the wrong format.", "");
                        }
                        else
                        {
                            throw new CustomException("The ssh private key is too short to have the right format.", "");
                        }
                    }
                }

                // With the masked password the Password column is left out of the insert, so no
                // password value is written; otherwise the posted password is stored.
                string query = "INSERT INTO tsyscredentials(Username, Credname, Blank,CredType,Flags,Password2,SSHKey,KeyHash) VALUES(@login,@name,@blank,@type,@flags,@pw2,@sshCredential,@hash) ";
                if (password != "*****")
                {
                    query = "INSERT INTO tsyscredentials(Username, Credname, Blank, Password,CredType,Flags,Password2,SSHKey,KeyHash) VALUES(@login,@name,@blank, @password,@type,@flags,@pw2,@sshCredential,@hash) ";
                }

                // Encryption happens after the query text is chosen and after Windows validation,
                // which needs the plain password. An empty password is stored as the empty string
                // with Blank set to 1.
                if (password != "")
                {
                    password = encryption.Encrypt(password);
                }

                int newId;
                DB.ExecuteInsert(query, out newId, DB.NewDBParameter("@login", login),
                                                        DB.NewDBParameter("@name", name),
                                                        DB.NewDBParameter("@password", password),
                                                        DB.NewDBParameter("@blank", blank),
                                                        DB.NewDBParameter("@type", credtype),
                                                        DB.NewDBParameter("@flags", flags),
                                                        DB.NewDBParameter("@pw2", password2),
                                                        DB.NewDBParameter("@sshCredential", sshPrivateKey),
                                                        DB.NewDBParameter("@hash", encryptionHash == null ? (object)DBNull.Value : encryptionHash));

                // The row sent back holds the new id, the type description, the name and the login
                // as validated, in that order.
                jsR.AddedRows.Add(new string[] { newId.ToString(), credtypeDescription, name, login });

                // The audit entry is written only after the insert has succeeded.
                AuditLog.Log(AuditActionAdd, "Added credential: '" + name + "'(Credentials)", User.Current());
            }
            catch (SqlException ex)
            {
                // Failures are caught here, so Load's own SQL catch never sees them and adds no
                // placeholder row. The error reaches the client through the shared jsR that Load
                // writes.
                jsR.Error = true;
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627) //unique credname
                {
                    jsR.Emsg = "This Credential name already exists! \n Please enter a unique credential name.";
                }
                else
                {
                    jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jsR.Error = true;
                if (ex.Errors[0].NativeError == 25016) //unique credname
                {
                    jsR.Emsg = "This Credential name already exists! \n Please enter a unique credential name.";
                }
                else
                {
                    jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jsR.Error = true;
                jsR.Emsg = ex.Message;
            }
        }//end AddCredential
        #endregion Add
        #region Delete
        //Method to delete Credential From DB
        private static void DeleteCredential()
        {
            // Uses its own result object and writes it itself, because Load's non-postback branch
            // does not write.
            JsReturnObject jsR = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                // A missing or non-numeric id is caught below and returned as the error message.
                int id = int.Parse(context.Request["id"]);

                string q1 = "Select credname from tsyscredentials WHERE CredID=@id";
                //get credname 
                string credname = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@id", id));
                // The name is read before the delete because the row is gone afterwards and the
                // audit text needs it. An unknown id gives a null name and deletes nothing.
                string query = "DELETE FROM tsyscredentials WHERE CredID=@id";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@id", id));
                AuditLog.Log(AuditActionDelete, "Deleted credential: '" + credname + "'(Credentials)", User.Current());

                // The mapping controller is told about the deletion only after the row is gone.
                CredentialMappingsController.DeleteCredential(id);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jsR.Error = true;
                jsR.Emsg = ex.Message;
            }
            page.Response.Write(jsR.GetJson());
        }
        #endregion Delete
        #region Edit
        /// <summary>
        /// Method to Edit Credential in DB
        /// </summary>
        /// <param name="jsR">object returned to the client</param>
        private static void EditCredential(ref JsReturnObject jsR)
        {
            HttpContext context = HttpContext.Current;

            // The id comes from the query string only, while the other fields may come from either
            // the query string or the form.
            int oldid = int.Parse(context.Request.QueryString["id"]);
            string login = context.Request["login"] ?? "SNMP Community String";
            login = login.Trim();
            string name = context.Request["name"];
            string password = context.Request["password"];
            string password2 = "";
            // credtype stays a string and is compared with each CredentialType value converted to
            // text, so "05" matches no type.
            string credtype = context.Request["credtype"];
            string sshPrivateKey = "";

            int flags = 0;
            string loginDescription = "SNMP(v1/v2)";

            CredentialCipher encryption = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher();
            int? encryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

            // The UPDATE is built step by step. A column is added only when its posted value is
            // not the mask "*****", and the WHERE clause goes last.
            string query = "UPDATE tsyscredentials SET Username=@login, Credname=@name, KeyHash=@hash ";

            // pass and newPass together decide the third column of the response row.
            bool pass = false; //pass has been changed
            bool newPass = false; // pass is deferent from original value

            if (password != "*****")
            {
                query += ", Password=@password ";

            }

            // Blank follows the new password: empty sets 1, any other unmasked value sets 0, and
            // the mask leaves the column unchanged.
            if (password == "")
            {
                query += ", Blank=1 ";
            }
            else if (password != "*****")
            {
                query += ", Blank=0 ";
            }

            if (password != "*****")
            {
                pass = true;
            }

            if (credtype == ((int)CredentialType.SSHCertificate).ToString())
            {
                // SSHKey is required for this type. An unmasked key must begin and end with five
                // dashes; a key shorter than five characters makes Substring throw, which Load's
                // general catch reports.
                sshPrivateKey = context.Request["SSHKey"].Trim();

                if (sshPrivateKey != "*****")
                {
                    if (sshPrivateKey.Substring(0, 5) != "-----" || sshPrivateKey.Substring(sshPrivateKey.Length - 5, 5) != "-----")
                        throw new CustomException("The ssh private key has the wrong format.", "");

                    query += ", SSHKey=@SSHKey";
                }

                loginDescription = "SSHCertificate";
            }

            // password2 still holds its initial empty string here, so newPass becomes true for
            // every type. The returned flag is therefore "1" exactly when password was not the
            // mask.
            if (password2 != "*****" || credtype != ((int)CredentialType.SNMPv3).ToString())
                newPass = true;


            if (credtype == ((int)CredentialType.SNMPv3).ToString())
                {
                // SNMPv3 rewrites Flags and may replace Password2. A masked value is never
                // length-checked, so an unchanged secret always passes.
                query += ", Flags=@flags ";

                // With privacytype other than "0", a missing password2 field makes GetBytes throw
                // on null, and the exception reaches Load's general catch.
                password2 = context.Request["password2"];

                //Authentication Password and Encryption key have to be minimal 8 bytes.
                if (context.Request["authtype"] != "0")
                {
                    if (Encoding.UTF8.GetBytes(password).Length < 8 && password != "*****")
                        throw new CustomException("Password must be at least 8 bytes", "");
                }

                if (context.Request["privacytype"] != "0")
                {
                    if (Encoding.UTF8.GetBytes(password2).Length < 8 && password2 != "*****")
                        throw new CustomException("Encryption key must be at least 8 bytes", "");
                }

                if (password2 != "*****")
                {
                    query += ", Password2=@pw2 ";
                }
                if (password2 != "")
                {
                    password2 = encryption.Encrypt(password2);
                }
                // The two posted numbers are added as they are. Example: authtype "2" with
                // privacytype "48" stores 50, and authtype "2" with privacytype "3" stores 5.
                // Non-numeric values throw FormatException.
                flags += int.Parse(context.Request["authtype"]) + int.Parse(context.Request["privacytype"]);
                loginDescription = "SNMP(v3)";
            }
            else if (credtype == ((int)CredentialType.SNMP).ToString())
            {
                // Flags is rewritten from the two checkboxes as in AddCredential: only v1 gives 1,
                // only v2 gives 2, and otherwise 0.
                query += ", Flags=@flags ";

                int snmp1 = context.Request["usesnmp1"] == null ? 0 : (context.Request["usesnmp1"] == "on" ? 1 : 0);
                int snmp2 = context.Request["usesnmp2"] == null ? 0 : (context.Request["usesnmp2"] == "on" ? 1 : 0);
                if (snmp1 == 1 && snmp2 == 0)
                {
                    flags = 1;
                    loginDescription = "SNMP(v1)";
                }
                else if (snmp1 == 0 && snmp2 == 1)
                {
                    flags = 2;
                    loginDescription = "SNMP(v2)";
                }
            }
            else if (credtype == ((int)CredentialType.Windows).ToString())
            {
                // A new Windows password is validated and the login replaced by the validated
                // form; a failure stops the edit before anything is written.
                if (password != "*****")
                {
                    string validatedLogin = "";
                    CredentialStatus credStatus = UserValidator.ValidateCredentials(login, password, ref validatedLogin);

                    login = validatedLogin;

                    if (credStatus == CredentialStatus.LoginFailure)
                        throw new CustomException("Password is not correct for this username.", "");
                }
                else if (!(login.Contains("@")))
                {
                    // With the mask and a login without "@", a login without a backslash gets an
                    // empty domain part: "admin" gives domain "" and username "admin". Only then
                    // is the stored password decrypted and used to validate again, so "CORP\admin"
                    // is saved as posted.
                    string[] credName = login.Split('\\');

                    string domain = credName.Length > 1 ? credName[0] : "";
                    string username = credName.Length > 1 ? credName[1] : credName[0];

                    if (string.IsNullOrWhiteSpace(domain))
                    {
                        string q1 = "Select password from tsyscredentials WHERE CredID=@id";
                        // The stored password is read by CredID and decrypted with the current key
                        // hash. An empty stored value or an empty decryption result skips the
                        // check.
                        string password1 = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@id", oldid));

                        if (!string.IsNullOrWhiteSpace(password1))
                        {
                            string decryptedPw = encryption.Decrypt(password1, encryptionHash);

                            if (!string.IsNullOrWhiteSpace(decryptedPw))
                            {
                                string validatedLogin = "";
                                CredentialStatus credStatus = UserValidator.ValidateCredentials(username, decryptedPw, ref validatedLogin);
                                login = validatedLogin;

                                if (credStatus == CredentialStatus.LoginFailure)
                                    throw new CustomException("Password or username are incorrect...", "");
                            }
                        }
                    }
                }
                loginDescription = "Windows";
            }// Reloads username from directory in case logon format is down-level.

            if (credtype == ((int)CredentialType.SSH).ToString())
            {
                loginDescription = "SSH";
            }

            if (credtype == ((int)CredentialType.VMware).ToString())
            {
                loginDescription = "VMware";
            }

            // WHERE is appended after all optional columns so the SET list stays valid.
            query += " WHERE CredID=@id";

            // Encryption comes after all validation because the validator needs the plain
            // password. A masked password is encrypted too, but the query then has no @password,
            // so that value is not stored.
            if (password != "")
            {
                password = encryption.Encrypt(password);
            }

            // All eight parameters are passed on every edit; which of them the statement uses
            // depends on the text built above.
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@id", oldid),
                                                        DB.NewDBParameter("@login", login),
                                                        DB.NewDBParameter("@name", name),
                                                        DB.NewDBParameter("@password", password),
                                                        DB.NewDBParameter("@flags", flags),
                                                        DB.NewDBParameter("@pw2", password2),
                                                        DB.NewDBParameter("@SSHKey", sshPrivateKey),
                                                        DB.NewDBParameter("@hash", encryptionHash == null ? (object)DBNull.Value : encryptionHash));
            // Response row: the new name, the login after any validation, "1" or "0" for a changed
            // password, and the type description.
            jsR.AddedRows.Add(new string[] { name, login, pass && newPass != false ? "1" : "0", loginDescription});

            // The mapping controller is told about this credential id after the update and before
            // the audit entry.
            CredentialMappingsController.UpdateMappingWithCredential(oldid);

            AuditLog.Log(AuditActionEdit, "Altered credential: '" + name + "'. (Credentials)", User.Current());
        }//end EditCredential        
        #endregion Edit
        #endregion Edit Add Delete Credentials
        #region Edit Add Delete Global Credentials
        /// <summary>
        /// Method to edit Global credentials and save to DB
        /// </summary>
        private static void EditGlobalCredentials(ref JsReturnObject jsR)
        {
            HttpContext context = HttpContext.Current;

            // The posted login is both the name to store and the ref target that the Windows
            // validator fills in.
            string newname = context.Request.Form["login"];
            string login = newname;

            string password = context.Request.Form["password1"];
            bool changePass = false;

            CredentialCipher encryption = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher();
            int? encryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;


            string query = "";
            string type = "";

            // The lowercased id chooses which global row changes: windows, snmp, ssh or vmware.
            // Any other id leaves query and type empty, and a missing id throws on ToLower, which
            // Load's general catch reports.
            switch (context.Request.QueryString["id"].ToLower())
            {
                case "windows":
                    query = "UPDATE TsysCredentials SET Username = @p1";
                    if (password != "*****")
                    {
                        query += ", Password = @p2, KeyHash=@hash";
                        changePass = true;
                        // The validator writes the normalized login into login through ref, and
                        // newname takes that value.
                        CredentialStatus credStatus = UserValidator.ValidateCredentials(newname, context.Request.Form["password1"], ref login);
                        newname = login;

                        if (credStatus == CredentialStatus.LoginFailure)
                            throw new CustomException("Password is not correct for this username.", "");
                    }

                    // A login without domain part keeps the stored global username
                    if (newname.Split('\\').Length < 2 && newname.Split('@').Length < 2)
                    {
                        // For example "CORP\admin" or "admin@corp" splits into two parts and is
                        // saved as posted, while "admin" is replaced by the stored value. With no
                        // global Windows row, Rows[0] throws.
                        DataRow globalRow = DB.ExecuteDataset("select username from tsyscredentials where globalkey=1 and credtype=1").Rows[0];
                        newname = globalRow["username"].ToString();
                    }
                    type = "1";
                    break;

                case "snmp":
                    // SNMP has no username to store; only a changed password produces a statement
                    // that writes the password and key hash.
                    query = "select * from TsysConfig";
                    type = ((int)CredentialType.SNMP).ToString();

                    if (password != "*****")
                    {
                        query = "UPDATE TsysCredentials SET Password=@p2, KeyHash=@hash ";
                        changePass = true;
                    }
                    break;

                case "ssh":
                    query = "UPDATE TsysCredentials SET Username=@p1, KeyHash=@hash ";
                    type = ((int)CredentialType.SSH).ToString();
                    if (password != "*****")
                    {
                        query += ", Password = @p2 ";
                        changePass = true;
                    }
                    break;

                case "vmware":
                    query = "UPDATE TsysCredentials SET Username = @p1, KeyHash=@hash";
                    type = ((int)CredentialType.VMware).ToString();
                    if (password != "*****")
                    {
                        query += ", Password = @p2 ";
                        changePass = true;
                    }
                    break;
            }

            // The form field is tested rather than the local variable, but both hold the same
            // value here; an empty password is stored empty.
            if (context.Request.Form["password1"] != "")
            {
                password = encryption.Encrypt(password);
            }

            // Only the global row of the chosen type is changed: CredType must match and GlobalKey
            // must be 1.
            query += " WHERE CredType=@p3 and GlobalKey = 1";
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", newname), DB.NewDBParameter("@p2", password), DB.NewDBParameter("@p3", type),
                                             DB.NewDBParameter("@hash", encryptionHash == null ? (object)DBNull.Value : encryptionHash));

            // The client gets the stored login, plus "1" when a password was written or "0" when
            // the mask was posted.
            jsR.AddedRows.Add(new string[] { newname, changePass ? "1" : "0" });

            AuditLog.Log(AuditActionEdit, "Altered global credential. (Credentials)", User.Current());
        }//end EditGlobalCredentials
        /// <summary>
        /// Function to Load Global credentials from DB in edit pane
        /// </summary>
        private static void LoadGlobalCredentials()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // The logins value is URL-decoded and placed in the login input of the edit pane.
            string login = context.Request.QueryString["logins"];

            ((HtmlInputText)page.FindControl("login")).Value = context.Server.UrlDecode(login);
            // The comparison is case-sensitive, so only "SNMP" hides the login field. The hidden
            // input then carries "Community" as its value.
            if (context.Request.QueryString["id"] == "SNMP")
            {
                (page.FindControl("lblLogin")).Visible = false;
                ((HtmlInputText)page.FindControl("login")).Style.Add(HtmlTextWriterStyle.Display, "none");
                (((HtmlInputText)page.FindControl("login"))).Value = "Community";
                ((HtmlGenericControl)page.FindControl("lblPassword")).InnerText = "Community:";
            }
        }//end LoadGlobalCredentials
        /// <summary>
        /// Gets the type of a certain credential
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetType(object type)
        {
            // The default is an HTML snippet, so any type outside 1 to 6, such as 0, shows a red
            // "error" label wherever the result is rendered as HTML.
            string credtypeDescription = "<span style='color: rgb(255, 0, 0);'>error</span>";
            // The argument is compared through ToString, so the int 5 and the string "5" both give
            // "SNMP(v3)"; a null argument throws.
            switch (type.ToString())
            {
                case "1": //windows
                    credtypeDescription = "Windows";
                    break;
                case "2": //snmp
                    credtypeDescription = "SNMP(v1/v2)";
                    break;
                case "3": //ssh
                    credtypeDescription = "SSH";
                    break;
                case "4":
                    credtypeDescription = "VMware";
                    break;
                case "5": //snmpv3
                    credtypeDescription = "SNMP(v3)";
                    break;
                case "6": //ssh certificate
                    credtypeDescription = "SSH  Certificate";
                    break;
            }

            return credtypeDescription;
        }//end GetType
        #endregion Loadglobalcreds
        #region CredentialMapping functions
        /// <summary>
        /// Loads Data in select in cred mapping wizard
        /// </summary>
        public static System.Data.DataTable SelectLoad(object sender, EventArgs e)
        {
            // There are three paths. A first request returns the credentials the wizard may offer;
            // a postback with name and password creates and maps a new credential; any other
            // postback maps the selected existing credentials. Only the first path fills the
            // returned table, while the postback paths write JSON.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            string type = context.Request.QueryString["type"];
            string mtype = context.Request["mtype"];
            JsReturnObject jsR = new JsReturnObject();
            System.Data.DataTable select = new DataTable();

            if (!page.IsPostBack)
            {
                // Unique Windows mappings offer every private Windows credential, including ones
                // already linked, because saving replaces the asset's whole list.
                if (type == "uniquewin" || (type == "mapping" && mtype == "windows")) //cred mapping wiz select type windows
                {
                    select = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE Credtype=1 AND GlobalKey = 0");
                }
                else
                {
                    // When editing an existing mapping, credentials already linked to the id are
                    // left out through NOT IN. GlobalKey = 0 keeps the global credentials out of
                    // every list.
                    if (context.Request.QueryString["new"] != "1")
                    {
                        // Domains offer only Windows credentials, while IP ranges and single
                        // addresses offer every type.
                        if (type == "Windows" || (type == "mapping" && mtype == "dom"))
                        {
                            select = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE Credtype=1 AND CredID NOT IN (SELECT CredID FROM tsysDomainCredentials WHERE DomainName=@p1) AND GlobalKey = 0", DB.NewDBParameter("@p1", context.Request.QueryString["id"]));
                        }
                        else if (type == "iprange" || (type == "mapping" && mtype.Replace(" ", "") == "ipr"))
                        {
                            select = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE CredID NOT IN (SELECT CredID FROM tsysIPRangeCredentials WHERE IPrangeID = @id) AND GlobalKey = 0", DB.NewDBParameter("@id", context.Request.QueryString["id"]));
                        }
                        else
                        {
                            select = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE CredID NOT IN (SELECT CredID FROM tsysuniqueipcredentials WHERE IPAddress=@p1) AND GlobalKey = 0", DB.NewDBParameter("@p1", context.Request.QueryString["id"]));
                        }
                    }
                    else if (context.Request.QueryString["type"] == "Windows" && context.Request.QueryString["new"] == "1") // New
                    {
                        select = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE Credtype=1 AND GlobalKey = 0"); // get windows credentials for new selection
                    }
                    else if (context.Request.QueryString["type"] != "Windows" && context.Request.QueryString["new"] == "1")
                    {
                        select = DB.ExecuteDataset("SELECT Username,CredID,Credname,Credtype FROM tsysCredentials WHERE GlobalKey = 0"); // get all private credentials for new selection
                    }
                }
            }
            else if (!string.IsNullOrEmpty(context.Request["password"]) && !string.IsNullOrEmpty(context.Request["name"]))// cred mapping new InitData new credential 
            {
                // A postback that posts both name and password creates and maps a new credential,
                // refreshes the mappings and writes the JSON here; the selected list is not read.
                AddNewMappingCredential(ref jsR);
                UpdateController.Update(UpdateItem.CredentialMappings);
                page.Response.Write(jsR.GetJson());
            }
            else //add one or multiple credentials to the id
            { 
                try
                {
                    var serializer = new JavaScriptSerializer();
                    // selected is a JSON array. Each element is read as a string and parsed as a
                    // credential id in the loop below.
                    var credIds = (System.Collections.IEnumerable)serializer.Deserialize(context.Request["selected"], Type.GetType("Array"));

                    string id = context.Request.QueryString["id"];

                    // New domain, range and IP links get priorities starting at 500 and rising by
                    // one per selected credential, so three give 500, 501 and 502. Unique Windows
                    // links store no priority.
                    int priority = 500;
                    if (context.Request["new"] == "1")
                    {
                        // For a new mapping the target name comes from newID instead of the query
                        // id.
                        id = context.Request["newID"];
                    }

                    // Any value other than the exact text "False", including a missing one, stores
                    // 1.
                    int isworkgroup = context.Request["isworkgroup"] == "False" ? 0 : 1; // 1 is for workgroup, 0 is for domain

                    if (type == "uniquewin" || (type == "mapping" && mtype == "windows")) //wizard new win unique
                    {
                        // All links for this asset are deleted first, ignoring case, so the
                        // inserts below replace the asset's list instead of adding to it.
                        string query = "DELETE FROM tsysUniqueWindowsCredentials WHERE LOWER(AssetUnique)=LOWER(@p1)";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id));
                    }
                    else if (type == "Windows" || (type == "mapping" && mtype == "dom"))
                    {
                        // If the domain already has rows under another spelling, the stored
                        // spelling is reused: posting "corp" when "CORP" exists inserts under
                        // "CORP".
                        string query = "SELECT DomainName FROM tsysDomainCredentials WHERE LOWER(DomainName) = LOWER(@p1)";
                        DataTable resultDomain = DB.ExecuteDataset(query, DB.NewDBParameter("@p1", id));

                        if (resultDomain.Rows.Count > 0)
                            id = resultDomain.Rows[0][0].ToString();
                    }

                    foreach (string idobj in credIds)
                    {
                        int credid = int.Parse(idobj);
                        if (type == "Windows" || (type == "mapping" && mtype == "dom"))
                        {
                            string query = "INSERT INTO tsysDomainCredentials(DomainName, CredID, Priority, IsWorkgroup) values(@p1,@p2,@p3,@p4)";
                            // Each insert is followed by a mapping update for its target, so the
                            // controller is called once per credential.
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", priority++), DB.NewDBParameter("@p4", isworkgroup));

                            CredentialMappingsController.UpdateMapping(CredentialMappingType.WorkgroupOrDomain, id);
                        }
                        else if (type == "iprange" || (type == "mapping" && mtype == "ipr"))
                        {
                            string query = "INSERT INTO tsysIPRangeCredentials(IprangeID, CredID, Priority) values(@p1,@p2,@p3)";
                            // iprangeselect names the range when it is posted; otherwise id is
                            // used for both the insert and the update.
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", context.Request["iprangeselect"] ?? id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", priority++));

                            CredentialMappingsController.UpdateMapping(CredentialMappingType.IPRange, context.Request["iprangeselect"] ?? id);
                        }
                        else if (type == "uniquewin" || (type == "mapping" && mtype == "windows"))
                        {
                            string query = "INSERT INTO tsysUniqueWindowsCredentials(AssetUnique, CredID) values(@p1,@p2)";
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid));

                            CredentialMappingsController.UpdateMapping(CredentialMappingType.WindowsComputer, id);
                        }
                        else
                        {
                            // Anything not matched above is treated as a single IP address.
                            string query = "INSERT INTO tsysUniqueIPCredentials(IpAddress, CredID, Priority) values(@p1,@p2,@p3)";
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", credid), DB.NewDBParameter("@p3", priority++));

                            CredentialMappingsController.UpdateMapping(CredentialMappingType.IPAddress, id);
                        }

                        
                        // The credential's name and type are read back to build the response row.
                        // A credential id with no row makes Rows[0] throw into the general catch.
                        string query2 = "SELECT Credname,CredType FROM tsysCredentials WHERE CredID=@p1";
                        DataTable name = DB.ExecuteDataset(query2, DB.NewDBParameter("@p1", credid));

                        // Rows for the mapping overview have six columns: id, type label, name,
                        // target, kind label and display text. The display text is iprangetext for
                        // ranges and the target otherwise, and the kind labels match the names
                        // DeleteUniqueMapping switches on.
                        if (type == "mapping")
                        {
                            string domtype = "IP Address";
                            switch (mtype)
                            {
                                case "windows": domtype = "Windows Computer"; break;
                                case "ipr": domtype = "IP Range"; break;
                                case "dom": domtype = "Workgroup or Domain"; break;
                            }

                            jsR.AddedRows.Add(new string[] { credid.ToString(), GetType(name.Rows[0]["CredType"].ToString()), name.Rows[0]["Credname"].ToString(), id, domtype, mtype == "ipr" ? context.Request["iprangetext"] : id });
                            // Written once per selected credential, naming the newid value.
                            AuditLog.Log(AuditActionAdd, "Added new mapping with name '" + context.Request["newid"] + "'. (Credential mapping)", User.Current());
                        }
                        else
                        {
                            jsR.AddedRows.Add(new string[] { credid.ToString(), GetType(name.Rows[0]["CredType"].ToString()), name.Rows[0]["Credname"].ToString(), id });
                        }
                    }

                    // The refresh and the response happen only once all selected credentials are
                    // saved.
                    UpdateController.Update(UpdateItem.CredentialMappings);
                    page.Response.Write(jsR.GetJson());
                }
                catch (SqlException ex) //catch unique entry
                {
                    // Rows inserted before the failing credential stay in place. The message names
                    // the kind of key that was duplicated, using the same type and mtype tests as
                    // above.
                    string type1 = "";
                    if (context.Request["type"] == "uniquewin" || (type == "mapping" && mtype == "windows"))
                    {
                        type1 = "Computer netbios name";
                    }
                    else if (context.Request["type"] == "Windows" || (type == "mapping" && mtype.Replace("\\", "") == "dom"))
                    {
                        type1 = "Domain/Workgroup";
                    }
                    else if (type == "iprange" || (type == "mapping" && mtype.Replace(" ", "") == "ipr"))
                    {
                        type1 = "IP range + credential";

                    }
                    else
                    {
                        type1 = "IP address + credential";
                    }
                    // Duplicate-key numbers give the kind-specific message; other SQL errors pass
                    // on their code and text.
                    jsR.Error = true;
                    if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627) //unique key id'
                    {
                        jsR.Emsg = "This " + type1 + " already exists! \n Please enter a unique " + type1 + ".";
                    }
                    else
                    {
                        jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                    }
                    page.Response.Write(jsR.GetJson());
                }
                catch (SqlCeException ex) //catch unique entry
                {
                    // Same handling for SQL Server Compact, based on NativeError 25016.
                    string type2 = "";
                    if (context.Request["type"] == "uniquewin" || (type == "mapping" && mtype == "windows"))
                    {
                        type2 = "Computer netbios name";
                    }
                    else if (context.Request["type"] == "Windows" || (type == "mapping" && mtype.Replace("\\", "") == "dom"))
                    {
                        type2 = "Domain/Workgroup";
                    }
                    else if (type == "iprange" || (type == "mapping" && mtype.Replace(" ", "") == "ipr"))
                    {
                        type2 = "IP range + credential";
                    }
                    else
                    {
                        type2 = "IP address + credential";
                    }
                    jsR.Error = true;
                    if (ex.Errors[0].NativeError == 25016) //unique key id'
                    {
                        jsR.Emsg = "This " + type2 + " already exists! \n Please enter a unique " + type2 + ".";
                    }
                    else
                    {
                        jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                    }
                    page.Response.Write(jsR.GetJson());
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(CustomException))
                        ErrorLogging.LogToFile(ex);

                    jsR.Error = true;
                    jsR.Emsg = ex.Message;
                    page.Response.Write(jsR.GetJson());
                }
            }
            // On postbacks this is still the empty table created at the start.
            return select;
        }//end  SelectLoad

        /// <summary>
        /// Creates a credential from the wizard and links it to the posted target in one request.
        /// It fills jsR and leaves writing the response to SelectLoad.
        /// </summary>
        private static void AddNewMappingCredential(ref JsReturnObject jsR)
        {
            //Credential Type
            HttpContext context = HttpContext.Current;

            try
            {
                string query;

                // The login is stored untrimmed, and no flags, key checks or Windows validation
                // apply in this path.
                string login = context.Request["login"] ?? "SNMP Community String";
                string name = context.Request["name"];
                string password = context.Request["password"];

                // Defaults to 1 when the form has no type. Form is read directly because
                // Request["type"], which checks the query string first, carries the mapping kind
                // used below.
                int credtype = 1;
                if (context.Request.Form["type"] != null)
                    credtype = int.Parse(context.Request.Form["type"]);

                int blank = 0;
                if (password == "")
                {
                    blank = 1;
                }

                CredentialCipher encryption = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher();
                int? encryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

                //Now Add to DB
                query = "INSERT INTO tsyscredentials(Username, Credname, Blank,CredType) VALUES(@login,@name,@blank,@type) ";
                // With the mask, both Password and KeyHash are left out of the insert.
                if (password != "*****")
                {
                    query = "INSERT INTO tsyscredentials(Username, Credname, Blank, Password,CredType,KeyHash) VALUES(@login,@name,@blank, @password,@type,@hash) ";
                }
                if (password != "")
                {
                    password = encryption.Encrypt(password);
                }

                int newId;
                DB.ExecuteInsert(query, out newId, DB.NewDBParameter("@login", login),
                                                   DB.NewDBParameter("@name", name),
                                                   DB.NewDBParameter("@password", password),
                                                   DB.NewDBParameter("@blank", blank),
                                                   DB.NewDBParameter("@type", credtype),
                                                   DB.NewDBParameter("@hash", encryptionHash == null ? (object)DBNull.Value : encryptionHash));

                string id = "";
                // "Windows" links the credential to a domain, "All" to an IP address and
                // "uniquewin" to a Windows asset, each target taken from id or else newID. Any
                // other type creates the credential without a link and returns an empty id.
                if (context.Request["type"] == "Windows") // Domain
                {
                    id = context.Request["id"] ?? context.Request["newID"];

                    string query2 = "INSERT INTO tsysDomainCredentials(DomainName, CredID, Priority, IsWorkgroup) values(@p1,@p2,@p3,@p4)";
                    // Links made here get priority 500, and IsWorkgroup is fixed at 0.
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", newId), DB.NewDBParameter("@p3", 500), DB.NewDBParameter("@p4", 0)); //domain
                }
                else if (context.Request["type"] == "All")
                {
                    id = context.Request["id"] ?? context.Request["newID"];

                    string query2 = "INSERT INTO tsysuniqueipcredentials(IPAddress, CredID, Priority) values(@p1,@p2,@p3)";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", newId), DB.NewDBParameter("@p3", 500));
                }
                else if (context.Request["type"] == "uniquewin")
                {
                    id = context.Request["id"] ?? context.Request["newID"];

                    string query2 = "INSERT INTO tsysUniqueWindowsCredentials(AssetUnique, CredID) values(@p1,@p2)";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", newId));
                }

                
                // A successful reply has "new credential" in Emsg with Error false, plus one row:
                // id, type label, name, login and target.
                jsR.Emsg = "new credential";
                jsR.AddedRows.Add(new string[] { newId.ToString(), GetType(credtype), name, login, id });
            }
            catch (SqlException ex) //catch unique entry
            {
                // The message names Domain/Workgroup for Windows and IP address for any other
                // type. If the credential insert succeeded and only the link failed, the
                // credential row stays.
                string type1 = "";
                if (context.Request["type"] == "Windows")
                {
                    type1 = "Domain/Workgroup";
                }
                else
                {
                    type1 = "IP address";
                }
                jsR.Error = true;
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627) //unique key id
                {
                    jsR.Emsg = "This " + type1 + " already exists! \n Please enter a unique " + type1 + ".";
                }
                else
                {
                    jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex) //catch unique entry
            {
                string type2 = "";
                if (context.Request["type"] == "Windows")
                {
                    type2 = "Domain/Workgroup";
                }
                else
                {
                    type2 = "IP address";
                }
                jsR.Error = true;
                if (ex.Errors[0].NativeError == 25016) //unique key id
                {
                    jsR.Emsg = "This " + type2 + " already exists! \n Please enter a unique " + type2 + ".";
                }
                else
                {
                    jsR.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jsR.Error = true;
                jsR.Emsg = ex.Message;
            }

            // Runs whether or not an error was caught; SelectLoad refreshes once more after this
            // returns.
            UpdateController.Update(UpdateItem.CredentialMappings);
        }

        //Method to delete mapping
        private static void DeleteUniqueMapping()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jsR = new JsReturnObject();

            try
            {
                // id holds the IP range id, and DomainName holds the domain, address or asset;
                // type decides which one is used.
                string id = context.Request["id"];

                string DomainName = context.Request["DomainName"];

                // type is the kind label SelectLoad returns in its mapping rows, and each case
                // removes every link of its target. An unmatched label deletes nothing but still
                // logs and calls the controller.
                switch (context.Request["type"])
                {
                    case "Workgroup or Domain":
                        {
                            string query = "DELETE FROM tsysDomainCredentials WHERE DomainName=@p1";
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", DomainName));
                            break;
                        }
                    case "IP Address":
                        {
                            string query = "DELETE FROM tsysUniqueIPCredentials WHERE IPAddress=@id";
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@id", DomainName));
                            break;
                        }
                    case "IP Range":
                        {
                            string query = "DELETE FROM tsysIPRangeCredentials WHERE IPrangeID = @id";
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@id", id));
                            break;
                        }
                    case "Windows Computer":
                        {
                            string query = "DELETE FROM tsysUniqueWindowsCredentials WHERE  AssetUnique=@asun";
                            DB.ExecuteNonQuery(query, DB.NewDBParameter("@asun", DomainName));
                            break;
                        }
                }

                // The audit text always uses id, even for kinds that were deleted by DomainName.
                AuditLog.Log(AuditActionDelete, "Deleted mapping: '" + id + "'. (Credential mapping)", User.Current());
               
                // Ranges are passed to the controller by their id, and every other kind by
                // DomainName.
                CredentialMappingsController.RemoveMapping(context.Request["type"] == "IP Range" ? id : DomainName);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jsR.Error = true;
                jsR.Emsg = ex.Message;
            }
            // The result is written whether or not an error was caught.
            context.Response.Write(jsR.GetJson());
        } // end DeleteUniqueMapping
        #endregion CredentialMapping functions

        #region Import Csv Method
        /// <summary>
        /// Import from a csv file in radio
        /// </summary>
        private static void AddCredentialFromFile()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // The file arrives through the page's FileText upload control, so this only works as a
            // postback of that page.
            FileUpload inputFile = (FileUpload)page.FindControl("FileText");
            string strSQL = "";
            JsReturnObject jsR = new JsReturnObject();

            // Clearing the response first leaves only the JSON written at the end.
            context.Response.Clear();

            CredentialCipher encryption = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher();
            int? encryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

            Dictionary<int, List<string>> errors = new Dictionary<int, List<string>>();
            int addedLines = 0;
            // A missing or empty upload gets the size message below; no extension check or parsing
            // happens then.
            if (inputFile.PostedFile != null && inputFile.PostedFile.ContentLength > 0)
            {
                string fileExtension = System.IO.Path.GetExtension(inputFile.FileName).ToLower();

                try
                {
                    // The extension is lowercased before the check, so "Creds.CSV" is accepted.
                    if (fileExtension != ".csv")
                    {
                        strSQL += "Only file extensions .csv are allowed.";

                        throw new CustomException(strSQL, "");
                    }

                    using (Stream fileStream = inputFile.PostedFile.InputStream)
                    {
                        //parse csv
                        List<string[]> Lines = General.ParseCSV(fileStream, -1);

                        int iLineNo = 0;

                        // A file that parses to no lines skips validation, leaves errors empty and
                        // ends with "No valid rows detected.".
                        if (Lines.Count > 0)
                        {
                            //After parsing, the first line should contain the headers
                            //These should match the Header we sent out in the export

                            if (Lines[0][0].ToLower() != "credential name")
                                throw new CustomException("Missing column 'Credential Name'", "");

                            // The header needs these eight columns in this order, compared without
                            // case. A header with fewer fields throws IndexOutOfRangeException,
                            // which the outer catch turns into the generic format message.
                            if (Lines[0][1].ToLower() != "username")
                                throw new CustomException("Missing column 'Username'", "");

                            if (Lines[0][2].ToLower() != "password")
                                throw new CustomException("Missing column 'Password'", "");

                            if (Lines[0][3].ToLower() != "credential type")
                                throw new CustomException("Missing column 'Credential Type'", "");

                            if (Lines[0][4].ToLower() != "authentication type (snmpv3)")
                                throw new CustomException("Missing column 'Authentication type (SNMPv3)'", "");

                            if (Lines[0][5].ToLower() != "privacy type (snmpv3)")
                                throw new CustomException("Missing column 'Privacy type (SNMPv3)'", "");

                            if (Lines[0][6].ToLower() != "encryption (snmpv3)")
                                throw new CustomException("Missing column 'Encryption (SNMPv3)'", "");

                            if (Lines[0][7].ToLower() != "ssh key (ssh certificate)")
                                throw new CustomException("Missing column 'SSH Key (SSH Certificate)'", "");

                            // All existing names are loaded once and lowercased. Accepted names
                            // from the file are added as they pass, so "Router" in the table or
                            // earlier in the file rejects a later "router".
                            List<string> rows = DB.ExecuteDataset("SELECT Credname FROM tsysCredentials").AsEnumerable().Select(b => b.Field<string>("Credname").ToLower()).ToList();

                            foreach (string[] arSplit in Lines)
                            {
                                iLineNo++;
                                // The first pass only validates. Nothing is inserted, and each
                                // failing line records its messages.
                                if (iLineNo != 1)
                                {
                                    strSQL = "";
                                    string[] importRow = new string[6];
                                    string credname = "";
                                    string username = "";
                                    int credtype = 0;
                                    int flags = 0;

                                    List<string> error = new List<string>();

                                    // If line is completely empty, skip the line
                                    string strLine = string.Join("", arSplit).Trim();

                                    // A line whose fields join to whitespace only is skipped in
                                    // both passes.
                                    if (!string.IsNullOrEmpty(strLine))
                                    {
                                        if (arSplit.Length < 1 || arSplit[0].Trim() == "")
                                        {
                                            error.Add("Missing credential name.");
                                        }

                                        if (arSplit.Length < 2 || arSplit[1].Trim() == "")
                                        {
                                            error.Add("Missing username.");
                                        }

                                        if (arSplit.Length < 3 || arSplit[2].Trim() == "")
                                        {
                                            error.Add("Missing password.");
                                        }
                                    }

                                    // A line with exactly three fields and no other error still
                                    // needs a credential type column.
                                    if (error.Count == 0 && arSplit.Length <= 3 && !string.IsNullOrEmpty(strLine))
                                    {
                                        error.Add("Missing credential type.");
                                    }

                                    // The further checks need the type column; a line that already
                                    // has errors skips them.
                                    if (error.Count == 0 && arSplit.Length > 3)
                                    {
                                        // Check credential name for duplicates
                                        try
                                        {
                                            if (rows.Contains(arSplit[0].ToLower()))
                                            {
                                                error.Add("Credential name already in use.");
                                            }
                                            else
                                            {
                                                rows.Add(arSplit[0].ToLower());
                                            }

                                            // Type names are matched without case. Anything else
                                            // is an error and leaves credtype at 0.
                                            switch (arSplit[3].ToLower())
                                            {
                                                case "windows": credtype = 1; break;
                                                case "snmp": credtype = 2; break;
                                                case "ssh": credtype = 3; break;
                                                case "vmware": credtype = 4; break;
                                                case "snmp(v3)": credtype = 5; break;
                                                case "ssh certificate": credtype = 6; break;
                                                default: error.Add("Invalid credential type."); break;
                                            }

                                            if (credtype == (int)CredentialType.SNMPv3)
                                            {
                                                // Only the first character of the authentication
                                                // column counts: a value starting with "m" adds 1
                                                // and one starting with "s" adds 2. An empty column
                                                // throws IndexOutOfRangeException, which the catch
                                                // below records as this line's error.
                                                switch (arSplit[4].ToLower()[0])
                                                {
                                                    case 'm': flags++; break;
                                                    case 's': flags += 2; break;
                                                }

                                                // Privacy adds 16 to 96 by name. Example: an
                                                // authentication value starting with "s" plus
                                                // "aes128" gives 2 + 48 = 50.
                                                switch (arSplit[5].ToLower())
                                                {
                                                    case "none": flags += 16; break;
                                                    case "des": flags += 32; break;
                                                    case "aes128": flags += 48; break;
                                                    case "aes192": flags += 64; break;
                                                    case "aes256": flags += 80; break;
                                                    case "tripledes": flags += 96; break;
                                                }

                                                // The result is discarded; if Encrypt throws, the
                                                // catch below records the message as a line error.
                                                encryption.Encrypt(arSplit[6]);

                                                // Flags stay 0 only when neither column matched a
                                                // known value.
                                                if (flags == 0)
                                                {
                                                    error.Add("No flags, or an incorrect number of flags have been set.");
                                                }
                                            }
                                            else
                                            {
                                                flags = 0;
                                            }
                                            // SSH certificates need a key in the eighth column; a
                                            // row with fewer than eight fields throws here and is
                                            // reported as a line error.
                                            if (credtype == (int)CredentialType.SSHCertificate)
                                            {
                                                if (arSplit[7] != "")
                                                    encryption.Encrypt(arSplit[7]); //validate password
                                                else
                                                    error.Add("No SSHKey has been provided.");
                                            }
                                            else
                                            {
                                                if (arSplit[2] == "")
                                                    error.Add("Password is missing.");
                                            }


                                            credname = arSplit[0];
                                            username = arSplit[1];

                                            if (arSplit[2] != "")
                                            {
                                                encryption.Encrypt(arSplit[2]); //validate password
                                            }

                                            if (credname == "" || (username == "" && credtype != (int)CredentialType.SNMP))
                                            {
                                                error.Add("Information is missing.");
                                            }

                                            importRow[0] = GetType(credtype);
                                            importRow[1] = credname;
                                            importRow[2] = username;
                                        }
                                        catch (Exception ex)
                                        {
                                            error.Add(ex.Message);
                                        }
                                    }

                                    // Each line keeps all its messages, which are joined by spaces
                                    // in the final report.
                                    if (error.Count > 0)
                                    {
                                        errors.Add(iLineNo, error);
                                    }
                                }
                            }

                            // A file with only the header row is rejected once validation has run.
                            if (Lines.Count < 2)
                            {
                                throw new CustomException("There are no valid entries in this file.", "");
                            }
                        }

                        // Rows are inserted only when no line had an error, so one bad line stops
                        // the whole import.
                        if (errors.Count == 0)
                        {
                            iLineNo = 0;
                            foreach (string[] arSplit in Lines)
                            {
                                iLineNo++;
                                if (iLineNo != 1)
                                {
                                    // If line is completely empty, skip the line
                                    string strLine = string.Join("", arSplit).Trim();

                                    if (!string.IsNullOrEmpty(strLine))
                                    {

                                        string[] importRow = new string[6];
                                        string credname = "";
                                        string username = "";
                                        string password = "";
                                        int credtype = 0;
                                        int flags = 0;
                                        bool blank = false;
                                        string password2 = "";
                                        string sshPrivateKey = "";

                                        // The second pass repeats the type and flag mapping from
                                        // the already validated columns, now keeping the encrypted
                                        // results.
                                        switch (arSplit[3].ToLower())
                                        {
                                            case "windows": credtype = 1; break;
                                            case "snmp": credtype = 2; break;
                                            case "ssh": credtype = 3; break;
                                            case "vmware": credtype = 4; break;
                                            case "snmp(v3)": credtype = 5; break;
                                            case "ssh certificate": credtype = 6; break;
                                        }

                                        if (credtype == (int)CredentialType.SNMPv3)
                                        {
                                            switch (arSplit[4].ToLower()[0])
                                            {
                                                case 'm': flags++; break;
                                                case 's': flags += 2; break;
                                            }

                                            switch (arSplit[5].ToLower())
                                            {
                                                case "none": flags += 16; break;
                                                case "des": flags += 32; break;
                                                case "aes128": flags += 48; break;
                                                case "aes192": flags += 64; break;
                                                case "aes256": flags += 80; break;
                                                case "tripledes": flags += 96; break;
                                            }

                                            // The seventh column becomes Password2 and is
                                            // encrypted even when empty.
                                            password2 = encryption.Encrypt(arSplit[6]);
                                        }
                                        else
                                        {
                                            flags = 0;
                                            password2 = "";
                                        }
                                        // The SSH key is stored encrypted in this path; for other
                                        // types SSHKey is the empty string.
                                        if (credtype == (int)CredentialType.SSHCertificate)
                                        {
                                            if (arSplit[7] != "")
                                                sshPrivateKey = encryption.Encrypt(arSplit[7]);
                                        }
                                        else
                                        {
                                            blank = false;
                                            sshPrivateKey = "";
                                        }

                                        credname = arSplit[0];
                                        username = arSplit[1];

                                        // An empty password column stores an empty Password with
                                        // Blank set to 1.
                                        if (arSplit[2] != "")
                                        {
                                            password = encryption.Encrypt(arSplit[2]);
                                            blank = false;
                                        }
                                        else
                                        {
                                            password = "";
                                            blank = true;
                                        }


                                        // Values are HTML-encoded before going into the response
                                        // rows. Slots 3 and 5 stay null, and slot 4 receives the
                                        // new id.
                                        importRow[0] = HttpUtility.HtmlEncode(GetType(credtype));
                                        importRow[1] = HttpUtility.HtmlEncode(credname);
                                        importRow[2] = HttpUtility.HtmlEncode(username);

                                        string insertq = "INSERT INTO tsysCredentials(Credname,Username,Password,Credtype,Blank, Flags, Password2, SSHKey, KeyHash) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@hash)";
                                        int newId;
                                        // Each row is inserted on its own, so a failure partway
                                        // through leaves earlier rows stored and returns the outer
                                        // catch's message.
                                        DB.ExecuteInsert(insertq, out newId, DB.NewDBParameter("@p1", credname),
                                                                             DB.NewDBParameter("@p2", username),
                                                                             DB.NewDBParameter("@p3", password),
                                                                             DB.NewDBParameter("@p4", credtype),
                                                                             DB.NewDBParameter("@p5", blank ? 1 : 0),
                                                                             DB.NewDBParameter("@p6", flags),
                                                                             DB.NewDBParameter("@p7", password2),
                                                                             DB.NewDBParameter("@p8", sshPrivateKey),
                                                                             DB.NewDBParameter("@hash", encryptionHash == null ? (object)DBNull.Value : encryptionHash));

                                        importRow[4] = newId.ToString();

                                        jsR.AddedRows.Add(importRow);
                                        addedLines++;
                                    }
                                }
                            }
                            // On success Emsg carries the number of inserted rows as text, for
                            // example "3".
                            if (addedLines > 0)
                            {
                                AuditLog.Log(AuditActionEdit, "Imported credentials from file '" + inputFile.FileName + "'. (Credentials)", User.Current());
                                jsR.Emsg = addedLines.ToString();
                            }
                            else
                            {
                                jsR.Error = true;
                                jsR.Emsg = "No valid rows detected.";
                            }
                        }
                        else
                        {
                            jsR.Error = true;

                            jsR.Emsg = "The following rows gave an error:<br/><br/>";
                            foreach (var item in errors)
                            {
                                jsR.Emsg = jsR.Emsg + "<br/>" + item.Key + ": " + string.Join(" ", item.Value);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    jsR.Error = true;
                    jsR.Emsg = "Could not process this file. The file might not have the correct format or have no correct entries.";

                    // A CustomException replaces the generic text with its own message; other
                    // exceptions keep the generic text and are logged.
                    if (ex.GetType() == typeof(CustomException))
                        jsR.Emsg = "<br/>" + ex.Message;
                    else
                        ErrorLogging.LogToFile(ex);
                }
            }
            else
            {
                jsR.Error = true;
                // The message quotes Application["MaxFileSize"], but this method compares no size
                // against it.
                jsR.Emsg = "Filesize has to be between 0MB and " + context.Application["MaxFileSize"] + "MB.";
            }

            // Written once at the end, whatever the outcome.
            context.Response.Write(jsR.GetJson());
        }
        #endregion
    }//end Credentialsactions
}//end namespace
