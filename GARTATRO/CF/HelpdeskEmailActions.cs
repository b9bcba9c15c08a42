using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using Rebex.Net;
using Vereyon.Web;
using Convert = System.Convert;

namespace GARTATRO.CF
{
    /// <summary>
    /// Holds no fields. The request handlers take all per-request input from HttpContext.Current,
    /// so they only work while an ASP.NET request whose handler is a System.Web.UI.Page is running.
    /// </summary>
    public class HelpdeskEmailActions
    {
        /// <summary>
        /// Uses the page-event signature, but sender and e are not read. The action comes from the
        /// HttpRequest indexer, which searches the query string, form, cookies and server variables
        /// in that order, so the action may arrive by any of these routes. An action that matches
        /// no case falls through, and nothing is written to the response.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            // The cast to Page throws InvalidCastException when the current handler is not a Page.
            // This happens before the role check, and Load has no catch around it.
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            // request holds the HttpContext itself, not the HttpRequest; the switch reads its
            // Request indexer.
            var request = HttpContext.Current;
            // Runs before dispatch, so every action below is preceded by the EditConfiguration
            // check. This includes the read-only list queries and the file download.
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            // A string switch matches ordinally and is case-sensitive. testemailaccounts,
            // testemailaccount and testEmailSettings are therefore three separate actions, and
            // CHKtbltemplates must keep its upper-case prefix.
            switch (request.Request["action"])
            {
                // Form-driven add and edit actions run only on postback, and a plain GET with such
                // an action writes nothing. Delete, inline-edit and toggle actions below run on
                // any request.
                case "addemailaccount":
                    if (page.IsPostBack)
                    {
                        AddEmailAccount();
                        // Runs after the handler has written its JSON. It follows every action
                        // that changes accounts: add, edit, delete, inline rename and default
                        // change.
                        WS.HelpdeskActions.SetMailServerErrors();
                    }
                    break;
                case "deleteemailaccount":
                    DeleteEmailAccount();
                    WS.HelpdeskActions.SetMailServerErrors();
                    break;
                case "editemailaccount":
                    if (page.IsPostBack)
                    {
                        EditEmailAccount();
                        WS.HelpdeskActions.SetMailServerErrors();
                    }
                    break;
                // emailaccounts routes to the inline display-name rename, which changes no other
                // account column.
                case "emailaccounts":
                    ChangeEmailAccount();
                    WS.HelpdeskActions.SetMailServerErrors();
                    break;
                case "editsetting":
                    EditSetting();
                    break;
                case "addfilter":
                    AddFilter();
                    break;
                case "deletefilter":
                    DeleteFilter();
                    break;
                case "editfilter":
                    EditFilter();
                    break;
                case "testemailaccounts":
                    TestEmailAccounts();
                    break;
                // testEmailSettings only empties lasttried on every account and writes no response
                // body.
                case "testEmailSettings":
                    TestEmailSettings();
                    break;
                case "changedefaultaccount":
                    ChangeDefaultAccount();
                    WS.HelpdeskActions.SetMailServerErrors();
                    break;
                case "tbltemplates":
                case "tbltemplates2":
                    ReplyMailDetails();
                    break;
                case "changetemplatetext":
                    if (page.IsPostBack)
                    {
                        ReplyMailDetailsChange();
                    }
                    break;
                case "changetemplatetextin":
                    if (page.IsPostBack)
                    {
                        TemplateDetailsUpdate();
                    }
                    break;
                case "addtemplate":
                    if (page.IsPostBack)
                    {
                        TemplateDetailsAdd();
                    }
                    break;
                case "deltemplate":
                    TemplateDetailsRemove();
                    break;
                // These three lookups return types, states and priorities that templates of the
                // requested reply type do not yet cover.
                case "typesnotinstate":
                    GetTicketTypesNotInState();
                    break;
                case "unfilledstates":
                    GetUnfilledStates();
                    break;
                case "CHKtbltemplates":
                    AlterReplyMailDetails();
                    break;
                case "prioritynotused":
                    GetPriorityNotInTypesAndState();
                    break;
                // The download action writes a file body or a bare 404 status instead of JSON.
                case "getemailtemplateattachment":
                    DownLoadFile();
                    break;
                // The singular testemailaccount connects live with the settings posted from the
                // form. testemailaccounts, in the earlier case, only reports the stored results
                // for all accounts.
                case "testemailaccount":
                    EmailAccountTest();
                    break;
                case "addrule":
                    if (page.IsPostBack)
                    {
                        AddRule();
                    }
                    break;
                case "getdata":
                    GetData();
                    break;
                case "deleterule":
                    DeleteRule();
                    break;
                case "tbldispatching":
                    TableDispatching();
                    break;
                case "editrule":
                    if (page.IsPostBack)
                    {
                        EditRule();
                    }
                    break;
                case "dispatchingsort":
                    DispatchingSort();
                    break;
                case "CHKtbldispatching":
                    AlterDispatching();
                    break;
                case "addautomaticclose":
                    if (page.IsPostBack)
                    {
                        AddAutomaticClose();
                    }
                    break;
                case "autoclosechange":
                    AlterAutomaticCloseDetails();
                    break;
                case "alterautoclosetypes":
                    if (page.IsPostBack)
                    {
                        AlterAutomaticClose();
                    }
                    break;
                case "deleteautomaticclose":
                    DeleteAutomaticClose();
                    break;
                // actypesnotinstate and acunfilledstates query the automatic closing rule tables
                // instead of the template tables.
                case "actypesnotinstate":
                    GetATicketTypesNotInState();
                    break;
                case "acunfilledstates":
                    GetATUnfilledStates();
                    break;
            }
        }

        /// <summary>
        /// Creates a mail account from the add form. It reads every field first and keeps only
        /// distinct aliases. It then throws a CustomException if an alias or the address clashes
        /// with stored account addresses, stored aliases or a help desk user's e-mail, if required
        /// incoming or outgoing fields are blank, or if folder names repeat. Only after all checks
        /// pass does it insert the account, then insert its aliases keyed by the new accountid, and
        /// return one eight-cell HTML row for the accounts table.
        /// </summary>
        private static void AddEmailAccount()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var jsRes = new JsReturnObject();
            try
            {
                // The cipher and the key hash both come from the CredentialEncryption entry in
                // Application state. If that entry is missing, the cast yields null and GetCipher
                // throws NullReferenceException, which the catch returns as an error and logs.
                var encrypter = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher();
                // Stored next to the encrypted passwords as PasswordKeyHash. A null hash is
                // written as DBNull in the insert.
                int? encryptedKeyHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

                string SMTPserver = context.Request["SMTPserver"];
                string mailserver = context.Request["mailserver"];
                // Trim is called directly, so address and displayname must be posted. A missing
                // field throws NullReferenceException, which is logged and returned as the error
                // message.
                string address = context.Request["address"].Trim();
                string displayname = context.Request["displayname"].Trim();
                // int.Parse throws FormatException for a missing or non-numeric ssl value. The
                // same holds for protocol, protocol2 and ssl2 below, so these four fields are
                // required even when their direction is switched off.
                int sslOut = int.Parse(context.Request["ssl"]);
                // An HTML checkbox posts 'on' when ticked and is absent when not. The
                // null-coalesce turns an absent field into 0 instead of failing the comparison.
                int authentication = (context.Request["authentication"] ?? "") == "on" ? 1 : 0;
                string username = context.Request["username"] ?? "";
                string password = context.Request["password"] ?? "";
                // Ports use TryParse, so a blank or non-numeric port becomes 0 instead of
                // throwing. The required-field checks below then reject a 0 port for the
                // directions and protocols that need one.
                var SMTPport = 0;
                int.TryParse(context.Request["SMTPport"], out SMTPport);
                var serverport = 0;
                int.TryParse(context.Request["serverport"], out serverport);
                int protocol = int.Parse(context.Request["protocol"]);
                int protocolOutgoing = int.Parse(context.Request["protocol2"]);
                // A missing folder field becomes an empty string, which the incoming-mail check
                // treats as not filled in.
                string inboxfolders = (context.Request["inboxfolders"] ?? "").Trim();
                string archivefolder = (context.Request["archivefolder"] ?? "").Trim();

                string ignoredfolder = (context.Request["ignoredfolder"] ?? "").Trim();
                // On the add form the outgoing settings carry the suffix 2: ssl2, authentication2,
                // username2, password2 and protocol2.
                int sslOutgoing = int.Parse(context.Request["ssl2"]);
                int authenticationOutgoing = (context.Request["authentication2"] ?? "") == "on" ? 1 : 0;
                string usernameOutgoing = context.Request["username2"] ?? "";
                string passwordOutgoing = context.Request["password2"] ?? "";
                // These two flags switch off a direction. They decide which required-field block
                // below runs and feed the final check that at least one direction stays on.
                int noincomingmail = (context.Request["noincomingmail"] ?? "") == "on" ? 1 : 0;
                int nooutgoingmail = (context.Request["nooutgoingmail"] ?? "") == "on" ? 1 : 0;


                // An absent aliasteller defaults to 0, so slot 0 is still read. The loop below is
                // inclusive: aliasteller 3 reads aliasemail0 through aliasemail3, which is four
                // slots, and slots that arrive empty are skipped.
                int aliasCount = int.Parse(context.Request["aliasteller"] ?? "0");
                // An anonymous object that groups the posted values. Its properties are read-only,
                // but the aliases list it holds is filled below. Each entry is a two-element
                // array: display name first, then address.
                var newEmailAccount = new
                {
                    SMTPserver,
                    mailserver,
                    address,
                    displayname,
                    sslOut,
                    authentication,
                    username,
                    password,
                    SMTPport,
                    serverport,
                    protocol,
                    protocolOutgoing,
                    inboxfolders,
                    archivefolder,
                    ignoredfolder,
                    sslOutgoing,
                    authenticationOutgoing,
                    usernameOutgoing,
                    passwordOutgoing,
                    noincomingmail,
                    nooutgoingmail,
                    aliases = new List<string[]>()

                };

                for (var i = 0; i <= aliasCount; i++)//aliasteller is het hoogste id
                {
                    var emailaddress = context.Request["aliasemail" + i];
                    var aliasName = context.Request["aliasemailname" + i];
                    // An alias is kept only if it is non-empty, differs from the account's own
                    // address and is not already in the list, all compared trimmed and
                    // case-insensitively. If one slot holds 'Info ' and a later slot holds 'info',
                    // the later slot is dropped and the first spelling is kept.
                    if (!string.IsNullOrEmpty(emailaddress) && newEmailAccount.address.ToLowerInvariant() != emailaddress.ToLowerInvariant().Trim() && newEmailAccount.aliases.Where(x => x[1].ToLowerInvariant().Trim() == emailaddress.ToLowerInvariant().Trim()).ToList().Count == 0)
                    {
                        // A blank alias name falls back to the account's display name. The stored
                        // alias address is trimmed but keeps the case it was typed in.
                        newEmailAccount.aliases.Add(new[] { string.IsNullOrEmpty(aliasName) ? displayname : aliasName.Trim(), emailaddress.Trim() });
                    }
                }
                // Every stored account address, with nothing excluded because the new account is
                // not inserted yet. The same list is reused below for the check on the account's
                // own address.
                List<string> emailAccountAddresses = DB.ExecuteDataset("SELECT address FROM htblemailaccounts").AsEnumerable().Select(p => p[0].ToString()).ToList();
                // Finds stored account addresses that equal one of the new aliases after both
                // sides are trimmed and lower-cased. The error message lists the stored spellings,
                // not the typed ones.
                List<string> aliasesInUse = emailAccountAddresses.Where(p => newEmailAccount.aliases.Select(a => a[1].ToLowerInvariant().Trim()).Contains(p.ToLowerInvariant().Trim())).ToList();
                if (aliasesInUse.Count > 0)
                {
                    throw new CustomException("The following aliases are in use as an E-mail account address: <ul><li>" + string.Join("</li><li>", aliasesInUse) + "</li></ul>");
                }
                // Stored aliases are trimmed as they are read, so the comparison on the next line
                // only needs to lower-case them.
                List<string> emailAccountAliases = DB.ExecuteDataset("SELECT email FROM htblemailaccountaliases").AsEnumerable().Select(p => p[0].ToString().Trim()).ToList();
                List<string> aliasesAlreadyInUse = emailAccountAliases.Where(p => newEmailAccount.aliases.Select(a => a[1].ToLowerInvariant().Trim()).Contains(p.ToLowerInvariant())).ToList();
                if (aliasesAlreadyInUse.Count > 0)
                {
                    throw new CustomException("The following aliases are already in use: <ul><li>" + string.Join("</li><li>", aliasesAlreadyInUse) + "</li></ul>");
                }
                // The account's own address, trimmed at input, must not match another account's
                // address or any stored alias. These checks run after the alias checks, so when
                // both kinds of clash exist the alias clash is reported.
                if (emailAccountAddresses.Any(p => newEmailAccount.address.ToLowerInvariant() == p.ToLowerInvariant().Trim()))
                {
                    throw new CustomException("The new E-mail account's E-mail address is already in use by another E-mail account.");
                }
                if (emailAccountAliases.Any(p => newEmailAccount.address.ToLowerInvariant() == p.ToLowerInvariant()))
                {
                    throw new CustomException("The new E-mail account's E-mail address is already in use as an alias.");
                }

                // The first account ever added becomes the default: defaultAccount is 1 only when
                // the account table has no rows at all.
                var defaultAccount = DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts").Rows.Count == 0 ? 1 : 0;
                // The name query supplies the user name for the message, while the second query
                // decides whether to reject. Both filter on the same email value, so when the
                // second finds a row the first has one too, and Rows[0] below is present.
                string sql = "SELECT name FROM htblusers WHERE email = @email";
                DataTable users = DB.ExecuteDataset(sql, DB.NewDBParameter("@email", newEmailAccount.address));
                sql = "SELECT email FROM htblusers WHERE email = @email";

                if (DB.ExecuteDataset(sql, DB.NewDBParameter("@email", newEmailAccount.address)).Rows.Count > 0)
                {
                    // The whole message is HTML-encoded because it carries the posted address and
                    // a stored user name.
                    throw new CustomException(HttpUtility.HtmlEncode("Help desk e-mail address " + newEmailAccount.address + " is also assigned to helpdesk user " + users.Rows[0]["name"] + ", which can lead to issues. Please either choose a different help desk e-mail address or change the assigned e-mail address of user " + users.Rows[0]["name"] + " under Configuration\\User Access & Roles."));
                }

                // With incoming mail on, the server and all three folder fields are required, and
                // so is a non-zero server port unless protocol is 3. For example, protocol 3 with
                // a blank serverport passes, while any other protocol value with the same blank
                // port fails.
                if (newEmailAccount.noincomingmail == 0)
                {
                    if (mailserver == "" || (protocol != 3 && newEmailAccount.serverport == 0) || inboxfolders == "" || archivefolder == "" || ignoredfolder == "")
                    {
                        throw new CustomException("Not all <u>incoming</u> mail fields are filled in.");
                    }
                }
                // With outgoing mail on, SMTPserver is required, and SMTPport must be non-zero
                // unless protocolOutgoing is 2.
                if (newEmailAccount.nooutgoingmail == 0)
                {
                    if (SMTPserver == "" || (protocolOutgoing != 2 && newEmailAccount.SMTPport == 0))
                    {
                        throw new CustomException("Not all <u>outgoing</u> mail fields are filled in.");
                    }
                }
                // At least one direction must remain. Both servers empty, or both directions
                // switched off, is rejected even after the blocks above have passed.
                if ((mailserver == "" && SMTPserver == "") || (newEmailAccount.noincomingmail == 1 && newEmailAccount.nooutgoingmail == 1))
                {
                    throw new CustomException("Incoming <u>or</u> outgoing E-mail settings need to be filled in.");
                }


                // Inbox folders form a semicolon list. Empty entries are dropped, then each entry
                // is trimmed and lower-cased. 'Inbox; inbox;Support' gives inbox, inbox, support:
                // three entries but only two distinct, so the request fails.
                string[] inboxfolder = inboxfolders.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                var folders = inboxfolder.Select(x => x.Trim().ToLowerInvariant()).ToArray();
                if (folders.Distinct().Count() != folders.Count())
                {
                    throw new CustomException("Inbox folders should have different names.");
                }
                // Archive and ignored folder names were trimmed at input and are lower-cased here
                // to match the list. With incoming mail on they cannot be empty, so an empty name
                // only reaches these checks when incoming mail is off.
                if (folders.Contains(archivefolder.ToLowerInvariant()))
                {
                    throw new CustomException("Archive folder and inbox folder(s) should have different names.");
                }
                if (folders.Contains(ignoredfolder.ToLowerInvariant()))
                {
                    throw new CustomException("Ignored folder and inbox folder(s) should have different names.");
                }
                // The archivefolder != "" guard stops two empty names from counting as equal when
                // incoming mail is off.
                if (archivefolder != "" && archivefolder.ToLowerInvariant() == ignoredfolder.ToLowerInvariant())
                {
                    throw new CustomException("Archive folder and ingnored folder should have different names.");
                }

                // Column mapping to keep in mind: the form field ssl (held in sslOut) goes to
                // sslincoming, ssl2 goes to ssloutgoing, and ignoredfolder is stored in the
                // trashfolder column. [default] takes defaultAccount from above.
                string q = "INSERT INTO htblemailaccounts(SMTPserver, incomingmailserver, address,displayname,sslincoming, authenticationincoming, usernameincoming, passwordincoming, SMTPport, " +
                                       "serverport, [default], protocol, inboxfolders, archivefolder, trashfolder, PasswordKeyHash, ssloutgoing, authenticationoutgoing, usernameoutgoing, " +
                                       "passwordoutgoing, noincoming, nooutgoing, protocoloutgoing) " +
                                       "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@hash,@p17,@p18,@p19,@p20,@p21,@p22, @protocolOutgoing)";
                int accountid;
                // Each password is encrypted with the current cipher unless it is empty, in which
                // case an empty string is stored. accountid receives the new row's id and keys the
                // alias rows inserted next.
                DB.ExecuteInsert(q, out accountid, DB.NewDBParameter("@p1", SMTPserver), DB.NewDBParameter("@p2", mailserver), DB.NewDBParameter("@p3", address), DB.NewDBParameter("@p4", displayname), DB.NewDBParameter("@p5", sslOut), DB.NewDBParameter("@p6", authentication), DB.NewDBParameter("@p7", username), DB.NewDBParameter("@p8", (password == "" ? "" : encrypter.Encrypt(password))), DB.NewDBParameter("@p9", SMTPport), DB.NewDBParameter("@p10", serverport), DB.NewDBParameter("@p11", defaultAccount), DB.NewDBParameter("@p12", protocol), DB.NewDBParameter("@p13", inboxfolders), DB.NewDBParameter("@p14", archivefolder), DB.NewDBParameter("@p15", ignoredfolder), DB.NewDBParameter("@hash", encryptedKeyHash ?? (object)DBNull.Value), DB.NewDBParameter("@p17", sslOutgoing), DB.NewDBParameter("@p18", authenticationOutgoing), DB.NewDBParameter("@p19", usernameOutgoing), DB.NewDBParameter("@p20", (passwordOutgoing == "" ? "" : encrypter.Encrypt(passwordOutgoing))), DB.NewDBParameter("@p21", noincomingmail), DB.NewDBParameter("@p22", nooutgoingmail), DB.NewDBParameter("@protocolOutgoing", protocolOutgoing));

                // Aliases are inserted one statement per alias, after the account row exists.
                foreach (var alias in newEmailAccount.aliases)
                {
                    const string q2 = "INSERT htblemailaccountaliases (accountid, displayname, email) VALUES (@accountid, @displayname, @email)";
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@accountid", accountid), DB.NewDBParameter("@displayname", alias[0]), DB.NewDBParameter("@email", alias[1]));
                }

                AuditLog.Log(2, "Added new 'E-mail account' with displayname '" + displayname + "'. (E-mail account)", displayname, User.Current());
                // Eight cells for the client table: the id, the display name, three spinner
                // images, the online icon, the edit link carrying the id in rel, and the
                // translation link carrying it in data-id.
                var newrowdata = new[] { accountid.ToString(), displayname, "<img alt=\"\" src=\"" + General.PathPrefix() + "img/spinnerSmall.gif\"/>", "<img alt=\"\" src=\"" + General.PathPrefix() + "img/spinnerSmall.gif\"/>", "<img alt=\"\" src=\"" + General.PathPrefix() + "img/spinnerSmall.gif\"/>", "<img src=\"" + General.PathPrefix() + "images/online.png\" style=\"margin: 0 auto;\"/>", "<a href=\"#\" class=\"editemailaccount\" rel=\"" + accountid + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\"/></a>", "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"emailaccount\" data-id=\"" + accountid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>" };
                //Deactivate first run
                DB.ExecuteNonQuery("UPDATE htblsetup SET firstrun = 1");
                General.RefreshStats();

                UpdateController.Update(UpdateItem.HelpDeskMailConfig);
                jsRes.AddedRows.Add(newrowdata);
                // Cleared only on the success path, so a rejected add leaves the cached
                // filtermailregex as it was.
                context.Application["filtermailregex"] = null;
            }
            catch (Exception ex)
            {
                // GetType() is compared exactly, so a subclass of CustomException is still logged.
                // CustomException is the type the validation messages above are thrown with.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            // Written on both paths: either the added row, or Error set together with Emsg.
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Deletes one account by accountid. The default account may only be deleted when it is the
        /// last one. After the delete, if no row still has [default] = 1, one remaining account is
        /// promoted. Example: with three accounts, deleting the default fails; with a single
        /// account that is the default, it is deleted and, since no rows remain, nothing is
        /// promoted.
        /// </summary>
        private static void DeleteEmailAccount()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var jsRes = new JsReturnObject();
            var context = HttpContext.Current;
            try
            {
                // accountid must parse as an integer. A bad value is returned as an error and
                // logged.
                int accountid = int.Parse(context.Request["accountid"]);
                string q = "SELECT displayname, [default] FROM htblemailaccounts where accountid=@p1";
                DataTable dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", accountid));
                // Rows[0] throws IndexOutOfRangeException when the id does not exist, so an
                // unknown id becomes an error response before anything is deleted.
                string accountname = dt.Rows[0]["displayname"].ToString();

                if (Utils.FixDbNull<bool>(dt.Rows[0]["default"]) && DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts").Rows.Count > 1)
                {
                    // This is a plain Exception, not a CustomException, so the catch also writes
                    // this refusal to the error log file.
                    throw new Exception("Cannot delete the default E-mail account");
                }

                q = "DELETE FROM htblemailaccounts WHERE accountid=@p1";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", accountid));

                AuditLog.Log(3, "Deleted E-mail account with display name: '" + accountname + "'.(E-mail account)", accountname, User.Current());

                // Promotion runs whenever no default remains. That also covers deleting a
                // non-default account from a table that had no default before.
                if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE [default] = 1").Rows.Count == 0)
                {
                    // TOP 1 has no ORDER BY, so the account that becomes default is whichever
                    // remaining row the server returns first.
                    DataTable newDefault = DB.ExecuteDataset("SELECT TOP 1 accountid FROM htblemailaccounts");
                    if (newDefault.Rows.Count > 0)
                    {
                        q = "UPDATE htblemailaccounts SET [default] = 1 WHERE accountid = @p1";
                        DB.ExecuteDataset(q, DB.NewDBParameter("@p1", newDefault.Rows[0][0]));
                    }
                }
                UpdateController.Update(UpdateItem.HelpDeskMailConfig);
                // Reset once the account set has changed; this line is not reached when the delete
                // fails.
                context.Application["filtermailregex"] = null;
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Updates an existing account from the edit form, whose fields carry suffixed names such
        /// as mailserver2, ssl3 and protocol4. The required-field, folder and clash checks repeat
        /// AddEmailAccount's, but the clash queries skip this account's own address and aliases. A
        /// password left as the masked value '*****' keeps the stored ciphertext, and aliases are
        /// deleted and reinserted from the form. The response row holds the display name and the
        /// alterpassword flag.
        /// </summary>
        private static void EditEmailAccount()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();

            try
            {
                // Cipher and key hash come from Application state as in AddEmailAccount. The key
                // hash is written only when the incoming password is retyped.
                var encrypter = ((CredentialEncryption)context.Application["CredentialEncryption"]).GetCipher();
                int? encryptedKeyHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;

                int id = int.Parse(context.Request["id"]);
                string SMTPserver = context.Request["SMTPserver2"];
                string mailserver = context.Request["mailserver2"];
                string address = context.Request["address2"].Trim();
                string displayname = context.Request["displayname2"].Trim();
                // Suffixes differ from the add form: ssl3 and protocol3 feed the incoming
                // settings, ssl4 and protocol4 the outgoing ones. int.Parse makes all four
                // required.
                int sslOut = int.Parse(context.Request["ssl3"]);
                int authentication = (context.Request["authentication3"] ?? "") == "on" ? 1 : 0;
                string username = context.Request["username3"] ?? "";
                string password = context.Request["password3"] ?? "";

                int SMTPport = 0;
                int.TryParse(context.Request["SMTPport2"], out SMTPport);
                int serverport = 0;
                int.TryParse(context.Request["serverport2"], out serverport);
                int protocol = int.Parse(context.Request["protocol3"]);
                int protocolOutgoing = int.Parse(context.Request["protocol4"]);
                string inboxfolders = (context.Request["inboxfolders2"] ?? "").Trim();
                string archivefolder = (context.Request["archivefolder2"] ?? "").Trim();
                string ignoredfolder = (context.Request["ignoredfolder2"] ?? "").Trim();
                int sslOutgoing = int.Parse(context.Request["ssl4"]);
                int authenticationOutgoing = (context.Request["authentication4"] ?? "") == "on" ? 1 : 0;
                string usernameOutgoing = context.Request["username4"] ?? "";
                string passwordOutgoing = context.Request["password4"] ?? "";
                // '0' when either password field still holds the masked value '*****', and '1'
                // only when both were retyped. Changing the incoming password while leaving
                // outgoing at '*****' yields '0'.
                string alterpassword = (password == "*****" || passwordOutgoing == "*****") ? "0" : "1";


                int noincomingmail = (context.Request["noincomingmail"] ?? "") == "on" ? 1 : 0;
                int nooutgoingmail = (context.Request["nooutgoingmail"] ?? "") == "on" ? 1 : 0;
                int aliasCount = int.Parse(context.Request["aliasteller"] ?? "0");

                var newEmailAccount = new
                {
                    SMTPserver,
                    mailserver,
                    address,
                    displayname,
                    sslOut,
                    authentication,
                    username,
                    password,
                    SMTPport,
                    serverport,
                    protocol,
                    protocolOutgoing,
                    inboxfolders,
                    archivefolder,
                    ignoredfolder,
                    sslOutgoing,
                    authenticationOutgoing,
                    usernameOutgoing,
                    passwordOutgoing,
                    noincomingmail,
                    nooutgoingmail,
                    aliases = new List<string[]>(),
                    alterpassword
                };

                for (var i = 0; i <= aliasCount; i++)//aliasteller is het hoogste id
                {
                    var emailaddress = context.Request["aliasemail" + i];
                    var aliasName = context.Request["aliasemailname" + i];
                    // Same keep rules as the add form: the alias must be non-empty, must not be
                    // the account's own address and must not repeat, all compared trimmed and
                    // lower-cased.
                    if (!string.IsNullOrEmpty(emailaddress) && newEmailAccount.address.ToLowerInvariant() != emailaddress.ToLowerInvariant().Trim() && newEmailAccount.aliases.Where(x => x[1].ToLowerInvariant().Trim() == emailaddress.ToLowerInvariant().Trim()).ToList().Count == 0)
                    {
                        newEmailAccount.aliases.Add(new[] { string.IsNullOrEmpty(aliasName) ? displayname : aliasName.Trim(), emailaddress.Trim() });
                    }
                }
                // accountid <> @accountid leaves this account out, so keeping its current address
                // does not clash with itself.
                const string sql2 = "SELECT address FROM htblemailaccounts WHERE accountid <> @accountid";
                DataTable dt = DB.ExecuteDataset(sql2, DB.NewDBParameter("@accountid", id));
                List<string> emailAccountAddresses = dt.AsEnumerable().Select(p => p[0].ToString()).ToList();
                List<string> aliasesInUse = emailAccountAddresses.Where(p => newEmailAccount.aliases.Select(a => a[1].ToLowerInvariant().Trim()).Contains(p.ToLowerInvariant().Trim())).ToList();
                if (aliasesInUse.Count > 0)
                {
                    throw new CustomException("The following aliases are in use as an E-mail account address: <ul><li>" + string.Join("</li><li>", aliasesInUse) + "</li></ul>");
                }
                // This account's own aliases are left out because they are deleted and rewritten
                // after the update.
                const string sql3 = "SELECT email FROM htblemailaccountaliases WHERE accountid <> @accountid";
                dt = DB.ExecuteDataset(sql3, DB.NewDBParameter("@accountid", id));
                List<string> emailAccountAliases = dt.AsEnumerable().Select(p => p[0].ToString().Trim()).ToList();
                var aliasesAlreadyInUse = emailAccountAliases.Where(p => newEmailAccount.aliases.Select(a => a[1].ToLowerInvariant().Trim()).Contains(p.ToLowerInvariant())).ToList();
                if (aliasesAlreadyInUse.Count > 0)
                {
                    throw new CustomException("The following aliases are already in use: <ul><li>" + string.Join("</li><li>", aliasesAlreadyInUse) + "</li></ul>");
                }
                if (emailAccountAddresses.Any(p => newEmailAccount.address.ToLowerInvariant() == p.ToLowerInvariant().Trim()))
                {
                    throw new CustomException("The new E-mail account's E-mail address is already in use by another E-mail account.");
                }
                if (emailAccountAliases.Any(p => newEmailAccount.address.ToLowerInvariant() == p.ToLowerInvariant()))
                {
                    throw new CustomException("The new E-mail account's E-mail address is already in use as an alias.");
                }
                // Matches help desk users' e-mail only, so this account's own row plays no part in
                // the check.
                const string sql4 = "SELECT name FROM htblusers WHERE email = @email";
                DataTable users = DB.ExecuteDataset(sql4, DB.NewDBParameter("@email", newEmailAccount.address));
                const string sql5 = "SELECT email FROM htblusers WHERE email = @email";

                if (DB.ExecuteDataset(sql5, DB.NewDBParameter("@email", newEmailAccount.address)).Rows.Count > 0)
                {
                    throw new CustomException(HttpUtility.HtmlEncode("Help desk e-mail address " + newEmailAccount.address + " is also assigned to helpdesk user " + users.Rows[0]["name"] + ", which can lead to issues. Please either choose a different help desk e-mail address or change the assigned e-mail address of user " + users.Rows[0]["name"] + " under Configuration\\User Access & Roles."));
                }

                // Same required-field rules as the add form. The port checks read the local
                // serverport and SMTPport, which hold the same values as the anonymous object's
                // properties.
                if (newEmailAccount.noincomingmail == 0)
                {
                    if (mailserver == "" || (protocol != 3 && serverport == 0) || inboxfolders == "" || archivefolder == "" || ignoredfolder == "")
                    {
                        throw new CustomException("Not all <u>incoming</u> mail fields are filled in.");
                    }
                }
                if (newEmailAccount.nooutgoingmail == 0)
                {
                    if (SMTPserver == "" || (protocolOutgoing != 2 && SMTPport == 0))
                    {
                        throw new CustomException("Not all <u>outgoing</u> mail fields are filled in.");
                    }
                }

                if ((mailserver == "" && SMTPserver == "") || (newEmailAccount.noincomingmail == 1 && newEmailAccount.nooutgoingmail == 1))
                {
                    throw new CustomException("Incoming <u>or</u> outgoing E-mail settings need to be filled in.");
                }

                // The folder rules repeat the add form's: inbox names must be distinct, neither
                // the archive nor the ignored folder may appear among them, and archive must
                // differ from ignored when it is set.
                string[] inboxfolder = inboxfolders.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                var folders = inboxfolder.Select(x => x.Trim().ToLowerInvariant()).ToArray();
                if (folders.Distinct().Count() != folders.Count())
                {
                    throw new CustomException("Inbox folders should have different names.");
                }
                if (folders.Contains(archivefolder.ToLowerInvariant()))
                {
                    throw new CustomException("Archive folder and inbox folder(s) should have different names.");
                }
                if (folders.Contains(ignoredfolder.ToLowerInvariant()))
                {
                    throw new CustomException("Ignored folder and inbox folder(s) should have different names.");
                }
                if (archivefolder != "" && archivefolder.ToLowerInvariant() == ignoredfolder.ToLowerInvariant())
                {
                    throw new CustomException("Archive folder and ignored folder should have different names.");
                }

                // Execute the update query
                string q = "UPDATE htblemailaccounts SET lasttried = NULL, SMTPserver=@p1, incomingmailserver=@p2, address=@p3, displayname=@p4, sslincoming=@p5, authenticationincoming=@p6, " +
                                   "usernameincoming=@p7, " + (password == "*****" ? "" : "passwordincoming=@p8, PasswordKeyHash = @hash,") + "SMTPport=@p9, serverport=@p10, " +
                                   "protocol=@p13, inboxfolders=@p14, archivefolder=@p15, lastchanged = getdate(), trashfolder=@p16, ssloutgoing=@p18, authenticationoutgoing=@p19, " +
                                   "usernameoutgoing=@p20 " + (passwordOutgoing == "*****" ? "" : ",passwordoutgoing=@p21") + ", noincoming=@p22, nooutgoing=@p23, protocoloutgoing=@protocolOutgoing WHERE accountid=@p11";

                // The UPDATE text leaves out passwordincoming and PasswordKeyHash when the
                // incoming password is '*****', and leaves out passwordoutgoing when the outgoing
                // one is, so those stored values stay. @p8 and @p21 are still bound in that case
                // but not referenced. The update resets lasttried to NULL, stamps lastchanged, and
                // leaves [default] untouched.
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", SMTPserver), DB.NewDBParameter("@p2", mailserver), DB.NewDBParameter("@p3", address), DB.NewDBParameter("@p4", displayname), DB.NewDBParameter("@p5", sslOut), DB.NewDBParameter("@p6", authentication), DB.NewDBParameter("@p7", username), DB.NewDBParameter("@p8", (password == "" ? "" : encrypter.Encrypt(password))), DB.NewDBParameter("@p9", SMTPport), DB.NewDBParameter("@p10", serverport), DB.NewDBParameter("@p11", id), DB.NewDBParameter("@p13", protocol), DB.NewDBParameter("@p14", inboxfolders), DB.NewDBParameter("@p15", archivefolder), DB.NewDBParameter("@p16", ignoredfolder), DB.NewDBParameter("@hash", encryptedKeyHash ?? (object)DBNull.Value), DB.NewDBParameter("@p18", sslOutgoing), DB.NewDBParameter("@p19", authenticationOutgoing), DB.NewDBParameter("@p20", usernameOutgoing), DB.NewDBParameter("@p21", (passwordOutgoing == "" ? "" : encrypter.Encrypt(passwordOutgoing))), DB.NewDBParameter("@p22", noincomingmail), DB.NewDBParameter("@p23", nooutgoingmail), DB.NewDBParameter("@protocolOutgoing", protocolOutgoing));
                // Aliases are replaced wholesale: every stored alias of this account is removed,
                // then the kept ones are inserted, so an empty list leaves the account with none.
                const string q2 = "DELETE FROM htblemailaccountaliases WHERE accountid = @accountid";
                DB.ExecuteNonQuery(q2, DB.NewDBParameter("@accountid", id));

                foreach (var alias in newEmailAccount.aliases)
                {
                    const string q3 = "INSERT htblemailaccountaliases (accountid, displayname, email) VALUES (@accountid, @displayname, @email)";
                    DB.ExecuteNonQuery(q3, DB.NewDBParameter("@accountid", id), DB.NewDBParameter("@displayname", alias[0]), DB.NewDBParameter("@email", alias[1]));
                }
                UpdateController.Update(UpdateItem.HelpDeskMailConfig);
                // Two cells: the trimmed display name and alterpassword.
                var newrowdata = new[] { displayname, alterpassword };
                jsRes.AddedRows.Add(newrowdata);
                // The audit text uses the raw displayname2 request value, before Trim.
                AuditLog.Log(1, "Altered an 'E-mail accounts' table row: '" + context.Request["displayname2"] + "'. (E-mail account)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            page.Response.Write(jsRes.GetJson());
            // Runs after the response is written and on both paths. AddEmailAccount, by contrast,
            // clears it only on success.
            context.Application["filtermailregex"] = null;
        }

        /// <summary>
        /// Inline rename. Stores the posted value as the display name and echoes it back. On
        /// failure the echoed cell is originalvalue instead, so the response always holds one
        /// single-cell row.
        /// </summary>
        private static void ChangeEmailAccount()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                int accountId = int.Parse(context.Request["accountid"]);
                // value is stored as posted, without Trim and without the clash checks the forms
                // run.
                string displayName = context.Request["value"];
                // Execute the update query
                string q = "UPDATE htblemailaccounts SET displayname=@p1 WHERE accountid=@p2";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", displayName), DB.NewDBParameter("@p2", accountId));
                UpdateController.Update(UpdateItem.HelpDeskMailConfig);

                jsRes.AddedRows.Add(new[] { context.Request["value"] });
                AuditLog.Log(1, "Altered 'e-mail accounts' table row: '" + context.Request["originalvalue"] + "'. (E-mail account)", context.Request["originalvalue"], displayName, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
                jsRes.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Saves one setting from the settings page. field names the target. value carries either
        /// URL-encoded footer HTML or a JSON object keyed by field name. Type '1' values get an
        /// old-value read and a per-field audit entry, while type '2' values are treated as on/off
        /// checkboxes. Most fields update the htblemailsetup column of the same name; emailtickets,
        /// servername and disableemails are routed to other tables.
        /// </summary>
        private static void EditSetting()
        {
            object value;
            string fieldname;
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();

            int valueint;
            string whatold, whatnew;
            whatold = "";
            whatnew = "";
            // cocacola holds the new checkbox state and constraintsChecked the old cannotaddclient
            // value. Both only feed the type '2' audit entry.
            var cocacola = false;
            var constraintsChecked = false;
            // intoldsettings and queryValue hold the column value read before the update, for the
            // audit text. whatold and whatnew hold the radio labels made from it.
            int intoldsettings = 0;
            object queryValue = null;

            try
            {
                fieldname = context.Request["field"];
                // Only names made of letters, digits and underscores pass. fieldname is later
                // spliced into SQL text as a column name, while the values go through parameters.
                if (fieldname == null || !System.Text.RegularExpressions.Regex.IsMatch(fieldname, "^[A-Za-z0-9_]+$"))
                {
                    throw new CustomException("Invalid setting.");
                }
                value = context.Request["value"];

                // The footer arrives URL-encoded. The echoed row is sanitized before image
                // extraction runs, so it does not include the attachment replacements made below.
                if (fieldname == "footer")
                {
                    value = HttpUtility.UrlDecode(value.ToString());
                    jsRes.AddedRows.Add(new[] { HtmlSanitizer.SanitizeHtml(value.ToString()) });

                    string footertext = value.ToString();
                    // ExtractDraggedImages takes footertext by ref and may change it. Each saved
                    // attachment's key is then replaced by its value in the text, and the result
                    // is sanitized again before it is stored.
                    var draggedImages = WS.GlobalActions.ExtractDraggedImages(ref footertext, TextType.GlobalFooter, -2);

                    var text = footertext;

                    foreach (var res in WS.GlobalActions.SaveTextAttachments(TextType.GlobalFooter, new Dictionary<TextAttachments, object> { { TextAttachments.Dragged, draggedImages } }))
                    {
                        text = text.Replace(res.Key, res.Value);
                    }

                    value = HtmlSanitizer.SanitizeHtml(text);
                }
                else
                {
                    // Values other than the footer arrive as a JSON object. dataItem[fieldname]
                    // throws KeyNotFoundException when the object lacks that key.
                    var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    var dataItem = serializer.Deserialize<Dictionary<string, string>>(context.Request["value"]);
                    value = dataItem[fieldname];
                    // A checkbox value becomes true only for 'on'. disableemails is left out here
                    // and converted in its own branch below. The old cannotaddclient value is read
                    // for every type '2' field, whichever field is being changed, and the (bool)
                    // cast needs it to be non-null.
                    if (context.Request["type"] == "2" && fieldname != "disableemails")
                    {
                        value = value.ToString() == "on";
                        constraintsChecked = (bool)DB.ExecuteScalar("Select cannotaddclient from htblemailsetup");
                        cocacola = (bool)value;
                    }

                    // A numeric value replaces the string with an int. valueint is 0 when parsing
                    // fails, and the radio labels below are built from it. 'on' does not parse, so
                    // a checkbox value stays a bool.
                    if (int.TryParse(dataItem[fieldname], out valueint))
                        value = valueint;

                    // The echoed row is the whole raw JSON string, not the extracted value.
                    jsRes.AddedRows.Add(new[] { context.Request["value"] });

                    // For type '1' fields other than servername, the current column value is read
                    // before the update for the audit entry. The three radio fields read it again
                    // as an int and turn old and new values into labels: rejectunknownid changing
                    // from 0 to 1 logs 'Make new ticket' to 'Reject e-mail'.
                    if (context.Request["type"] == "1" && fieldname != "servername")
                    {
                        queryValue = DB.ExecuteScalar("Select " + fieldname + " from htblemailsetup");
                        switch (fieldname)
                        {
                            case "rejectunknownid":
                                intoldsettings = Convert.ToInt32(DB.ExecuteScalar("Select " + fieldname + " from htblemailsetup"));
                                whatold = convertRejectUnknownId(intoldsettings);
                                whatnew = convertRejectUnknownId(valueint);
                                break;
                            case "addnewclient":
                                intoldsettings = Convert.ToInt32(DB.ExecuteScalar("Select " + fieldname + " from htblemailsetup"));
                                whatold = convertAddnewClient(intoldsettings);
                                whatnew = convertAddnewClient(valueint);
                                break;
                            case "footertype":
                                intoldsettings = Convert.ToInt32(DB.ExecuteScalar("Select " + fieldname + " from htblemailsetup"));
                                whatold = convertFootertype(intoldsettings);
                                whatnew = convertFootertype(valueint);
                                break;
                        }
                    }
                }


                // personalfooter is true for any footertype other than 1. The int 2 prints as '2',
                // so the flag turns on; 1 prints as '1' and turns it off.
                if (fieldname == "footertype")
                {
                    context.Application["personalfooter"] = (value.ToString() != "1");
                }

                // Removes one space on either side of each comma in a single pass. 'a, b ,c'
                // becomes 'a,b,c', but 'a,  b' becomes 'a, b' because only one of the two spaces
                // is removed.
                if (fieldname == "accepteddomains")
                {
                    value = value.ToString().Replace(", ", ",").Replace(" ,", ",");
                }

                // emailtickets is the one field stored in htblsetup under its own name.
                // servername, disableemails and every other field follow in the branches below.
                if (fieldname == "emailtickets")
                {
                    // fieldname has passed the pattern check above, and here it names the
                    // htblsetup column to set.
                    string q2 = "UPDATE htblsetup SET " + fieldname + "=@p1";
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", value));
                }
                else if (fieldname == "servername")
                {
                    // All mailserver flags are cleared first, so only servers whose Servername
                    // equals the value end up flagged. A name that matches nothing leaves none
                    // flagged, which TestEmailAccounts reports as status 2 for every account.
                    DB.ExecuteNonQuery("UPDATE tsysASServers SET mailserver = 0");
                    const string q2 = "UPDATE tsysASServers SET mailserver = 1 WHERE Servername = @p1";
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", value));
                }
                else if (fieldname == "disableemails")
                {
                    // The JSON is parsed again because disableemails skipped the type '2'
                    // conversion above. 'on' becomes true and any other value false.
                    var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    var dataItem = serializer.Deserialize<Dictionary<string, string>>(context.Request["value"]);
                    value = dataItem[fieldname];
                    value = value.ToString() == "on";
                    // The old value is read before the update so that the audit entry shows both
                    // states. The (bool) cast needs a non-null column.
                    var oldvalue = (bool)DB.ExecuteScalar("SELECT disablenoteemails FROM htblsetup");
                    var newvalue = (bool)value;
                    const string query = "UPDATE htblsetup SET disablenoteemails = @p1";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", newvalue));
                    AuditLog.Log(1, "Altered 'Don't send e-mails' checkbox. (E-mail settings)", oldvalue, newvalue, User.Current(), "checkbox");
                }
                else
                {
                    // Every field not routed above updates the htblemailsetup column named by
                    // fieldname. The statement has no WHERE clause, so every row of that table
                    // takes the value.
                    string q2 = "UPDATE htblemailsetup SET " + fieldname + "=@p1";
                    // emailprefix is trimmed before it is stored and in its audit entry. Other
                    // values are stored as converted above: bool, int or string.
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", (fieldname == "emailprefix" ? value.ToString().Trim() : value)));

                    // Only the fields listed here get a type '1' audit entry; other fields are
                    // saved without one. The timeout case casts the earlier read to int, so that
                    // column must hold an int.
                    if (context.Request["type"] == "1")
                    {
                        switch (fieldname)
                        {
                            case "rejectunknownid":
                                AuditLog.Log(1, "Altered 'When the ID in the subject is not recognized' radiobutton. (Incoming mail)", whatold, whatnew, User.Current(), "radiobutton");
                                break;
                            case "addnewclient":
                                AuditLog.Log(1, "Altered 'Allow user when E-mail address not found' radiobutton. (Incoming mail)", whatold, whatnew, User.Current(), "radiobutton");
                                break;
                            case "footertype":
                                AuditLog.Log(1, "Altered 'Signature to show' radiobutton. (Outgoing mail)", whatold, whatnew, User.Current(), "radiobutton");
                                break;
                            case "timeout":
                                AuditLog.Log(1, "Altered 'Connection timeout: x seconds' textbox. (E-mail settings)", (int)queryValue, value, User.Current());
                                break;
                            case "emailprefix":
                                AuditLog.Log(1, "Altered 'E-mail prefix' textbox. (E-mail settings)", queryValue, value.ToString().Trim(), User.Current());
                                break;
                            case "accepteddomains":
                                AuditLog.Log(1, "Altered 'For these domains' textbox. (Incoming mail)", User.Current());
                                break;
                            case "cannotaddclienttext":
                                AuditLog.Log(1, "Altered 'Send reply e-mail' textbox. (Incoming mail)", User.Current());
                                break;
                            case "footer":
                                AuditLog.Log(1, "Altered 'Global e-mail signature'. (Outgoing mail)", User.Current());
                                break;
                        }
                    }
                    else if (context.Request["type"] == "2" && fieldname == "cannotaddclient")
                    {
                        // Of the type '2' fields, only cannotaddclient is audited, with its old
                        // and new checkbox states.
                        AuditLog.Log(1, "Altered 'Send reply e-mail' checkbox. (Incoming mail)", constraintsChecked, cocacola, User.Current(), "checkbox");
                    }
                }
                General.RefreshStats();
                // Of all the settings, only emailprefix resets filtermailregex.
                if (fieldname == "emailprefix") { context.Application["filtermailregex"] = null; }
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }
        /// <summary>
        /// Turns a stored rejectunknownid value into the label used in audit text. Values other
        /// than 0 and 1 give an empty string.
        /// </summary>
        private static string convertRejectUnknownId(int value)
        {
            var result = "";
            switch (value)
            {
                case 0:
                    result = "Make new ticket";
                    break;
                case 1:
                    result = "Reject e-mail";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Labels for addnewclient values 1 to 3. Any other value gives an empty string in the
        /// audit text.
        /// </summary>
        private static string convertAddnewClient(int value)
        {
            var result = "";
            switch (value)
            {
                case 1:
                    result = "Yes";
                    break;
                case 2:
                    result = "No";
                    break;
                case 3:
                    result = "For these domains.";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Labels for footertype values 1 to 3. Any other value gives an empty string.
        /// </summary>
        private static string convertFootertype(int value)
        {
            var result = "";
            switch (value)
            {
                case 1:
                    result = "Global signature only";
                    break;
                case 2:
                    result = "Personal signature";
                    break;
                case 3:
                    result = "Personal signature for personal tickets only";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Labels for filter types 1 to 4, used by AddFilter's audit entry. Any other type gives an
        /// empty string.
        /// </summary>
        private static string convertFilterTypes(int value)
        {
            var result = "";
            switch (value)
            {
                case 1:
                    result = "Ignored subject filter";
                    break;
                case 2:
                    result = "Ignored attachment filter";
                    break;
                case 3:
                    result = "Ignored content filter";
                    break;
                case 4:
                    result = "Ignored these senders filter";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Creates a filter of the posted type. Only the type column is written here; EditFilter
        /// later writes the filter text. The new id goes back as a one-cell row, and a type outside
        /// 1 to 4 is still inserted but audited with an empty type name.
        /// </summary>
        private static void AddFilter()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();

            try
            {
                // type must parse as an integer. No range check is applied before it is stored.
                var filterType = int.Parse(context.Request["type"]);

                const string q2 = "INSERT htblemailfilters (type) VALUES (@p1)";
                int newId = 0;
                DB.ExecuteInsert(q2, out newId, DB.NewDBParameter("@p1", filterType));

                jsRes.AddedRows.Add(new[] { newId.ToString() });

                var filterTypeName = convertFilterTypes(filterType);
                AuditLog.Log(2, "Added Filter of type: '" + filterTypeName + "'. (Incoming mail)", User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Deletes one filter by id after reading its text for the audit entry.
        /// </summary>
        private static void DeleteFilter()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var jsRes = new JsReturnObject();
            var filterName = "";
            var context = HttpContext.Current;
            try
            {
                int id = int.Parse(context.Request["id"]);
                const string q1 = "Select filter from htblemailfilters where filterid=@filterid";
                // When the stored filter text is DBNull, the (string) cast throws
                // InvalidCastException before the delete runs. The catch handles that case
                // separately.
                filterName = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@filterid", id));

                // Execute the delete query
                const string q = "DELETE FROM htblemailfilters WHERE filterid=@p1";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", id));

                // On success the response holds the single cell 'ok'.
                jsRes.AddedRows.Add(new[] { "ok" });

                AuditLog.Log(3, "Deleted Filter '" + filterName + "'. (Incoming mail)", filterName, User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                // For InvalidCastException the delete is issued again and audited with an empty
                // filter name, so a filter without text is still removed. Execution then continues
                // into the shared handling below.
                if (ex.GetType() == typeof(InvalidCastException))
                {
                    const string q = "DELETE FROM htblemailfilters WHERE filterid=@p1";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", int.Parse(context.Request["id"])));
                    jsRes.AddedRows.Add(new[] { "ok" });

                    AuditLog.Log(3, "Deleted Filter '" + filterName + "'. (Incoming mail)", filterName, User.Current());
                }
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Stores new text for one filter, taken from the filter key of a posted JSON object. The
        /// old text is read first for the audit entry, and the raw JSON is echoed back.
        /// </summary>
        private static void EditFilter()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var jsRes = new JsReturnObject();
            var filter = "";
            var oldfilter = "";
            var context = HttpContext.Current;
            var id = 0;
            try
            {
                id = int.Parse(context.Request["id"]);
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                var dataItem = serializer.Deserialize<Dictionary<string, string>>(context.Request["filter"]);
                // dataItem["filter"] throws KeyNotFoundException when the JSON lacks that key.
                filter = dataItem["filter"];

                // Execute the update query
                const string q1 = "Select filter from htblemailfilters where filterid=@filterid";
                oldfilter = Utils.FixDbNull<string>(DB.ExecuteScalar(q1, DB.NewDBParameter("@filterid", id)));

                const string q = "UPDATE htblemailfilters SET filter=@p1 WHERE filterid=@p2";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", filter), DB.NewDBParameter("@p2", id));
                jsRes.AddedRows.Add(new[] { context.Request["filter"] });

                AuditLog.Log(1, "Altered 'Filters' : " + oldfilter + ". (Incoming mail)", oldfilter, filter, User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                // An InvalidCastException repeats the update and audit with whatever filter and
                // oldfilter hold at that point. For that exception type the response is not marked
                // as an error, unlike in DeleteFilter.
                if (ex.GetType() == typeof(InvalidCastException))
                {
                    const string q = "UPDATE htblemailfilters SET filter=@p1 WHERE filterid=@p2";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", filter), DB.NewDBParameter("@p2", id));
                    jsRes.AddedRows.Add(new[] { context.Request["filter"] });

                    AuditLog.Log(1, "Altered 'Filters'. (Incoming mail)", oldfilter, filter, User.Current());
                }
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                if (ex.GetType() != typeof(InvalidCastException))
                {
                    jsRes.Error = true;
                    jsRes.Emsg = ex.Message;
                }
            }

            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Inline rename of an outgoing template. It rejects titles over 100 characters, reads the
        /// old name for the audit entry, stores value as the new name and echoes it. On failure it
        /// echoes originalvalue instead.
        /// </summary>
        private static void ReplyMailDetails()
        {
            var jsRes = new JsReturnObject();
            var context = HttpContext.Current;
            string uid = context.Request["templateid"];
            // templateid is parsed before the try, so it must be a valid integer for the JSON
            // response to be written.
            int templateid = int.Parse(uid);
            var text = context.Request["value"];
            try
            {
                // Exactly 100 characters is accepted and 101 is rejected. A missing value throws
                // at Length, and the catch returns that as an error.
                if (text.Length > 100)
                {
                    throw new CustomException(@Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Javascript));
                }

                const string q1 = "Select name from htblemailtemplates where templateid=@p2";
                string templatename = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@p2", templateid));

                const string q = "UPDATE htblemailtemplates SET name=@p1 WHERE templateid=@p2";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", text), DB.NewDBParameter("@p2", templateid));

                jsRes.AddedRows.Add(new[] { context.Request["value"] });
                // The audit entry carries both the old and the new name.
                AuditLog.Log(1, "Altered 'Outgoing e-mail' template: '" + templatename + "'. (Outgoing e-mail templates)", templatename, text, User.Current());
                UpdateController.Update(UpdateItem.OutgoingEmailTemplates);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Emsg = ex.Message;
                jsRes.AddedRows.Add(new[] { context.Request["originalvalue"] });
                jsRes.Error = true;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Saves the full template editor form. It checks that every selected type, state and
        /// priority id still exists. Then, only when the name is non-empty and the checksum check
        /// passes, it updates the template, replaces its link rows, turns dragged images into
        /// attachments and returns one row of HTML summaries. If the name is empty or the checksum
        /// fails, nothing is written and the response is empty without an error.
        /// </summary>
        private static void ReplyMailDetailsChange()
        {
            var context = HttpContext.Current;
            int templateid = int.Parse(context.Request["id"]);
            string templatetext = context.Request["templatetext"];
            string templatename = context.Request["name"];
            string shownstates = context.Request["shownstates"];
            // Splitting an empty string yields one empty element, so a first element equal to ""
            // marks an empty selection below. '3,5' yields the two ids '3' and '5'.
            string[] shownState = shownstates.Split(',');
            string shownTypes = context.Request["showntypes"];
            string[] shownType = shownTypes.Split(',');
            string shownPriorities = context.Request["shownpriorities"];
            string[] shownPriority = shownPriorities.Split(',');
            int addnotehistory = (context.Request["addnotehistory"] == "on" ? 1 : 0);
            // autoreplyoptions is required; it is stored and also cast to ReplyType for the
            // description returned in the row.
            int autoreplyoptions = int.Parse(context.Request["autoreplyoptions"]);
            int enabled = (context.Request["enabled"] == "on" ? 1 : 0);
            var jsRes = new JsReturnObject();
            try
            {
                if (templatename.Length > 100)
                {
                    throw new CustomException(@Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Javascript));
                }

                // Each id is checked with its own query. A missing one throws a plain Exception,
                // which is logged as well as returned.
                foreach (string check in shownType)
                {
                    const string q2 = "SELECT tickettypeid FROM htbltickettypes WHERE tickettypeid = @p1";
                    var param2 = DB.NewDBParameter("@p1", check);
                    var data2 = DB.ExecuteDataset(q2, param2);
                    if (data2.Rows.Count == 0)
                    {
                        throw new Exception("One or more tickete types have been removed.");
                    }
                }
                foreach (string check in shownState)
                {
                    const string q2 = "SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1";
                    var param2 = DB.NewDBParameter("@p1", check);
                    var data2 = DB.ExecuteDataset(q2, param2);
                    if (data2.Rows.Count == 0)
                    {
                        throw new Exception("One or more tickete states have been removed.");
                    }
                }
                foreach (string check in shownPriority)
                {
                    const string q2 = "SELECT priority FROM htblpriorities WHERE priority = @p1";
                    var param2 = DB.NewDBParameter("@p1", check);
                    var data2 = DB.ExecuteDataset(q2, param2);
                    if (data2.Rows.Count == 0)
                    {
                        throw new Exception("One or more tickete priorities have been removed.");
                    }
                }

                // The checksum check receives chksm and the template name. An empty name or a
                // failed check skips every write below without setting Error.
                if (templatename != "" && General.ValidChecksum(context.Request["chksm"], templatename))
                {
                    const string q1 = "Select name from htblemailtemplates where templateid=@p2";
                    string templatenameold = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@p2", templateid));
                    // Execute the update query
                    const string q = "UPDATE htblemailtemplates SET text=@p1, name=@p3, replytype=@p6, addnotehistory=@p7, enabled = @p8 WHERE templateid=@p5";
                    // Stores the posted text first. The text is written again at the end, once
                    // dragged images have been turned into attachments.
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", templatetext), DB.NewDBParameter("@p3", templatename), DB.NewDBParameter("@p5", templateid), DB.NewDBParameter("@p6", autoreplyoptions), DB.NewDBParameter("@p7", addnotehistory), DB.NewDBParameter("@p8", enabled));
                    AuditLog.Log(1, "Altered 'Outgoing e-mail' template: '" + templatenameold + "'. (Outgoing e-mail templates)", User.Current());


                    // Type links are cleared and reinserted, so the posted list becomes the full
                    // set, and an empty selection leaves none.
                    const string q5 = "DELETE FROM htblemailtemplatestickettypes WHERE templateid=@p1";
                    DB.ExecuteNonQuery(q5, DB.NewDBParameter("@p1", templateid));
                    if (shownType[0] != "")
                    {
                        foreach (var htblType in shownType)
                        {
                            const string q2 = "INSERT htblemailtemplatestickettypes (templateid,tickettypeid) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", htblType));
                        }
                    }

                    const string q6 = "DELETE FROM htblemailtemplatesticketstates WHERE templateid=@p1";
                    DB.ExecuteNonQuery(q6, DB.NewDBParameter("@p1", templateid));
                    // State links follow the same replace rule, guarded by a non-empty first
                    // element.
                    if (shownState[0] != "")
                    {
                        foreach (var htblState in shownState)
                        {
                            const string q3 = "INSERT htblemailtemplatesticketstates (templateid,ticketstateid) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q3, DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", htblState));
                        }
                    }

                    // The stored priority links of the template are removed here before the insert
                    // loop below.
                    const string q7 = "DELETE FROM htblemailtemplatespriorities WHERE templateid=@p1";
                    DB.ExecuteNonQuery(q7, DB.NewDBParameter("@p1", templateid));
                    if (shownState[0] != "")
                    {
                        foreach (var htblPriority in shownPriority)
                        {
                            const string q4 = "INSERT htblemailtemplatespriorities (templateid,priority) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q4, DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", htblPriority));
                        }
                    }

                    var text = templatetext;

                    // ExtractDraggedImages gets the text by ref together with the template id.
                    // Each saved attachment key found in the text is replaced by its value before
                    // the second write.
                    var draggedImages = WS.GlobalActions.ExtractDraggedImages(ref text, TextType.EmailTemplate, templateid);
                    foreach (var res in WS.GlobalActions.SaveTextAttachments(TextType.EmailTemplate, new Dictionary<TextAttachments, object> { { TextAttachments.Dragged, draggedImages } }, templateid))
                    {
                        text = text.Replace(res.Key, res.Value);
                    }

                    // Second write of the text, now with the attachment keys replaced.
                    const string queryUpdate = "UPDATE htblemailtemplates SET text = @text WHERE templateid = @templateid";
                    DB.ExecuteNonQuery(queryUpdate, DB.NewDBParameter("@text", text), DB.NewDBParameter("@templateid", templateid));

                    // Builds two forms of each summary: a comma list of every name for the title
                    // attribute, and at most three coloured spans for the cell. With five states A
                    // to E, the title reads 'A, B, C, D, E' and the cell shows A, B, C followed by
                    // a ', ...' span. With exactly three states there is no trailing marker.
                    const string queryDataStates = @"SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblemailtemplatesticketstates ON htblticketstates.ticketstateid = htblemailtemplatesticketstates.ticketstateid
                                                        WHERE htblemailtemplatesticketstates.templateid = @p1";
                    DataTable dataset = DB.ExecuteDataset(queryDataStates, DB.NewDBParameter("@p1", templateid));
                    string statenamestring = "";
                    foreach (DataRow rowitem in dataset.Rows)
                    {
                        if (statenamestring != "")
                        {
                            statenamestring += ", ";
                        }
                        statenamestring += rowitem["statename"];
                    }
                    string statenames = "";
                    int count = 0;
                    foreach (DataRow rowitem in dataset.Rows)
                    {
                        // The marker is added when a fourth row is reached, and the loop then
                        // stops.
                        if (count == 3)
                        {
                            statenames += "<span>, ...</span>";
                            break;
                        }
                        count++;
                        if (statenames != "")
                        {
                            statenames += "<span>, </span>";
                        }
                        statenames += "<span><span style=\"color: " + rowitem["color"] + ";\">" + rowitem["statename"] + "</span></span>";
                    }

                    const string querydesTypes = @"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblemailtemplatestickettypes ON htbltickettypes.tickettypeid = htblemailtemplatestickettypes.tickettypeid
                                                        WHERE htblemailtemplatestickettypes.templateid = @p1";
                    DataTable datasetdesTypes = DB.ExecuteDataset(querydesTypes, DB.NewDBParameter("@p1", templateid));
                    string typenames = "";
                    foreach (DataRow rowitem in datasetdesTypes.Rows)
                    {
                        if (typenames != "")
                        {
                            typenames += ", ";
                        }
                        typenames += rowitem["typename"];
                    }
                    string descriptiontypenames = "";
                    count = 0;
                    foreach (DataRow rowitem in datasetdesTypes.Rows)
                    {
                        if (count == 3)
                        {
                            descriptiontypenames += "<span>, ...</span>";
                            break;
                        }
                        count++;
                        if (descriptiontypenames != "")
                        {
                            descriptiontypenames += "<span>, </span>";
                        }
                        // A type cell takes its icon file from the row and its colour from the
                        // ticket type cache, looked up by tickettypeid.
                        descriptiontypenames += "<span><span style=\"background: url('" + General.PathPrefix() +"helpdesk/icons/" + rowitem["icon"] +
                                                "') 0px 0px no-repeat; padding-left: 18px; color: " +
                                                CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Color, rowitem["tickettypeid"].ToString()) + ";\">" + rowitem["typename"] + "</span></span>";
                    }

                    const string queryDataPriorities = @"SELECT htblpriorities.name, htblpriorities.color FROM htblpriorities INNER JOIN htblemailtemplatespriorities ON htblemailtemplatespriorities.priority = htblpriorities.priority
                                                        WHERE htblemailtemplatespriorities.templateid = @p1";
                    DataTable datasetDataPriorities = DB.ExecuteDataset(queryDataPriorities, DB.NewDBParameter("@p1", templateid));
                    string priorityname = "";
                    foreach (DataRow rowitem in datasetDataPriorities.Rows)
                    {
                        if (priorityname != "")
                        {
                            priorityname += ", ";
                        }
                        priorityname += rowitem["name"];
                    }
                    string descriptionpriority = "";
                    count = 0;
                    foreach (DataRow rowitem in datasetDataPriorities.Rows)
                    {
                        if (count == 3)
                        {
                            descriptionpriority += "<span>, ...</span>";
                            break;
                        }
                        count++;
                        if (descriptionpriority != "")
                        {
                            descriptionpriority += "<span>, </span>";
                        }
                        descriptionpriority += "<span><span style=\"color: " + rowitem["color"] + ";\">" + rowitem["name"] + "</span></span>";
                    }


                    // Seven cells in table order: name, reply type description, states, types and
                    // priorities, then addnotehistory and enabled as '1' or '0'.
                    var updatedData = new[] { templatename,
                                          Enums.ReplyTypeMethods.GetDescription((ReplyType)autoreplyoptions),
                                          "<div title=\"" + statenamestring +
                                          "\">" + statenames + "</div>",
                                          "<div title=\"" + typenames +
                                          "\">" + descriptiontypenames + "</div>",
                                          "<div title=\"" + priorityname +
                                          "\">" + descriptionpriority + "</div>",
                                          (addnotehistory == 1 ? "1" : "0"),
                                          (enabled == 1 ? "1" : "0")
                                         };

                    jsRes.AddedRows.Add(updatedData);
                    // Runs only after every write for this template has finished.
                    TemplateController.UpdateTemplate(templateid);
                    UpdateController.Update(UpdateItem.OutgoingEmailTemplates);

                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Emsg = ex.Message;
                jsRes.Error = true;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Creates an outgoing template from the editor form. It runs the same id checks as
        /// ReplyMailDetailsChange but no checksum. The new id is the current maximum plus one. The
        /// template is inserted with outgoing = 1, followed by link rows and dragged-image
        /// attachments, and an eleven-cell row is returned with HTML summaries, checkboxes, and
        /// edit and translation links.
        /// </summary>
        private static void TemplateDetailsAdd()
        {
            var context = HttpContext.Current;
            var templatetext = context.Request["templatetext"];
            var templatename = context.Request["name"];
            string shownstates = context.Request["shownstates"];
            string[] shownState = shownstates.Split(',');
            string shownTypes = context.Request["showntypes"];
            string[] shownType = shownTypes.Split(',');
            string shownPriorities = context.Request["shownpriorities"];
            string[] shownPriority = shownPriorities.Split(',');
            int addnotehistory = (context.Request["addnotehistory"] == "on" ? 1 : 0);
            int autoreplyoptions = int.Parse(context.Request["autoreplyoptions"]);
            int enabled = (context.Request["enabled"] == "on" ? 1 : 0);
            var jsRes = new JsReturnObject();
            try
            {
                if (templatename.Length > 100)
                {
                    throw new CustomException(@Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Javascript));
                }

                foreach (string check in shownType)
                {
                    const string q2 = "SELECT tickettypeid FROM htbltickettypes WHERE tickettypeid = @p1";
                    var param2 = DB.NewDBParameter("@p1", check);
                    var data2 = DB.ExecuteDataset(q2, param2);
                    if (data2.Rows.Count == 0)
                    {
                        throw new Exception("One or more tickete types have been removed.");
                    }
                }
                foreach (string check in shownState)
                {
                    const string q2 = "SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1";
                    var param2 = DB.NewDBParameter("@p1", check);
                    var data2 = DB.ExecuteDataset(q2, param2);
                    if (data2.Rows.Count == 0)
                    {
                        throw new Exception("One or more ticket states have been removed.");
                    }
                }
                foreach (string check in shownPriority)
                {
                    const string q2 = "SELECT priority FROM htblpriorities WHERE priority = @p1";
                    var param2 = DB.NewDBParameter("@p1", check);
                    var data2 = DB.ExecuteDataset(q2, param2);
                    if (data2.Rows.Count == 0)
                    {
                        throw new Exception("One or more ticket priorities have been removed.");
                    }
                }

                // An empty name skips every write and returns no row, without setting Error.
                if (templatename != "")
                {
                    int templateid = 0;
                    // MAX over an empty table is NULL, which prints as an empty string. TryParse
                    // then fails and leaves 0, so the first template gets id 1. When the ids run
                    // up to 7, the new one is 8.
                    int.TryParse(DB.ExecuteDataset("SELECT MAX(templateid) FROM htblemailtemplates").Rows[0][0].ToString(), out templateid);
                    templateid++;
                    DB.ExecuteNonQuery("INSERT htblemailtemplates (name,text,outgoing,templateid,replytype,addnotehistory,enabled) VALUES(@p1,@p2,1,@p5,@p6,@p7,@p8)", DB.NewDBParameter("@p1", templatename), DB.NewDBParameter("@p2", templatetext), DB.NewDBParameter("@p5", templateid), DB.NewDBParameter("@p6", autoreplyoptions), DB.NewDBParameter("@p7", addnotehistory), DB.NewDBParameter("@p8", enabled));

                    // The link rows use the computed id, so they are written after the template
                    // row that carries it.
                    if (shownState[0] != "")
                    {
                        foreach (var htblState in shownState)
                        {
                            const string q3 = "INSERT htblemailtemplatesticketstates (templateid,ticketstateid) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q3, DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", htblState));
                        }
                    }
                    if (shownType[0] != "")
                    {
                        foreach (var htblType in shownType)
                        {
                            const string q2 = "INSERT htblemailtemplatestickettypes (templateid,tickettypeid) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", htblType));
                        }
                    }
                    if (shownPriority[0] != "")
                    {
                        foreach (var htblPriority in shownPriority)
                        {
                            const string q4 = "INSERT htblemailtemplatespriorities (templateid,priority) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q4, DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", htblPriority));
                        }
                    }

                    var newtext = templatetext;

                    // Images are extracted with -2 rather than the new id. Attachment rows under
                    // the new id are then deleted before the new attachments are saved under it.
                    var draggedImages = WS.GlobalActions.ExtractDraggedImages(ref newtext, TextType.EmailTemplate, -2);

                    // Clears any attachment rows already filed under this templateid.
                    DB.ExecuteNonQuery("DELETE FROM htblemailtemplatesattachements WHERE templateid = @templateid", DB.NewDBParameter("@templateid", templateid));

                    var text = newtext;

                    foreach (var res in WS.GlobalActions.SaveTextAttachments(TextType.EmailTemplate, new Dictionary<TextAttachments, object> { { TextAttachments.Dragged, draggedImages } }, templateid))
                    {
                        text = text.Replace(res.Key, res.Value);
                    }

                    const string queryUpdate = "UPDATE htblemailtemplates SET text = @text WHERE templateid = @templateid";
                    DB.ExecuteNonQuery(queryUpdate, DB.NewDBParameter("@text", text), DB.NewDBParameter("@templateid", templateid));

                    const string queryDataStates = @"SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblemailtemplatesticketstates ON htblticketstates.ticketstateid = htblemailtemplatesticketstates.ticketstateid
                                                        WHERE htblemailtemplatesticketstates.templateid = @p1";
                    DataTable dataset = DB.ExecuteDataset(queryDataStates, DB.NewDBParameter("@p1", templateid));
                    string statenamestring = "";
                    foreach (DataRow rowitem in dataset.Rows)
                    {
                        if (statenamestring != "")
                        {
                            statenamestring += ", ";
                        }
                        statenamestring += rowitem["statename"];
                    }
                    string statenames = "";
                    int count = 0;
                    foreach (DataRow rowitem in dataset.Rows)
                    {
                        if (count == 3)
                        {
                            statenames += "<span>, ...</span>";
                            break;
                        }
                        count++;
                        if (statenames != "")
                        {
                            statenames += "<span>, </span>";
                        }
                        statenames += "<span><span style=\"color: " + rowitem["color"] + ";\">" + rowitem["statename"] + "</span></span>";
                    }

                    const string querydesTypes = @"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblemailtemplatestickettypes ON htbltickettypes.tickettypeid = htblemailtemplatestickettypes.tickettypeid
                                                        WHERE htblemailtemplatestickettypes.templateid = @p1";
                    DataTable datasetdesTypes = DB.ExecuteDataset(querydesTypes, DB.NewDBParameter("@p1", templateid));
                    string typenames = "";
                    foreach (DataRow rowitem in datasetdesTypes.Rows)
                    {
                        if (typenames != "")
                        {
                            typenames += ", ";
                        }
                        typenames += rowitem["typename"];
                    }
                    string descriptiontypenames = "";
                    count = 0;
                    foreach (DataRow rowitem in datasetdesTypes.Rows)
                    {
                        if (count == 3)
                        {
                            descriptiontypenames += "<span>, ...</span>";
                            break;
                        }
                        count++;
                        if (descriptiontypenames != "")
                        {
                            descriptiontypenames += "<span>, </span>";
                        }
                        descriptiontypenames += "<span><span style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + rowitem["icon"] +
                                                "') 0px 0px no-repeat; padding-left: 18px; color: " +
                                                CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Color, rowitem["tickettypeid"].ToString()) + ";\">" + rowitem["typename"] + "</span></span>";
                    }

                    const string queryDataPriorities = @"SELECT htblpriorities.name, htblpriorities.color FROM htblpriorities INNER JOIN htblemailtemplatespriorities ON htblemailtemplatespriorities.priority = htblpriorities.priority
                                                        WHERE htblemailtemplatespriorities.templateid = @p1";
                    DataTable datasetDataPriorities = DB.ExecuteDataset(queryDataPriorities, DB.NewDBParameter("@p1", templateid));
                    string priorityname = "";
                    foreach (DataRow rowitem in datasetDataPriorities.Rows)
                    {
                        if (priorityname != "")
                        {
                            priorityname += ", ";
                        }
                        priorityname += rowitem["name"];
                    }
                    string descriptionpriority = "";
                    count = 0;
                    foreach (DataRow rowitem in datasetDataPriorities.Rows)
                    {
                        if (count == 3)
                        {
                            descriptionpriority += "<span>, ...</span>";
                            break;
                        }
                        count++;
                        if (descriptionpriority != "")
                        {
                            descriptionpriority += "<span>, </span>";
                        }
                        descriptionpriority += "<span><span style=\"color: " + rowitem["color"] + ";\">" + rowitem["name"] + "</span></span>";
                    }


                    // Eleven cells: id, name, reply type, states, types and priorities, the
                    // addnotehistory and enabled checkboxes, the editor link, and the translation
                    // link keyed by data-id.
                    var newrowdata = new[] {	templateid.ToString(),
                                                templatename,
												Enums.ReplyTypeMethods.GetDescription((ReplyType)autoreplyoptions),
												"<div title=\"" + statenamestring +
												"\">" + statenames + "</div>",
                                                "<div title=\"" + typenames +
                                                "\">" + descriptiontypenames + "</div>",
                                                "<div title=\"" + priorityname +
                                                "\">" + descriptionpriority + "</div>",
                                                "<input type=\"checkbox\" title=\"addnotehistory\" " + (addnotehistory == 1 ? "checked=\"checked\"" : "") + "/>",
                                                "<input type=\"checkbox\" title=\"enabled\" " + (enabled == 1 ? "checked=\"checked\"" : "") + "/>",
                                                "<a href=\"" + General.PathPrefix() + "configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"" + General.PathPrefix() + "images/edit.png\" /></a>",
                                                "<a href=\"#\" class=\"altertextlanguages\" data-type=\"emailtemplate\" data-id=\"" + templateid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>"};

                    jsRes.AddedRows.Add(newrowdata);

                    AuditLog.Log(2, "Added 'Outgoing e-mail' template: '" + templatename + "'. (Outgoing e-mail templates)", templatename, User.Current());
                    UpdateController.Update(UpdateItem.OutgoingEmailTemplates);

                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Emsg = ex.Message;
                jsRes.Error = true;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Deletes a template row by id. Only htblemailtemplates is named in this handler's SQL.
        /// </summary>
        private static void TemplateDetailsRemove()
        {
            var context = HttpContext.Current;
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var jsRes = new JsReturnObject();

            // templateid must be an integer; it is parsed before the try.
            int templateid = int.Parse(context.Request["templateid"]);
            try
            {
                const string q = "DELETE FROM htblemailtemplates WHERE templateid=@p1";

                DB.ExecuteDataset(q, DB.NewDBParameter("@p1", templateid));
                // With response buffering on, the Clear after the try discards this 'ok', so the
                // client receives only the JSON.
                page.Response.Write("ok");
                // The row is already deleted at this point, so the audit name comes from the
                // posted name field.
                AuditLog.Log(3, "Deleted 'Outgoing e-mail' template: '" + context.Request["name"] + "'. (Outgoing e-mail templates)", context.Request["name"], User.Current());

                UpdateController.Update(UpdateItem.OutgoingEmailTemplates);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            page.Response.Clear();
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Lists ticket types that still have some priority not covered by a template of the
        /// requested reply type (art) within the chosen states. The template named by origid is
        /// left out. Each returned row is the id, the name and the icon.
        /// </summary>
        private static void GetTicketTypesNotInState()
        {
            var jsRes = new JsReturnObject();

            var context = HttpContext.Current;
            string shownStates = context.Request["stateid"];
            string[] shownState = shownStates.Split(',');
            try
            {
                // When present, origid keeps the template being edited out of the coverage. When
                // it is absent the clause is dropped and @orig is not referenced.
                string stateInfo = context.Request["origid"] ?? "";
                string id = "";
                foreach (string state in shownState)
                {
                    if (state != "")
                    {
                        if (id != "") { id += " OR "; }
                        // Each state id goes through int.Parse before it is joined into the SQL
                        // text, so a non-numeric id throws FormatException instead of reaching the
                        // query. '2,,5' gives ' AND (... = 2 OR ... = 5)' because empty parts are
                        // skipped.
                        id += "htblemailtemplatesticketstates.ticketstateid = " + int.Parse(state);
                    }
                }
                if (id != "")
                {
                    id = " AND (" + id + ")";
                }
                // Pairs are compared as 'type-priority' strings. The cross join builds every pair,
                // and the subquery builds the pairs that templates already cover. DISTINCT returns
                // each type that has at least one pair outside that set. With priorities 1 and 2,
                // a type covered for both is left out, while a type covered only for priority 1
                // stays.
                string query = @"SELECT DISTINCT tickettypeid, typename, icon FROM htbltickettypes CROSS JOIN htblpriorities
                                                        WHERE     (CONVERT(nvarchar(255), htbltickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblpriorities.priority) NOT IN
                                                        (SELECT     CONVERT(nvarchar(255), htblemailtemplatestickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblpriorities_1.priority) AS Expr1
                                                        FROM          htblemailtemplatestickettypes INNER JOIN
                                                                        htblemailtemplates ON htblemailtemplates.templateid = htblemailtemplatestickettypes.templateid INNER JOIN
                                                                        htblemailtemplatesticketstates ON htblemailtemplatesticketstates.templateid = htblemailtemplates.templateid RIGHT OUTER JOIN 
                                                                        htblemailtemplatespriorities LEFT OUTER JOIN
                                                                        htblpriorities AS htblpriorities_1 ON htblemailtemplatespriorities.priority = htblpriorities_1.priority ON
                                                                        htblemailtemplates.templateid = htblemailtemplatespriorities.templateid
                                                        WHERE (htblemailtemplates.replytype = @p2) " + id + (stateInfo == "" ? "" : " AND htblemailtemplates.templateid <> @orig") + ")) ORDER BY typename";
                // @orig is always bound, even when the clause that uses it is left out. @p2 takes
                // art as posted.
                var param = new[] {DB.NewDBParameter("@p2", context.Request["art"]),
                                    DB.NewDBParameter("@orig", stateInfo)};

                DataTable data = DB.ExecuteDataset(query, param);

                foreach (DataRow dr in data.Rows)
                {
                    jsRes.AddedRows.Add(new[] { dr["tickettypeid"].ToString(), dr["typename"].ToString(), dr["icon"].ToString() });
                }

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Lists states that still have some type, state and priority combination not covered by an
        /// outgoing template (outgoing = 1) of the requested reply type, leaving out origid. No
        /// type or state filter comes from the request. Each row is the id, the name and the
        /// colour.
        /// </summary>
        private static void GetUnfilledStates()
        {
            var jsRes = new JsReturnObject();
            var context = HttpContext.Current;
            try
            {
                string stateInfo = context.Request["origid"] ?? "";

                // Triples are compared as 'type-state-priority' strings built with CONVERT.
                // DISTINCT returns each state once, however many of its triples are uncovered.
                string query = @"SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color
                                                        FROM htbltickettypes CROSS JOIN htblticketstates CROSS JOIN htblpriorities
                                                        WHERE     ((CONVERT(nvarchar(255), htbltickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates.ticketstateid) + '-' + CONVERT(nvarchar(255), htblpriorities.priority)) NOT IN
                                                        (SELECT     CONVERT(nvarchar(255), htbltickettypes_1.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates_1.ticketstateid) + '-' + CONVERT(nvarchar(255), htblpriorities_1.priority) AS Expr1
                                                        FROM          htblticketstates AS htblticketstates_1 INNER JOIN
                                                                        htblemailtemplatesticketstates ON htblemailtemplatesticketstates.ticketstateid = htblticketstates_1.ticketstateid INNER JOIN
                                                                        htblemailtemplates ON htblemailtemplatesticketstates.templateid = htblemailtemplates.templateid RIGHT OUTER JOIN
                                                                        htblemailtemplatestickettypes LEFT OUTER JOIN
                                                                        htbltickettypes AS htbltickettypes_1 ON htblemailtemplatestickettypes.tickettypeid = htbltickettypes_1.tickettypeid ON 
                                                                        htblemailtemplates.templateid = htblemailtemplatestickettypes.templateid RIGHT OUTER JOIN 
                                                                        htblemailtemplatespriorities LEFT OUTER JOIN
                                                                        htblpriorities AS htblpriorities_1 ON htblemailtemplatespriorities.priority = htblpriorities_1.priority ON
                                                                        htblemailtemplates.templateid = htblemailtemplatespriorities.templateid
                                                        WHERE      (htblemailtemplates.outgoing = 1) AND (htblemailtemplates.replytype = @p1)" + (stateInfo == "" ? "" : " AND htblemailtemplates.templateid <> @orig") + ")) \r\n                                                        ORDER BY htblticketstates.statename";
                var param = new[] {DB.NewDBParameter("@p1", context.Request["art"]),
                                    DB.NewDBParameter("@orig", stateInfo)};

                DataTable data = DB.ExecuteDataset(query, param);

                foreach (DataRow dr in data.Rows)
                {
                    jsRes.AddedRows.Add(new[] { dr["ticketstateid"].ToString(), dr["statename"].ToString(), dr["color"].ToString() });
                }

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Lists priorities not yet used by any template of the requested reply type that is linked
        /// to one of the chosen states and one of the chosen types, excluding origid. Each row is
        /// the priority, the name and the colour.
        /// </summary>
        private static void GetPriorityNotInTypesAndState()
        {
            var jsRes = new JsReturnObject();
            var context = HttpContext.Current;
            try
            {
                string stateInfo = context.Request["origid"] ?? "";
                string shownStates = context.Request["stateid"];
                string[] shownState = shownStates.Split(',');
                string shownTypes = context.Request["typeid"];
                string[] shownType = shownTypes.Split(',');

                string id = "";
                foreach (string state in shownState)
                {
                    if (state != "")
                    {
                        if (id != "") { id += " OR "; }
                        // State ids, and type ids below, are int-parsed before being joined, as in
                        // GetTicketTypesNotInState. An empty selection adds no filter, so every
                        // template of that reply type counts.
                        id += "htblemailtemplatesticketstates.ticketstateid = " + int.Parse(state);
                    }
                }
                if (id != "")
                {
                    id = " AND (" + id + ")";
                }
                string type = "";
                foreach (string tstype in shownType)
                {
                    if (tstype != "")
                    {
                        if (type != "") { type += " OR "; }
                        type += "htblemailtemplatestickettypes.tickettypeid = " + int.Parse(tstype);
                    }
                }
                if (type != "")
                {
                    type = " AND (" + type + ")";
                }
                // Unlike the type and state lookups, this one compares priorities alone, so a
                // priority used by any matching template is left out.
                string query = @"SELECT DISTINCT priority, name, color FROM htblpriorities
                                                        WHERE     (priority NOT IN
                                                        (SELECT     htblemailtemplatespriorities.priority
                                                        FROM          htblemailtemplatespriorities INNER JOIN
                                                                        htblemailtemplatestickettypes ON htblemailtemplatestickettypes.templateid = htblemailtemplatespriorities.templateid INNER JOIN
                                                                        htblemailtemplates ON htblemailtemplates.templateid = htblemailtemplatestickettypes.templateid INNER JOIN
                                                                        htblemailtemplatesticketstates ON htblemailtemplatesticketstates.templateid = htblemailtemplates.templateid
                                                        WHERE (htblemailtemplates.replytype = @p2) "
                                + id
                                + type
                                + (stateInfo == "" ? "" : " AND htblemailtemplates.templateid <> @orig")
                                + ")) ORDER BY htblpriorities.name";


                var param = new[] { DB.NewDBParameter("@p2", context.Request["art"]),
                                    DB.NewDBParameter("@orig", stateInfo)};

                DataTable data = DB.ExecuteDataset(query, param);

                foreach (DataRow dr in data.Rows)
                {
                    jsRes.AddedRows.Add(new[] { dr["priority"].ToString(), dr["name"].ToString(), dr["color"].ToString() });
                }

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Stores the posted text and subject for one template. It writes no audit entry and adds
        /// no rows to the response.
        /// </summary>
        private static void TemplateDetailsUpdate()
        {
            var context = HttpContext.Current;
            int id = int.Parse(context.Request["id"]);
            string text = context.Request["text"];
            string subject = context.Request["subject"];
            var jsRes = new JsReturnObject();
            try
            {
                // Execute the update query
                const string q = "UPDATE htblemailtemplates SET text=@p1, subject=@p2 WHERE templateid=@p3";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", text), DB.NewDBParameter("@p2", subject), DB.NewDBParameter("@p3", id));
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Reports each account's last stored connection result without connecting. Every account
        /// becomes a seven-cell row: id, status, address, display name, incoming text, outgoing
        /// text and lasttried. Status is 2 when no server has mailserver = 1, 3 when
        /// General.ServiceDown is true for that server, 4 when lasttried is empty, 0 when both
        /// error texts are empty, and 1 otherwise. With method true, the result is returned without
        /// being written to the response.
        /// </summary>
        public static JsReturnObject TestEmailAccounts(bool method = false, string dateformattime = "")
        {
            var jsRes = new JsReturnObject();
            // '' selects the user's own DateTimeFormat, and '-1' selects the fixed pattern
            // 'yyyy,MM,dd,HH,mm', which prints year, month, day, hour and minute separated by
            // commas. Any other value is used as given.
            dateformattime = dateformattime == "" ? User.Current().DateTimeFormat : dateformattime == "-1" ? "yyyy,MM,dd,HH,mm" : dateformattime;
            try
            {
                // Only the first flagged server is checked. A null result means none is flagged,
                // and every row then gets status 2.
                var serverName = DB.ExecuteScalar("SELECT TOP 1 Servername FROM tsysASServers WHERE mailserver = 1");
                // With no flagged server, ServiceDown receives an empty name, but that case is
                // reported as status 2 before serverOffline is consulted.
                bool serverOffline = General.ServiceDown(serverName == null ? "" : serverName.ToString());
                // SELECT * supplies the columns used below: accountid, address, displayname,
                // noincoming, nooutgoing, lasttried and the two error code columns.
                DataTable emailAccounts = DB.ExecuteDataset("SELECT * FROM htblemailaccounts");
                // Two text columns are added to the in-memory table to hold the mapped messages;
                // nothing is written back to the database.
                emailAccounts.Columns.Add("emsgincoming", typeof(string));
                emailAccounts.Columns.Add("emsgoutgoing", typeof(string));

                foreach (DataRow dr in emailAccounts.Rows)
                {
                    if (serverName == null)
                    {
                        // For statuses 2, 3 and 4, a message cell holds '-1' when its direction is
                        // switched off and is empty otherwise. The time cell is empty.
                        jsRes.AddedRows.Add(new[] { dr["accountid"].ToString(), "2", dr["address"].ToString(), dr["displayname"].ToString(), Utils.FixDbNull<bool>(dr["noincoming"]) ? "-1" : "", Utils.FixDbNull<bool>(dr["nooutgoing"]) ? "-1" : "", "" });

                    }
                    else if (serverOffline)
                    {
                        jsRes.AddedRows.Add(new[] { dr["accountid"].ToString(), "3", dr["address"].ToString(), dr["displayname"].ToString(), Utils.FixDbNull<bool>(dr["noincoming"]) ? "-1" : "", Utils.FixDbNull<bool>(dr["nooutgoing"]) ? "-1" : "", "" });
                    }
                    else if (dr["lasttried"].ToString() == "")
                    {
                        jsRes.AddedRows.Add(new[] { dr["accountid"].ToString(), "4", dr["address"].ToString(), dr["displayname"].ToString(), Utils.FixDbNull<bool>(dr["noincoming"]) ? "-1" : "", Utils.FixDbNull<bool>(dr["nooutgoing"]) ? "-1" : "", "" });
                    }
                    else
                    {
                        // errorincoming is parsed from its printed value, so it must hold an
                        // integer. A non-integer value throws into the catch, which keeps the rows
                        // already added and sets Error.
                        switch (int.Parse(dr["errorincoming"].ToString()))
                        {
                            case 0:
                                dr["emsgincoming"] = "";
                                break;
                            case 1:
                                dr["emsgincoming"] = "Unknown error.";
                                break;
                            case 2:
                                dr["emsgincoming"] = "Connection error.";
                                break;
                            case 3:
                                dr["emsgincoming"] = "Inbox folder not found.";
                                break;
                            case 4:
                                dr["emsgincoming"] = "Archive folder not found.";
                                break;
                            case 5:
                                dr["emsgincoming"] = "Trash folder not found.";
                                break;
                            case 6:
                                dr["emsgincoming"] = "Login error.";
                                break;
                            case 7:
                                dr["emsgincoming"] = "Wrong encryption key.";
                                break;
                            default:
                                dr["emsgincoming"] = "Unknown error.";
                                break;
                        }
                        // Outgoing codes use their own table: connection and login errors are 8
                        // and 9 here, and codes 2 and 6 are not listed, so they fall to 'Unknown
                        // error.'.
                        switch (int.Parse(dr["erroroutgoing"].ToString()))
                        {
                            case 0:
                                dr["emsgoutgoing"] = "";
                                break;
                            case 1:
                                dr["emsgoutgoing"] = "Unknown error.";
                                break;
                            case 3:
                                dr["emsgoutgoing"] = "Inbox folder not found.";
                                break;
                            case 4:
                                dr["emsgoutgoing"] = "Archive folder not found.";
                                break;
                            case 5:
                                dr["emsgoutgoing"] = "Trash folder not found.";
                                break;
                            case 7:
                                dr["emsgoutgoing"] = "Wrong encryption key.";
                                break;
                            case 8:
                                dr["emsgoutgoing"] = "Connection error.";
                                break;
                            case 9:
                                dr["emsgoutgoing"] = "Login error.";
                                break;
                            case 10:
                                dr["emsgoutgoing"] = "Security error";
                                break;
                            case 11:
                                dr["emsgoutgoing"] = "User password or/and SSL error.";
                                break;
                            default:
                                dr["emsgoutgoing"] = "Unknown error.";
                                break;
                        }
                        // Status 0 needs both mapped texts to be empty, so a switched-off
                        // direction still needs code 0.
                        if (dr["emsgincoming"].ToString() == "" && dr["emsgoutgoing"].ToString() == "")
                        {
                            // The time cell uses the format chosen at the top of the method.
                            jsRes.AddedRows.Add(new[] { dr["accountid"].ToString(), "0", dr["address"].ToString(), dr["displayname"].ToString(), Utils.FixDbNull<bool>(dr["noincoming"]) ? "-1" : "", Utils.FixDbNull<bool>(dr["nooutgoing"]) ? "-1" : "", ((DateTime)dr["lasttried"]).ToString(dateformattime) });
                        }
                        else
                        {

                            // For each direction, the cell holds the error text if there is one,
                            // otherwise '-1' if that direction is switched off, otherwise an empty
                            // string. The (DateTime) cast is reached only when lasttried printed
                            // as non-empty.
                            jsRes.AddedRows.Add(new[] { dr["accountid"].ToString(), "1", dr["address"].ToString(), dr["displayname"].ToString(), dr["emsgincoming"].ToString() == "" ? Utils.FixDbNull<bool>(dr["noincoming"]) ? "-1" : "" : dr["emsgincoming"].ToString(), dr["emsgoutgoing"].ToString() == "" ? Utils.FixDbNull<bool>(dr["nooutgoing"]) ? "-1" : "" : dr["emsgoutgoing"].ToString(), ((DateTime)dr["lasttried"]).ToString(dateformattime) });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch does not call ErrorLogging, unlike the other handlers.
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            if (!method)
            {
                var page = (System.Web.UI.Page)HttpContext.Current.Handler;
                page.Response.Write(jsRes.GetJson());
            }
            return jsRes;
        }

        /// <summary>
        /// Tests settings live. It logs in over IMAP, makes sure the archive, inbox and ignored
        /// folders exist, creating any that are missing, and then opens a TCP connection to the
        /// SMTP server and reads its greeting. It returns ['1', 'ok'] on success or ['0', message]
        /// at the first failure, and the using block disposes the IMAP client on every return.
        /// </summary>
        private static string[] TestIncomingEmail(string mailserverincoming, bool ssl, string username, string password, int port, string inboxfolders, string archivefolder, string SMTPserver, int SMTPport, string ignoredfolder, string encoded)
        {
            var encrypter = ((CredentialEncryption) HttpContext.Current.Application["CredentialEncryption"]).GetCipher();
            var encryptionKeyHash = ((CredentialEncryption) HttpContext.Current.Application["CredentialEncryption"]).credentialEncryptionHash;

            // encoded '1' means the posted password is ciphertext, so it is decrypted with the
            // current key hash. Any other value uses the password as typed.
            if (encoded == "1")
            {
                password = encrypter.Decrypt(password, encryptionKeyHash);
            }

            using (var client = new Imap())
            {
                try
                {
                    // The stored timeout is in seconds and the client expects milliseconds, so a
                    // stored value of 30 becomes 30000.
                    client.Timeout = int.Parse(DB.ExecuteScalar("SELECT timeout FROM htblemailsetup").ToString()) * 1000;
                    // ssl selects implicit TLS from the first byte or a plain connection; no other
                    // mode is offered here.
                    client.Connect(mailserverincoming, port, ssl ? SslMode.Implicit : SslMode.None);
                    client.Login(username, password);
                }
                catch (Exception ex)
                {
                    // A connect or login failure returns the library's message directly, and no
                    // later step is attempted.
                    return new[] { "0", ex.Message };
                }
                // Folder names are collected only to list the available choices in the error
                // messages below.
                ImapFolderCollection folders = client.GetFolderList();
                string foldernames = "";
                foreach (ImapFolder folder in folders)
                {
                    if (foldernames != "") { foldernames += ", "; }
                    foldernames += folder.Name;
                }
                // The archive value is split on commas, while inbox folders are split on
                // semicolons. Each archive name that is not found is created, and a failed create
                // returns the list of existing folders.
                foreach (string folder in (archivefolder).Split(','))
                {
                    if (!client.FolderExists(folder))
                    {
                        try
                        {
                            client.CreateFolder(folder);
                        }
                        catch
                        {
                            return new[] { "0", "Archive folder '" + folder + "' not found. Possible foldernames are: " + foldernames };
                        }

                    }
                }

                // Inbox names are trimmed after the semicolon split, the same way the save
                // handlers split them.
                foreach (string folder in (inboxfolders).Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()))
                {
                    if (!client.FolderExists(folder))
                    {
                        try
                        {
                            client.CreateFolder(folder);
                        }
                        catch
                        {
                            return new[] { "0", "Inbox folder '" + folder + "' not found. Possible foldernames are: " + foldernames };
                        }
                    }
                }
                // The ignored folder is a single name and is checked and created the same way.
                if (!client.FolderExists(ignoredfolder))
                {
                    try
                    {
                        client.CreateFolder(ignoredfolder);
                    }
                    catch
                    {
                        return new[] { "0", "The folder '" + ignoredfolder + "' not found. Possible foldernames are: " + foldernames };
                    }
                }
                // Only the first line from the SMTP server is read. A ready SMTP server greets
                // with reply code 220, so any first line without '220' counts as a failure.
                var outServer = new TcpClient();
                try
                {
                    // The SMTP check is a raw TCP connect with no TLS and no login.
                    // TcpClient.Connect throws when the connection fails, and the catch reports
                    // that with the exception text.
                    outServer.Connect(SMTPserver, SMTPport);
                    if (outServer.Connected)
                    {
                        var ns = outServer.GetStream();
                        var sr = new System.IO.StreamReader(ns);
                        var response = sr.ReadLine();
                        // If the server closes without sending a line, ReadLine returns null and
                        // Contains throws. The catch turns that into a connection failure message.
                        if (!response.Contains("220"))
                        {
                            return new[] { "0", "Cannot connect to the SMTP server '" + SMTPserver + "' on port " + SMTPport + "." };
                        }
                    }

                }
                catch (Exception ex)
                {
                    return new[] { "0", "Cannot connect to the SMTP server '" + SMTPserver + "' on port " + SMTPport + ". " + ex.Message };
                }
                finally
                {
                    // Close runs on every path, including the early return inside the try.
                    outServer.Close();
                }

                return new[] { "1", "ok" };
            }
        }

        /// <summary>
        /// Runs TestIncomingEmail with the posted settings and returns only its message cell: 'ok'
        /// or the failure text. The '0' or '1' flag is dropped, so a failed test is not marked with
        /// Error. The ignored folder is taken from the trashfolder field.
        /// </summary>
        private static void EmailAccountTest()
        {
            var context = HttpContext.Current;

            var jsRes = new JsReturnObject();
            try
            {

                // int.Parse on serverport and SMTPport runs while the arguments are built, so a
                // blank port fails with FormatException before any connection is made.
                string[] result = TestIncomingEmail(
                    context.Request["mailserver"],
                    (context.Request["ssl"] == "1"),
                    context.Request["username"],
                    context.Request["password"],
                    int.Parse(context.Request["serverport"]),
                    context.Request["inboxfolders"],
                    context.Request["archivefolder"],
                    context.Request["SMTPserver"],
                    int.Parse(context.Request["SMTPport"]),
                    context.Request["trashfolder"],
                    context.Request["encoded"]
                );
                jsRes.AddedRows.Add(new[] { result[1] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Creates a dispatching rule from the rule editor. The rule row is written first, enabled
        /// and placed after the current last sortorder, and then its conditions and actions are
        /// written by form index. Action type 6 becomes a task row with agent and team rows; types
        /// 7, 8 and any other become action rows. Nothing is written unless the name is non-empty
        /// and the checksum over the name plus the first condition text passes.
        /// </summary>
        private static void AddRule()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                // name and description are stored as posted; only name must be non-empty.
                string name = context.Request["name"];
                string description = context.Request["description"];
                int nrOfConditions = int.Parse(context.Request["nrofconditions"]);
                int nrOfActions = int.Parse(context.Request["nrofactions"]);
                // stopdispatching is a checkbox and is 'on' when ticked.
                var stopdispatching = (context.Request["stopdispatching"] ?? "") == "on";

                // The checksum input is the name joined with conditiontext1, so both feed the
                // check.
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name + context.Request["conditiontext1"]))
                {

                    int sortorder = 0;

                    //get the last sortorder
                    try
                    {
                        // MAX over an empty table yields DBNull, which prints as empty and leaves
                        // sortorder at 0. A null scalar throws at ToString, and the empty catch
                        // also leaves 0. Either way, the pre-increment in the insert gives the
                        // first rule sortorder 1.
                        int.TryParse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblspecialrules").ToString(), out sortorder);
                    }
                    catch { }

                    const string q = "INSERT INTO htblspecialrules (name, description, sortorder, stopdispatching, enabled) VALUES (@p1, @p2, @p3, @p4, 1)";
                    int ruleid;
                    // The rule row is written and audited before any condition or action, so an
                    // exception in the loops below leaves the rule stored with only the parts
                    // written so far.
                    DB.ExecuteInsert(q, out ruleid, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", description), DB.NewDBParameter("@p3", ++sortorder), DB.NewDBParameter("@p4", stopdispatching ? 1 : 0));
                    AuditLog.Log(2, "Added new ticket dispatching rule: '" + name + "'. (Ticket dispatching)", name, User.Current());

                    // Indexes run from 1 to nrofconditions. An index whose conditiontype is absent
                    // is skipped.
                    for (var i = 1; i <= nrOfConditions; i++)
                    {
                        if (context.Request["conditiontype" + i] != null)
                        {
                            const string sqlStatement = "INSERT INTO htblspecialrulesconditions (ruleid, type, condition, text) VALUES (@p1,@p2,@p3,@p4)";
                            DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", context.Request["conditiontype" + i]), DB.NewDBParameter("@p3", context.Request["conditioncondition" + i]), DB.NewDBParameter("@p4", context.Request["conditiontext" + i]));
                        }
                    }

                    // Actions use their own counter, nrofactions, and the same skip rule for
                    // absent indexes.
                    for (var i = 1; i <= nrOfActions; i++)
                    {
                        if (context.Request["actiontype" + i] != null)
                        {
                            // Type 6 needs tasktypeselect. Without it a CustomException stops the
                            // loop, and the parts written earlier stay stored.
                            if (context.Request["actiontype" + i] == "6")
                            {
                                if (context.Request["tasktypeselect" + i] == null)
                                {
                                    throw new CustomException("No event type selected. If there are none, please create one at 'Configuration > General Settings'");
                                }
                                const string sqlStatementInsert = "INSERT INTO htblspecialrulestasks (ruleid, typeid, minutesdelay, minutesrequired, title, description, allday, showtoteam) VALUES (@p1,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
                                int ruletaskid;
                                // Delay, required minutes, title and description are passed as
                                // posted strings. ruletaskid receives the new task's id for the
                                // agent and team rows.
                                DB.ExecuteInsert(sqlStatementInsert, out ruletaskid, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p3", context.Request["tasktypeselect" + i]), DB.NewDBParameter("@p4", context.Request["taskdelay" + i]), DB.NewDBParameter("@p5", context.Request["taskrequired" + i]), DB.NewDBParameter("@p6", context.Request["tasktitle" + i]), DB.NewDBParameter("@p7", context.Request["taskdescription" + i]), DB.NewDBParameter("@p8", (context.Request["allday" + i] == "on" ? 1 : 0)), DB.NewDBParameter("@p9", (context.Request["showtoteam" + i] == "on" ? 1 : 0)));

                                // agents is a JSON object keyed by integers, and each value holds
                                // id and editAllowed. Json.NET reads whole numbers into object as
                                // long, hence the long cast before narrowing to int. The JSON text
                                // 'null' deserializes to null and adds no rows.
                                var objSerializerEmails = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(context.Request["agents" + i]);
                                if (objSerializerEmails != null)
                                {
                                    foreach (var obj in objSerializerEmails.Values)
                                    {
                                        // An id that is not a whole number deserializes as another
                                        // type, and the long cast throws InvalidCastException.
                                        int agentid = (int)((long)obj["id"]);
                                        bool editAllowed = (bool)obj["editAllowed"];
                                        const string sqlStatement = "INSERT INTO htblspecialrulestaskagents (ruletaskid,agentid,editallowed) VALUES (@taskid, @agentid, @editallowed)";
                                        DB.ExecuteNonQuery(sqlStatement, DB.NewDBParameter("@taskid", ruletaskid), DB.NewDBParameter("@agentid", agentid), DB.NewDBParameter("@editallowed", editAllowed));
                                    }
                                }

                                // Teams use the same JSON shape and rules as agents.
                                var jsonSerializerTeams = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(context.Request["teams" + i]);
                                if (jsonSerializerTeams != null)
                                {
                                    foreach (var obj in jsonSerializerTeams.Values)
                                    {
                                        int teamid = (int)((long)obj["id"]);
                                        bool editAllowed = (bool)obj["editAllowed"];
                                        const string sqlStatement = "INSERT INTO htblspecialrulestaskteams (ruletaskid, teamid, editallowed) VALUES (@taskid, @teamid, @editallowed)";
                                        DB.ExecuteNonQuery(sqlStatement, DB.NewDBParameter("@taskid", ruletaskid), DB.NewDBParameter("@teamid", teamid), DB.NewDBParameter("@editallowed", editAllowed));
                                    }
                                }
                            }
                            else if (context.Request["actiontype" + i] == "7")
                            {
                                const string sqlStatement = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                // Type 7 stores followupdays as typeid, or -99999 when
                                // followuptype is '0'.
                                DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", 7), DB.NewDBParameter("@p3", (context.Request["followuptype" + i] == "0" ? "-99999" : context.Request["followupdays" + i])));
                            }
                            else if (context.Request["actiontype" + i] == "8")
                            {
                                const string sqlStatement = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                // Type 8 always stores typeid 1.
                                DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", 8), DB.NewDBParameter("@p3", 1));
                            }
                            else
                            {
                                const string sqlStatement = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                // Any other type stores actionaction as typeid.
                                DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", context.Request["actiontype" + i]), DB.NewDBParameter("@p3", context.Request["actionaction" + i]));
                            }
                        }
                    }
                    // Seven cells: id, name, description, the move-down and move-up links, the
                    // enabled checkbox ticked, the stopdispatching checkbox as posted, and the
                    // edit link with the id in rel.
                    var newrowdata = new[] { ruleid.ToString(),
                        name,
                        description,
                        "<a href=\"#\" class=\"down\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a><a href=\"#\" class=\"up\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>",
                        "<input type=\"checkbox\" title=\"enabled\" name=\"enabled\" checked=\"checked\"/>",
                        "<input type=\"checkbox\" title=\"stopdispatching\" name=\"stopdispatching\" "+ (stopdispatching ? "checked=\"checked\"" : "") +"/>",
                        "<a href=\"#\" class=\"editdispatchingrule\" rel=\"" + ruleid + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\"/></a>"
                    };
                    jsRes.AddedRows.Add(newrowdata);
                    UpdateController.Update(UpdateItem.HelpDeskConfig);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Returns id and name lists for select controls. Type 1 gives ticket types, 2 states, 3
        /// priorities, 4 teams and 5 agents whose user has a userid above 0, plus an active flag.
        /// Names are HTML-encoded. An unknown type leaves ReturnValues unset without setting Error.
        /// </summary>
        private static void GetData()
        {
            string sqlStatement = "";
            var jsRes = new JsReturnObject();

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            int selecttype = int.Parse(context.Request["type"]);
            try
            {
                switch (selecttype)
                {
                    case 1:
                        sqlStatement = "SELECT tickettypeid AS id, typename AS name FROM htbltickettypes ORDER BY name";
                        break;

                    case 2:
                        sqlStatement = "SELECT ticketstateid AS id, statename AS name FROM htblticketstates ORDER BY name";
                        break;

                    case 3:
                        // Priorities are ordered by sortorder; the other lists are ordered by
                        // name.
                        sqlStatement = "SELECT priority AS id, name AS name FROM htblpriorities ORDER BY sortorder";
                        break;

                    case 4:
                        sqlStatement = "SELECT teamid AS id, teamname AS name FROM htblteams ORDER BY name";
                        break;

                    case 5:
                        // Agents are joined to users to get the name; only users with userid above
                        // 0 are listed.
                        sqlStatement = @"SELECT htblagents.agentid AS id, htblusers.name, htblagents.active
                                    FROM htblagents JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 ORDER BY htblusers.name";
                        break;

                }

                if (sqlStatement != "")
                {
                    DataTable dtblSpecialRules = DB.ExecuteDataset(sqlStatement);

                    var result = new Dictionary<string, object>();
                    var items = new List<Dictionary<string, object>>();

                    foreach (DataRow dr in dtblSpecialRules.Rows)
                    {
                        var item = new Dictionary<string, object>();

                        item.Add("id", dr["id"].ToString());
                        item.Add("name", HttpUtility.HtmlEncode((string)dr["name"]));

                        // Only the agent list adds the active flag to each item.
                        if (selecttype == 5)
                            item.Add("active", (bool)dr["active"]);

                        items.Add(item);
                    }

                    result.Add("Items", items);

                    jsRes.ReturnValues = result;
                }

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Deletes a rule row after reading its name for the audit entry. Only htblspecialrules is
        /// named in this handler's SQL.
        /// </summary>
        private static void DeleteRule()
        {
            var jsRes = new JsReturnObject();

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            string name;
            try
            {
                int ruleid = int.Parse(context.Request["ruleid"]);
                const string q1 = "Select name from htblspecialrules where ruleid=@p1";
                // The (string) cast needs a non-null name; the name feeds only the audit text.
                name = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@p1", ruleid));
                const string q = "DELETE FROM htblspecialrules WHERE ruleid=@p1";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", ruleid));

                AuditLog.Log(3, "Deleted ticket dispatching rule: '" + name + "'. (E-mail account)", name, User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Inline edit for the rules table. name and description each fall back to value when their
        /// own field is absent, and both columns are written every time. The response echoes value,
        /// or originalvalue on failure.
        /// </summary>
        private static void TableDispatching()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {

                int id = int.Parse(context.Request["ruleid"]);
                string name = (context.Request["name"] != null ? context.Request["name"] : context.Request["value"]);
                string description = (context.Request["description"] != null ? context.Request["description"] : context.Request["value"]);
                const string q1 = "Select name from htblspecialrules where ruleid=@p1";
                // The old name is read for the audit text only.
                string nameOld = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@p1", id));

                // Execute the update query
                const string q = "UPDATE htblspecialrules SET name=@p1, description=@p2 WHERE ruleid=@p3";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", description), DB.NewDBParameter("@p3", id));

                jsRes.AddedRows.Add(new[] { context.Request["value"] });
                AuditLog.Log(1, "Altered ticket dispatching rule: '" + nameOld + "'. (Ticket dispatching)", User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
                jsRes.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Updates a rule from the editor. Name, description and stopdispatching are written, then
        /// all conditions, actions and tasks are deleted and rebuilt from the form, using the same
        /// index and action-type rules as AddRule. It returns three one-cell rows: name,
        /// description, and '1' or '0' for stopdispatching. sortorder and enabled are left
        /// unchanged.
        /// </summary>
        private static void EditRule()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                string name = context.Request["name"];
                string description = context.Request["description"];
                int nrOfConditions = int.Parse(context.Request["nrofconditions"]);
                int nrOfActions = int.Parse(context.Request["nrofactions"]);
                int ruleid = int.Parse(context.Request["id"]);
                var stopdispatching = (context.Request["stopdispatching"] ?? "") == "on";

                // Same gate as AddRule: a non-empty name and a checksum over the name plus
                // conditiontext1.
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name + context.Request["conditiontext1"]))
                {

                    const string q1 = "Select name from htblspecialrules where ruleid=@p1";
                    var ruleNameOld = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@p1", ruleid));
                    const string q = "UPDATE htblspecialrules SET name=@p1, description=@p2, stopdispatching=@p5 WHERE ruleid=@p4";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", description), DB.NewDBParameter("@p4", ruleid), DB.NewDBParameter("@p5", stopdispatching ? 1 : 0));

                    // The deletes run before the reinserts, so an exception in the loops leaves
                    // the rule with only the parts written so far.
                    const string q2 = "DELETE FROM htblspecialrulesconditions WHERE ruleid=@p1";
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", ruleid));
                    const string q3 = "DELETE FROM htblspecialrulesactions WHERE ruleid=@p1";
                    DB.ExecuteNonQuery(q3, DB.NewDBParameter("@p1", ruleid));
                    const string q4 = "DELETE FROM htblspecialrulestasks WHERE ruleid=@p1";
                    DB.ExecuteNonQuery(q4, DB.NewDBParameter("@p1", ruleid));
                    AuditLog.Log(1, "Altered ticket dispatching rule: '" + ruleNameOld + "'. (Ticket dispatching)", User.Current());

                    for (var i = 1; i <= nrOfConditions; i++)
                    {
                        if (context.Request["conditiontype" + i] != null)
                        {
                            const string sqlStatement = "INSERT INTO htblspecialrulesconditions (ruleid, type, condition, text) VALUES (@p1,@p2,@p3,@p4)";
                            DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", context.Request["conditiontype" + i]), DB.NewDBParameter("@p3", context.Request["conditioncondition" + i]), DB.NewDBParameter("@p4", context.Request["conditiontext" + i]));
                        }
                    }

                    for (var i = 1; i <= nrOfActions; i++)
                    {
                        if (context.Request["actiontype" + i] != null)
                        {

                            if (context.Request["actiontype" + i] == "6")
                            {
                                const string sqlStatementInsert = "INSERT INTO htblspecialrulestasks (ruleid, typeid, minutesdelay, minutesrequired, title, description, allday, showtoteam) VALUES (@p1,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
                                int ruletaskid;
                                DB.ExecuteInsert(sqlStatementInsert, out ruletaskid, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p3", context.Request["tasktypeselect" + i]), DB.NewDBParameter("@p4", context.Request["taskdelay" + i]), DB.NewDBParameter("@p5", context.Request["taskrequired" + i]), DB.NewDBParameter("@p6", context.Request["tasktitle" + i]), DB.NewDBParameter("@p7", context.Request["taskdescription" + i]), DB.NewDBParameter("@p8", (context.Request["allday" + i] == "on" ? 1 : 0)), DB.NewDBParameter("@p9", (context.Request["showtoteam" + i] == "on" ? 1 : 0)));

                                var objSerializerEmails = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(context.Request["agents" + i]);
                                if (objSerializerEmails != null)
                                {
                                    foreach (var obj in objSerializerEmails.Values)
                                    {
                                        int agentid = (int)((long)obj["id"]);
                                        bool editAllowed = (bool)obj["editAllowed"];
                                        const string sqlStatement = "INSERT INTO htblspecialrulestaskagents (ruletaskid,agentid,editallowed) VALUES (@taskid, @agentid, @editallowed)";
                                        DB.ExecuteNonQuery(sqlStatement, DB.NewDBParameter("@taskid", ruletaskid), DB.NewDBParameter("@agentid", agentid), DB.NewDBParameter("@editallowed", editAllowed));
                                    }
                                }

                                var jsonSerializerTeams = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(context.Request["teams" + i]);
                                if (jsonSerializerTeams != null)
                                {
                                    foreach (var obj in jsonSerializerTeams.Values)
                                    {
                                        int teamid = (int)((long)obj["id"]);
                                        bool editAllowed = (bool)obj["editAllowed"];
                                        const string sqlStatement = "INSERT INTO htblspecialrulestaskteams (ruletaskid, teamid, editallowed) VALUES (@taskid, @teamid, @editallowed)";
                                        DB.ExecuteNonQuery(sqlStatement, DB.NewDBParameter("@taskid", ruletaskid), DB.NewDBParameter("@teamid", teamid), DB.NewDBParameter("@editallowed", editAllowed));
                                    }
                                }
                            }
                            else if (context.Request["actiontype" + i] == "7")
                            {
                                const string sqlStatement = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", context.Request["actiontype" + i]), DB.NewDBParameter("@p3", (context.Request["followuptype" + i] == "0" ? "-99999" : context.Request["followupdays" + i])));
                            }
                            else if (context.Request["actiontype" + i] == "8")
                            {
                                const string sqlStatement = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", 8), DB.NewDBParameter("@p3", 1));
                            }
                            else
                            {
                                const string sqlStatement = "INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)";
                                DB.ExecuteDataset(sqlStatement, DB.NewDBParameter("@p1", ruleid), DB.NewDBParameter("@p2", context.Request["actiontype" + i]), DB.NewDBParameter("@p3", context.Request["actionaction" + i]));
                            }
                        }
                    }

                    jsRes.AddedRows.Add(new[] { name });
                    jsRes.AddedRows.Add(new[] { description });
                    jsRes.AddedRows.Add(new[] { stopdispatching ? "1" : "0" });
                    UpdateController.Update(UpdateItem.HelpDeskConfig);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Renumbers rules in the posted order: ids '12,7,9' set sortorder 1 for rule 12, 2 for
        /// rule 7 and 3 for rule 9. Rules missing from the list keep their old sortorder.
        /// </summary>
        private static void DispatchingSort()
        {
            var context = HttpContext.Current;
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var jsRes = new JsReturnObject();

            string ids = context.Request["ids"];
            string[] id = ids.Split(',');
            try
            {
                int i = 1;

                foreach (string ruleid in id)
                {
                    const string q = "UPDATE htblspecialrules SET sortorder = @p1 WHERE ruleid = @p2";
                    // ruleid is passed as the posted string.
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", i), DB.NewDBParameter("@p2", ruleid));

                    i++;
                }
                AuditLog.Log(1, "Altered 'dispatching rules' positions. (Ticket dispatching)", User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Toggles one checkbox in the rules table: enabled when that field is posted, otherwise
        /// stopdispatching. The old value and the rule name are read first for the audit entry, and
        /// the new stored value is true only for '1'.
        /// </summary>
        private static void AlterDispatching()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                if (context.Request["enabled"] != null)
                {
                    const string q1 = "Select enabled from htblspecialrules where ruleid = @ruleid";
                    bool enabledOld = (bool)DB.ExecuteScalar(q1, DB.NewDBParameter("@ruleid", context.Request["ruleid"]));
                    const string q2 = "Select name from htblspecialrules where ruleid = @ruleid";
                    string name = (string)DB.ExecuteScalar(q2, DB.NewDBParameter("@ruleid", context.Request["ruleid"]));
                    const string q = "UPDATE htblspecialrules SET enabled = @p1 WHERE ruleid = @p2";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", (context.Request["enabled"] == "1")), DB.NewDBParameter("@p2", context.Request["ruleid"]));
                    // Convert.ToBoolean on an int maps 0 to false and any other number to true,
                    // which gives the new value in the audit entry.
                    AuditLog.Log(1, "Altered 'Enabled' checkbox in rules table, row '" + name + "'.", enabledOld, Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox");
                }
                else
                {
                    const string q1 = "Select stopdispatching from htblspecialrules WHERE ruleid = @ruleid";
                    bool stopdispatchingOld = (bool)DB.ExecuteScalar(q1, DB.NewDBParameter("@ruleid", context.Request["ruleid"]));
                    const string q2 = "Select name from htblspecialrules where ruleid = @ruleid";
                    string name = (string)DB.ExecuteScalar(q2, DB.NewDBParameter("@ruleid", context.Request["ruleid"]));

                    const string q = "UPDATE htblspecialrules SET stopdispatching = @p1 WHERE ruleid = @p2";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1",(context.Request["stopdispatching"] == "1") ), DB.NewDBParameter("@p2", context.Request["ruleid"]));
                    AuditLog.Log(1, "Altered 'Stop processing' checkbox in rules table, row '" + name + "'.", stopdispatchingOld, Convert.ToBoolean(int.Parse(context.Request["stopdispatching"])), User.Current(), "checkbox");
                }
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Creates an automatic closing rule. Each of its three time steps is a number plus a unit
        /// flag, where 1 means days; the rule also has two mail flags and two messages, and it
        /// applies to the posted ticket types and states. FindAutoClose runs first with these
        /// values, so matching tickets get their autoclose stage before the rule row exists. Then
        /// the rule and its type and state links are inserted and an eleven-cell row is built.
        /// </summary>
        private static void AddAutomaticClose()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                // All six time fields go through int.Parse, so all must be posted.
                int timeone = int.Parse(context.Request["time1a"]);
                int timetwo = int.Parse(context.Request["time2a"]);
                int timethree = int.Parse(context.Request["time3a"]);
                int dayone = int.Parse(context.Request["time1b"]);
                int daytwo = int.Parse(context.Request["time2b"]);
                int daythree = int.Parse(context.Request["time3b"]);
                // Mail flags are checkboxes here, 'on' when ticked, whereas
                // AlterAutomaticCloseDetails takes 0 or 1.
                int mailone = (context.Request["mail1"] ?? "") == "on" ? 1 : 0;
                int mailtwo = (context.Request["mail2"] ?? "") == "on" ? 1 : 0;
                string messageone = context.Request["message1"];
                string messagetwo = context.Request["message2"];
                string shownTypes = context.Request["showntypes"];
                // The split arrays go straight to FindAutoClose, which parses each id. An empty
                // selection splits into one empty id and throws FormatException before anything is
                // inserted.
                string[] shownType = shownTypes.Split(',');
                string shownStates = context.Request["shownstates"];
                string[] shownState = shownStates.Split(',');
                FindAutoClose(timeone, timetwo, timethree, dayone, daytwo, daythree, shownType, shownState);

                // Execute the insert query
                const string q = "INSERT htblautomaticclose (time1,time2,time3,day1,day2,day3,mail1,mail2,message1,message2,lastedited) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,GETDATE())";
                int autocloseid = 0;
                // Messages and times are stored as posted; autocloseid receives the new row's id
                // for the link rows.
                DB.ExecuteInsert(q, out autocloseid, DB.NewDBParameter("@p1", timeone), DB.NewDBParameter("@p2", timetwo), DB.NewDBParameter("@p3", timethree), DB.NewDBParameter("@p4", dayone), DB.NewDBParameter("@p5", daytwo), DB.NewDBParameter("@p6", daythree), DB.NewDBParameter("@p7", mailone), DB.NewDBParameter("@p8", mailtwo), DB.NewDBParameter("@p9", messageone), DB.NewDBParameter("@p10", messagetwo));

                AuditLog.Log(2, "Added new automatic ticket closing rule. (Automatic ticket closing)", User.Current());

                string typenames = "";

                // Type and state ids are passed to the link inserts as strings.
                foreach (string tickettypeid in shownType)
                {
                    const string q2 = "INSERT htblautomaticclosetickettypes (autocloseid, tickettypeid) VALUES (@p1, @p2)";
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", autocloseid), DB.NewDBParameter("@p2", tickettypeid));
                }
                string statenames = "";

                foreach (string ticketstateid in shownState)
                {
                    const string q2 = "INSERT htblautomaticcloseticketstates (autocloseid, ticketstateid) VALUES (@p1, @p2)";
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", autocloseid), DB.NewDBParameter("@p2", ticketstateid));
                }

                const string querydesTypes = @"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblautomaticclosetickettypes ON 
                         htbltickettypes.tickettypeid = htblautomaticclosetickettypes.tickettypeid WHERE htblautomaticclosetickettypes.autocloseid = @p1";
                DataTable datasetdesTypes = DB.ExecuteDataset(querydesTypes, DB.NewDBParameter("@p1", autocloseid));
                string nametypenames = "";
                // The title lists every type name. The cell shows at most three, each with its
                // icon and cached colour, then a ', ...' div when a fourth exists. States below
                // follow the same pattern with their colour.
                foreach (DataRow rowitem in datasetdesTypes.Rows)
                {
                    if (nametypenames != "")
                    {
                        nametypenames += ", ";
                    }
                    nametypenames += rowitem["typename"];
                }
                string typename = "";
                int count = 0;
                foreach (DataRow rowitem in datasetdesTypes.Rows)
                {
                    if (count == 3)
                    {
                        typename += "<div>, ...</div>";
                        break;
                    }
                    count++;
                    if (typename != "")
                    {
                        typename += "<div>, </div>";
                    }
                    typename += "<div><div style=\"background: url('" + General.PathPrefix() +"helpdesk/icons/" + rowitem["icon"] +
                                            "') 0px 0px no-repeat; padding-left: 18px; color: " +
                                            CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Color, rowitem["tickettypeid"].ToString()) + ";\">" + rowitem["typename"] + "</div></div>";
                }
                typenames = "<div title=\"" + nametypenames +
                                              "\">" + typename + "</div>";
                const string queryDataStates = @"SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblautomaticcloseticketstates ON 
                         htblticketstates.ticketstateid = htblautomaticcloseticketstates.ticketstateid WHERE htblautomaticcloseticketstates.autocloseid = @p1";
                DataTable dataset = DB.ExecuteDataset(queryDataStates, DB.NewDBParameter("@p1", autocloseid));
                string namestates = "";
                foreach (DataRow rowitem in dataset.Rows)
                {
                    if (namestates != "")
                    {
                        namestates += ", ";
                    }
                    namestates += rowitem["statename"];
                }
                string states = "";
                count = 0;
                foreach (DataRow rowitem in dataset.Rows)
                {
                    if (count == 3)
                    {
                        states += "<div>, ...</div>";
                        break;
                    }
                    count++;
                    if (states != "")
                    {
                        states += "<div>, </div>";
                    }
                    states += "<div><div style=\"color: " + rowitem["color"] + ";\">" + rowitem["statename"] + "</div></div>";
                }
                statenames = "<div title=\"" + namestates +
                                              "\">" + states + "</div>";

                // Eleven cells: id, states, types, then for each of the three steps its time box
                // and unit select, with a mail checkbox and message link after the first two steps
                // and a translation link after the third.
                var newRowData = new[] {	autocloseid.ToString(),
                                                statenames,
                                                typenames,
    
                                                "<input type=\"text\" value=\"" + timeone + "\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time1a\" class=\"actime1 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time1b\" class=\"acday1\"><option value=\"0\">hours</option><option value=\"1\" " + (dayone == 1 ? "selected=\"selected\"" : "") + ">days</option></select>",
                                                "<input type=\"checkbox\" title=\"mail1\" class=\"acmail1\" " + (mailone == 1 ? "checked=\"checked\"" : "") + "/>",
                                                "<a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"" + autocloseid + "\" href=\"#\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\" width=\"16\" height=\"16\"/></a>",
                                                "<input type=\"text\" value=\"" + timetwo + "\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time2a\" class=\"actime2 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time2b\" class=\"acday2\"><option value=\"0\">hours</option><option value=\"1\" " + (daytwo == 1 ? "selected=\"selected\"" : "") + ">days</option></select>",
                                                "<input type=\"checkbox\" title=\"mail2\" class=\"acmail2\" " + (mailtwo == 1 ? "checked=\"checked\"" : "") + "/>",
                                                "<a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"" + autocloseid + "\" href=\"#\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\" width=\"16\" height=\"16\"/></a>",
                                                "<input type=\"text\" value=\"" + timethree + "\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time3a\" class=\"actime3 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time3b\" class=\"acday3\"><option value=\"0\">hours</option><option value=\"1\" " + (daythree == 1 ? "selected=\"selected\"" : "") + ">days</option></select>",                                                
                                                "<a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"" + autocloseid + "\" href=\"#\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/translate.png\" width=\"16\" height=\"16\"/></a>"
                                            };

                jsRes.AddedRows.Add(newRowData);
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Saves changed times, units and mail flags for an existing rule. The rule's current type
        /// and state links are read so that FindAutoClose can recompute stages with the new times
        /// before the update. The old mail flags are read for the audit, which logs one checkbox
        /// entry per changed flag, or one general entry when neither changed.
        /// </summary>
        private static void AlterAutomaticCloseDetails()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();

            try
            {
                int timeone = int.Parse(context.Request["time1"]);
                int timetwo = int.Parse(context.Request["time2"]);
                int timethree = int.Parse(context.Request["time3"]);
                int dayone = int.Parse(context.Request["day1"]);
                int daytwo = int.Parse(context.Request["day2"]);
                int daythree = int.Parse(context.Request["day3"]);
                // mail1 and mail2 arrive as integers here, not as checkbox 'on' values;
                // Convert.ToBoolean later treats any non-zero value as true.
                int mailone = int.Parse(context.Request["mail1"]);
                int mailtwo = int.Parse(context.Request["mail2"]);
                int id = int.Parse(context.Request["id"]);
                const string q2 = "SELECT htblautomaticcloseticketstates.ticketstateid FROM htblautomaticclose INNER JOIN htblautomaticcloseticketstates \r\n                                                            ON htblautomaticclose.autocloseid = htblautomaticcloseticketstates.autocloseid WHERE htblautomaticclose.autocloseid = @p1";
                // Ids are read back as strings so that they match FindAutoClose's parameters.
                string[] shownState = DB.ExecuteDataset(q2, DB.NewDBParameter("@p1", id)).AsEnumerable().Select(x => x["ticketstateid"].ToString()).ToArray();
                const string q3 = "SELECT htblautomaticclosetickettypes.tickettypeid FROM htblautomaticclose INNER JOIN htblautomaticclosetickettypes \r\n                                                            ON htblautomaticclose.autocloseid = htblautomaticclosetickettypes.autocloseid WHERE htblautomaticclose.autocloseid = @p1";
                string[] shownType = DB.ExecuteDataset(q3, DB.NewDBParameter("@p1", id)).AsEnumerable().Select(x => x["tickettypeid"].ToString()).ToArray();

                FindAutoClose(timeone, timetwo, timethree, dayone, daytwo, daythree, shownType, shownState);
                const string q4 = "Select mail1 from htblautomaticclose where autocloseid = @p9";
                // The (bool) casts need non-null bit columns.
                bool MailOne = (bool)DB.ExecuteScalar(q4, DB.NewDBParameter("@p9", id));
                const string q5 = "Select mail2 from htblautomaticclose where autocloseid = @p9";
                bool MailTwo = (bool)DB.ExecuteScalar(q5, DB.NewDBParameter("@p9", id));

                // Execute the update query
                const string q = "UPDATE htblautomaticclose SET time1 = @p1, time2 = @p2,time3 = @p3, day1 = @p4, day2 = @p5, day3 = @p6, mail1 = @p7, mail2 = @p8, lastedited = GETDATE() WHERE autocloseid = @p9";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", timeone), DB.NewDBParameter("@p2", timetwo), DB.NewDBParameter("@p3", timethree), DB.NewDBParameter("@p4", dayone), DB.NewDBParameter("@p5", daytwo), DB.NewDBParameter("@p6", daythree), DB.NewDBParameter("@p7", mailone), DB.NewDBParameter("@p8", mailtwo), DB.NewDBParameter("@p9", id));
                bool found = false;
                if (System.Convert.ToBoolean(mailone) != MailOne)
                {
                    AuditLog.Log(1, "Altered 'Send mail' checkbox in Rules table. (Automatic ticket closing)", MailOne, Convert.ToBoolean(mailone), User.Current(), "checkbox");
                    found = true;
                }
                if (System.Convert.ToBoolean(mailtwo) != MailTwo)
                {
                    AuditLog.Log(1, "Altered 'Send close pending mail' checkbox in Rules table. (Automatic ticket closing)", MailTwo, Convert.ToBoolean(mailtwo), User.Current(), "checkbox");
                    found = true;
                }
                if (!found)
                {
                    AuditLog.Log(1, "Altered an 'Automatic ticket closing' rule. (Automatic ticket closing)", User.Current());
                }
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Changes which types and states a rule covers. The stored times are read, with the day
        /// columns forced to 1 or 0, and passed to FindAutoClose with the new sets before the links
        /// are replaced. The response holds two one-cell rows, states first and then types, and
        /// lastedited is stamped.
        /// </summary>
        private static void AlterAutomaticClose()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                string shownTypes = context.Request["showntypes"];
                string[] shownType = shownTypes.Split(',');
                string shownStates = context.Request["shownstates"];
                string[] shownState = shownStates.Split(',');
                int id = int.Parse(context.Request["id"]);
                // The CASE turns any day value other than 1 into 0, matching FindAutoClose's test,
                // and yields an int so that the (int) casts hold.
                const string sqlStatement2 = "SELECT time1, time2, time3, CASE WHEN day1 = 1 THEN 1 ELSE 0 END AS d1, CASE WHEN day2 = 1 THEN 1 ELSE 0 END AS d2, CASE WHEN day3 = 1 THEN 1 ELSE 0 END AS d3\r\n                                                    FROM htblautomaticclose WHERE autocloseid = @p1";
                DataTable data = DB.ExecuteDataset(sqlStatement2, DB.NewDBParameter("@p1", id));
                // The stored times and day flags are reused unchanged; only the type and state
                // sets are new.
                FindAutoClose((int)data.Rows[0]["time1"], (int)data.Rows[0]["time2"], (int)data.Rows[0]["time3"], (int)data.Rows[0]["d1"], (int)data.Rows[0]["d2"], (int)data.Rows[0]["d3"], shownType, shownState);

                // Links are deleted and reinserted, so the posted lists become the full sets.
                const string q = "DELETE FROM htblautomaticclosetickettypes WHERE autocloseid = @p1";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", id));
                const string q3 = "DELETE FROM htblautomaticcloseticketstates WHERE autocloseid = @p1";
                DB.ExecuteNonQuery(q3, DB.NewDBParameter("@p1", id));

                string typenames = "";

                foreach (string tickettypeid in shownType)
                {
                    const string q2 = "INSERT htblautomaticclosetickettypes (autocloseid, tickettypeid) VALUES (@p1, @p2)";

                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", tickettypeid));
                }
                string statenames = "";

                foreach (string ticketstateid in shownState)
                {
                    const string q2 = "INSERT htblautomaticcloseticketstates (autocloseid, ticketstateid) VALUES (@p1, @p2)";
                    DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", ticketstateid));
                }

                const string querydesTypes = @"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblautomaticclosetickettypes ON 
                         htbltickettypes.tickettypeid = htblautomaticclosetickettypes.tickettypeid WHERE htblautomaticclosetickettypes.autocloseid = @p1";
                DataTable datasetdesTypes = DB.ExecuteDataset(querydesTypes, DB.NewDBParameter("@p1", id));
                string nametypenames = "";
                foreach (DataRow rowitem in datasetdesTypes.Rows)
                {
                    if (nametypenames != "")
                    {
                        nametypenames += ", ";
                    }
                    nametypenames += rowitem["typename"];
                }
                string typename = "";
                int count = 0;
                foreach (DataRow rowitem in datasetdesTypes.Rows)
                {
                    if (count == 3)
                    {
                        typename += "<div>, ...</div>";
                        break;
                    }
                    count++;
                    if (typename != "")
                    {
                        typename += "<div>, </div>";
                    }
                    typename += "<div><div style=\"background: url('" + General.PathPrefix() +"helpdesk/icons/" + rowitem["icon"] +
                                            "') 0px 0px no-repeat; padding-left: 18px; color: " +
                                            CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Color, rowitem["tickettypeid"].ToString()) + ";\">" + rowitem["typename"] + "</div></div>";
                }
                typenames = "<div title=\"" + nametypenames +
                    "\">" + typename + "</div>";
                statenames = "";
                const string queryDataStates = @"SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblautomaticcloseticketstates ON 
                         htblticketstates.ticketstateid = htblautomaticcloseticketstates.ticketstateid WHERE htblautomaticcloseticketstates.autocloseid = @p1";
                DataTable dataset = DB.ExecuteDataset(queryDataStates, DB.NewDBParameter("@p1", id));
                string namestates = "";
                foreach (DataRow rowitem in dataset.Rows)
                {
                    if (namestates != "")
                    {
                        namestates += ", ";
                    }
                    namestates += rowitem["statename"];
                }
                string states = "";
                count = 0;
                foreach (DataRow rowitem in dataset.Rows)
                {
                    if (count == 3)
                    {
                        states += "<div>, ...</div>";
                        break;
                    }
                    count++;
                    if (states != "")
                    {
                        states += "<div>, </div>";
                    }
                    states += "<div><div style=\"color: " + rowitem["color"] + ";\">" + rowitem["statename"] + "</div></div>";
                }
                statenames = "<div title=\"" + namestates +
                                              "\">" + states + "</div>";

                // lastedited is stamped after the links are rebuilt; no other column of the rule
                // changes.
                const string q4 = "UPDATE htblautomaticclose SET lastedited = GETDATE() WHERE autocloseid = @p1";
                DB.ExecuteNonQuery(q4, DB.NewDBParameter("@p1", id));

                jsRes.AddedRows.Add(new[] { statenames });
                jsRes.AddedRows.Add(new[] { typenames });
                AuditLog.Log(1, "Altered 'Automatic ticket closing' rule. (Automatic ticket closing)", User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Deletes a rule by the posted autocloseid string, which is passed as a parameter without
        /// parsing. The audit entry carries no rule name.
        /// </summary>
        private static void DeleteAutomaticClose()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                const string q = "DELETE FROM htblautomaticclose WHERE autocloseid = @p1";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", context.Request["autocloseid"]));
                AuditLog.Log(3, "Deleted automatic ticket closing rule.(Automatic ticket closing)", User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Lists ticket types not linked to any automatic closing rule that covers one of the
        /// chosen states, leaving out origid. Names are HTML-encoded. As in
        /// GetTicketTypesNotInState, state ids are int-parsed before being joined into the SQL.
        /// </summary>
        private static void GetATicketTypesNotInState()
        {
            var jsRes = new JsReturnObject();

            var context = HttpContext.Current;
            string shownStates = context.Request["stateid"];
            string[] shownState = shownStates.Split(',');
            try
            {
                string stateInfo = context.Request["origid"] ?? "";
                string id = "";
                foreach (string state in shownState)
                {
                    if (state != "")
                    {
                        if (id != "") { id += " OR "; }
                        id += "htblautomaticcloseticketstates.ticketstateid = " + int.Parse(state);
                    }
                }
                if (id != "")
                {
                    id = " AND (" + id + ")";
                }

                // NOT IN returns no rows at all if its list contains NULL, so the IS NOT NULL
                // filter keeps NULL type ids out of the list.
                string sql = @"SELECT tickettypeid, typename, icon FROM htbltickettypes
                                                        WHERE     (tickettypeid NOT IN
                                                        (SELECT     htblautomaticclosetickettypes.tickettypeid
                                                        FROM          htblautomaticclosetickettypes INNER JOIN
                                                                        htblautomaticclose ON htblautomaticclose.autocloseid = htblautomaticclosetickettypes.autocloseid
                                                                        INNER JOIN htblautomaticcloseticketstates ON htblautomaticcloseticketstates.autocloseid = htblautomaticclose.autocloseid
                                                        WHERE htblautomaticclosetickettypes.tickettypeid IS NOT NULL " + id + (stateInfo == "" ? "" : " AND htblautomaticclose.autocloseid <> @orig") + ")) ORDER BY typename";
                var param2 = DB.NewDBParameter("@orig", stateInfo);

                DataTable data = DB.ExecuteDataset(sql, param2);

                foreach (DataRow dr in data.Rows)
                {
                    // Type names are HTML-encoded here, unlike in the template lookups.
                    jsRes.AddedRows.Add(new[] { dr["tickettypeid"].ToString(), HttpUtility.HtmlEncode(dr["typename"].ToString()), dr["icon"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Lists states other than state 1 that still have a ticket type not covered by an
        /// automatic closing rule for that state, leaving out origid. State 1 is also the state
        /// FindAutoClose skips. Rows hold the id, the encoded name and the colour.
        /// </summary>
        private static void GetATUnfilledStates()
        {
            var jsRes = new JsReturnObject();
            var context = HttpContext.Current;
            try
            {
                string stateInfo = context.Request["origid"] ?? "";

                // Pairs are compared as 'type-state' strings. The IS NOT NULL filter removes
                // outer-join rows without a state, whose pair string would be NULL and would empty
                // the NOT IN result.
                string query = @"SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color
                                                        FROM htbltickettypes CROSS JOIN htblticketstates
                                                        WHERE htblticketstates.ticketstateid <> 1 AND ((CONVERT(nvarchar(255), htbltickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates.ticketstateid)) NOT IN
                                                        (SELECT     CONVERT(nvarchar(255), htbltickettypes_1.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates_1.ticketstateid) AS Expr1
                                                        FROM          htblticketstates AS htblticketstates_1 INNER JOIN
                                                                        htblautomaticcloseticketstates ON htblautomaticcloseticketstates.ticketstateid = htblticketstates_1.ticketstateid INNER JOIN
                                                                        htblautomaticclose ON htblautomaticcloseticketstates.autocloseid = htblautomaticclose.autocloseid RIGHT OUTER JOIN
                                                                        htblautomaticclosetickettypes LEFT OUTER JOIN
                                                                        htbltickettypes AS htbltickettypes_1 ON htblautomaticclosetickettypes.tickettypeid = htbltickettypes_1.tickettypeid ON 
                                                                        htblautomaticclose.autocloseid = htblautomaticclosetickettypes.autocloseid WHERE htblticketstates_1.ticketstateid IS NOT NULL
                                                        " + (stateInfo == "" ? "" : " AND htblautomaticclose.autocloseid <> @orig") + "))\r\n                                                        ORDER BY htblticketstates.statename";
                // @orig is bound even when the clause that uses it is left out.
                var param = DB.NewDBParameter("@orig", stateInfo);

                DataTable data = DB.ExecuteDataset(query, param);

                foreach (DataRow dr in data.Rows)
                {
                    jsRes.AddedRows.Add(new[] { dr["ticketstateid"].ToString(), HttpUtility.HtmlEncode(dr["statename"].ToString()), dr["color"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Recomputes the autoclose stage of every ticket that matches the given types and states,
        /// is not in state 1 and has at least one note. Each time is converted to hours, with days
        /// counting as 24. The thresholds are cumulative from the newest note date: stage 1 after
        /// the first, 2 after the first plus the second, 3 after all three, and 0 before the first.
        /// Every matching ticket gets its own UPDATE.
        /// </summary>
        private static void FindAutoClose(int timeone, int timetwo, int timethree, int dayone, int daytwo, int daythree, string[] types, string[] states)
        {
            // Example: 2 days, 12 hours and 1 day give 48, 12 and 24 hours, so the thresholds are
            // 48, 60 and 84 hours. A ticket whose newest note is 70 hours old gets stage 2.
            timeone = timeone * (dayone == 1 ? 24 : 1);
            timetwo = timetwo * (daytwo == 1 ? 24 : 1);
            timethree = timethree * (daythree == 1 ? 24 : 1);
            // The hour counts are ints spliced into the SQL text. The inner query takes the newest
            // note date per ticket, and the CASE tests the largest threshold first so that the
            // highest stage reached wins.
            string sql = "SELECT ticketid, CASE WHEN GETDATE() > DATEADD(hour, " + (timethree + timetwo + timeone) + ", date) THEN 3 WHEN GETDATE() > DATEADD(hour, " + (timetwo + timeone) + ", date) THEN 2 WHEN GETDATE() > DATEADD(hour, " + timeone + ", date) THEN 1 ELSE 0 END AS autoclose\r\n                            FROM (SELECT htblticket.ticketid, max(htblnotes.date) AS date FROM htblticket inner join htblnotes on htblnotes.ticketid = htblticket.ticketid WHERE htblticket.ticketstateid <> 1";
            string id = "";
            foreach (string type in types)
            {
                if (id != "") { id += " OR "; }
                // Ids are parsed as integers before being joined with OR: '3' and '5' give
                // 'htblticket.tickettypeid = 3 OR htblticket.tickettypeid = 5' inside parentheses.
                id += "htblticket.tickettypeid = " + int.Parse(type);
            }
            sql += " AND (" + id + ")";
            string state = "";
            // States are joined the same way and added as a second parenthesized condition.
            foreach (string ticketstate in states)
            {
                if (state != "") { state += " OR "; }
                state += "ticketstateid = " + int.Parse(ticketstate);
            }
            sql += " AND (" + state + ")";
            // The GROUP BY and the alias close the subquery opened at the start of the SQL text.
            DataTable data = DB.ExecuteDataset(sql + " GROUP BY htblticket.ticketid) AS prechange");
            foreach (DataRow dr in data.Rows)
            {
                // The stage value is taken straight from the query row.
                const string q2 = "UPDATE htblticket SET autoclose = @autoClose WHERE ticketid = @ticketid";
                DB.ExecuteNonQuery(q2, DB.NewDBParameter("@autoClose", dr["autoclose"]), DB.NewDBParameter("@ticketid", dr["ticketid"]));
            }
        }

        /// <summary>
        /// Toggles one checkbox in the templates table: addnotehistory when that field is posted,
        /// otherwise enabled. The template name is read first for the audit text, and for enabled
        /// the old value is read too, so that entry shows old and new; the addnotehistory entry
        /// carries no values.
        /// </summary>
        private static void AlterReplyMailDetails()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                const string q1 = "Select name from htblemailtemplates where templateid = @templateid";
                // templateid is passed as the posted string.
                string templatename = (string)DB.ExecuteScalar(q1, DB.NewDBParameter("@templateid", context.Request["templateid"]));
                if (context.Request["addnotehistory"] != null)
                {
                    const string q = "UPDATE htblemailtemplates SET addnotehistory = @p1 WHERE templateid = @p2";
                    // addnotehistory must be an integer string such as '0' or '1'.
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", int.Parse(context.Request["addnotehistory"])), DB.NewDBParameter("@p2", context.Request["templateid"]));
                    AuditLog.Log(1, "Altered 'Add note history' checkbox in Templates table, row '" + templatename + "'. (Outgoing e-mail templates)", User.Current());
                }
                else
                {
                    const string q2 = "Select enabled from htblemailtemplates where templateid = @templateid";
                    bool enabledOld = (bool)DB.ExecuteScalar(q2, DB.NewDBParameter("@templateid", context.Request["templateid"]));
                    const string q = "UPDATE htblemailtemplates SET enabled = @p1 WHERE templateid = @p2";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", int.Parse(context.Request["enabled"])), DB.NewDBParameter("@p2", context.Request["templateid"]));
                    AuditLog.Log(1, "Altered 'Enabled' checkbox in Templates table, row '" + templatename + "'. (Outgoing e-mail templates)", enabledOld, Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox");
                }
                UpdateController.Update(UpdateItem.OutgoingEmailTemplates);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }

            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }

        /// <summary>
        /// Empties lasttried on all accounts and writes no response body. While lasttried stays
        /// empty, TestEmailAccounts reports those accounts with status 4.
        /// </summary>
        private static void TestEmailSettings()
        {
            // No WHERE clause, so every account is affected.
            DB.ExecuteNonQuery("UPDATE htblemailaccounts SET lasttried = NULL");
            UpdateController.Update(UpdateItem.HelpDeskMailConfig);
        }

        /// <summary>
        /// Sends a helpdesk file, looked up by uid, as an attachment download. The download name
        /// comes from the template attachment row for that uid and templateid, or falls back to the
        /// uid when no name is found. Any failure, including a missing file or a path outside the
        /// folder, ends in an empty 404 response.
        /// </summary>
        private static void DownLoadFile()
        {
            var context = HttpContext.Current;
            try
            {
                // fileuid must be posted; a missing value throws at Trim and ends in the 404.
                string uid = context.Request["fileuid"].Trim();
                int templateid = int.Parse(context.Request["templateid"]);

                        object filename;
                        try
                        {
                            const string q = "SELECT TOP 1 htblemailtemplatesattachements.filename FROM htblfiles INNER JOIN\r\n                                            htblemailtemplatesattachements ON htblfiles.fileid = htblemailtemplatesattachements.fileid\r\n                                            WHERE (htblfiles.uid = @p2) AND (htblemailtemplatesattachements.templateid = @p1)";
                            // A null result or any lookup error falls back to the uid as the
                            // download name.
                            filename = DB.ExecuteScalar(q, true, DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", uid));
                            if (filename == null)
                            {
                                filename = uid;
                            }
                        }
                        catch
                        {
                            filename = uid;
                        }
                var folderpath = FolderMethods.GetPath(LSFolder.HelpdeskFiles);
                var path = folderpath.TrimEnd('\\') + @"\" + uid;
                // Both paths are normalized with GetFullPath, and the file must resolve inside the
                // HelpdeskFiles folder. With the folder D:\files and uid '..\x', the full path is
                // D:\x, which lacks the 'D:\files\' prefix and is refused. The trailing backslash
                // on the base also keeps a sibling folder such as D:\files2 from passing.
                var basePath = System.IO.Path.GetFullPath(folderpath.TrimEnd('\\') + @"\");
                if (!System.IO.Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    // This CustomException and the one below both land in the bare catch, so the
                    // client sees only a 404, not the message.
                    throw new CustomException("file not found on fileserver...");
                }

                // A file that does not exist also ends as a 404.
                if (!System.IO.File.Exists(path))
                {
                    throw new CustomException("file not found on fileserver...");
                }

                context.Response.Clear();
                // The name is placed in quotes in Content-Disposition exactly as it was read.
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + filename + "\"");
                context.Response.ContentType = "application/octet-stream";
                // TransmitFile writes the file to the response without loading it into memory, and
                // Flush then sends it.
                context.Response.TransmitFile(path);
                context.Response.Flush();
            }
            catch
            {
                context.Response.Clear();
                context.Response.StatusCode = 404;
                // Response.End stops the request after the 404 status is set.
                context.Response.End();
            }
        }

        /// <summary>
        /// Makes one account the default by clearing the flag on every account and then setting it
        /// on the posted id. If that id does not exist, no account is left as default. The display
        /// name is read after the update for the audit entry.
        /// </summary>
        private static void ChangeDefaultAccount()
        {
            var context = HttpContext.Current;
            var jsRes = new JsReturnObject();
            try
            {
                int accountId = int.Parse(context.Request["accountid"]);
                // Two separate statements: between them, no account is marked default.
                const string q = "UPDATE htblemailaccounts SET [default] = 0";
                DB.ExecuteNonQuery(q);
                const string q2 = "UPDATE htblemailaccounts SET [default] = 1 WHERE accountid = @accountid";
                DB.ExecuteNonQuery(q2, DB.NewDBParameter("@accountid", accountId));

                const string q3 = "SELECT displayname from htblemailaccounts WHERE accountid = @accountid";
                // The display name is read after both updates and is used only in the audit text.
                string displayname = (string)DB.ExecuteScalar(q3, DB.NewDBParameter("@accountid", accountId));

                AuditLog.Log(1, "Set default E-mail account to: '" + displayname + "'. (E-mail accounts)", User.Current());
                UpdateController.Update(UpdateItem.HelpDeskMailConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsRes.Error = true;
                jsRes.Emsg = ex.Message;
            }
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(jsRes.GetJson());
        }
    }
}
