/*
 * Validates one imported helpdesk ticket row and turns its text fields into database IDs, using
 * the lookup dictionaries passed in ofh (0 clients, 1 agents, 2 ticket types, 3 teams, 4 states, 5
 * priorities). It resolves type, team, state and priority by case-insensitive name, then finds or
 * creates the requesting user and any CC users in htblusers, writing each new user back into
 * ofh[0]. CC addresses it creates are recorded in createdcc, which the caller keeps across rows so
 * that a later row can attach a username and domain to such a user. It then checks the date and
 * the attachment files. Problems are collected into one " | "-separated message, and an exception
 * ends the checks early. The result dictionary is filled after the try block either way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GARTATRO.Controllers;
using System.Runtime.Serialization;
using GARTATRO.Models;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Returns success, message, typeid, teamid, stateid, priorityid, clientid, agentid, date
        /// and ccusers, where ccusers is the CC user IDs joined with "|". An ID stays 0, or agentid
        /// stays "", when its step fails or is skipped.
        /// </summary>
        private static Dictionary<string, object> imp(
            string ta,
            string title,
            string dd,
            string di,
            string ud,
            string un,
            string em,
            string ag,
            string de,
            string prio,
            string st,
            string ty,
            List<string> at,
            string da,
            string[] cc,
            ref object[] ofh,
            ref List<string> createdcc)
        {
            // Each failed check appends a text ending in " | ". The trailing separator is trimmed
            // when the result is built.
            String msg = "";
            // Filled only when a new user row is about to be written, from Active Directory data
            // or from the given un.
            String username = null;
            Dictionary<String, Object> result = new Dictionary<String, Object>();
            // Once false it stays false. Later checks still run so that every problem in the row
            // is reported.
            bool success = true;
            int typeid = 0;
            int teamid = 0;
            int stateid = 0;
            int priorityid = 0;
            int clientid = 0;
            String agentid = "";
            List<int> cc_user = new List<int>();

            try
            {
                #region type
                // A blank type falls back to defaulttickettype in row 0 of the hdsetup table held
                // in application state.
                if (!String.IsNullOrWhiteSpace(ty))
                {
                    Dictionary<int, TicketType> tickettypes = (Dictionary<int, TicketType>)ofh[2];
                    Dictionary<int, TicketType> tickettypes_sel =
                        ((IEnumerable<KeyValuePair<int, TicketType>>)tickettypes.Where(kvp => ty.Equals(kvp.Value.Name,
                                                                        StringComparison.OrdinalIgnoreCase)))
                                                            .ToDictionary(p => p.Key, p => p.Value);
                    // Names are compared case-insensitively, and the first match wins when several
                    // types share a name.
                    if (tickettypes_sel.Count > 0) typeid = tickettypes_sel.First().Value.TicketTypeID;
                    else
                    {
                        msg += "Given type does not exist (" + ty + "). | ";
                        success = false;
                    }
                }
                else
                {
                    typeid = int.Parse(((System.Data.DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["defaulttickettype"].ToString());
                }

                #endregion
                #region team
                // The team is looked up only while no earlier check has failed, so a bad type
                // leaves teamid at 0.
                if (success)
                {
                    Dictionary<int, Team> teams = (Dictionary<int, Team>)ofh[3];
                    Dictionary<int, Team> teams_sel =
                        ((IEnumerable<KeyValuePair<int, Team>>)teams.Where(kvp => ta.Equals(kvp.Value.Name,
                                                                        StringComparison.OrdinalIgnoreCase)))
                                                        .ToDictionary(p => p.Key, p => p.Value);
                    if (teams_sel.Count > 0) teamid = teams_sel.First().Value.TeamID;
                    else
                    {
                        // An unknown team name does not fail the row. It falls back to whichever
                        // team the dictionary enumerates first.
                        teamid = (((Dictionary<int, Team>)ofh[3])).First().Value.TeamID;
                    }
                }
                #endregion
                #region state
                if (!String.IsNullOrWhiteSpace(st))
                {
                    Dictionary<int, State> states = (Dictionary<int, State>)ofh[4];
                    Dictionary<int, State> state_sel =
                        ((IEnumerable<KeyValuePair<int, State>>)states.Where(kvp => st.Equals(kvp.Value.Name,
                                                                    StringComparison.OrdinalIgnoreCase)))
                                                        .ToDictionary(p => p.Key, p => p.Value);
                    if (state_sel.Count > 0) stateid = state_sel.First().Value.StateID;
                    else
                    {
                        msg += "Given state does not exist (" + st + "). | ";
                        success = false;
                    }
                }
                else
                {
                    // With no state given, the fixed state ID 2 is used.
                    stateid = 2;
                }

                #endregion
                #region priority
                if (!String.IsNullOrWhiteSpace(prio))
                {
                    Dictionary<int, Priority> priorities = (Dictionary<int, Priority>)ofh[5];
                    Dictionary<int, Priority> prio_sel =
                        ((IEnumerable<KeyValuePair<int, Priority>>)priorities.Where(kvp => prio.Equals(kvp.Value.Name,
                                                                    StringComparison.OrdinalIgnoreCase)))
                                                        .ToDictionary(p => p.Key, p => p.Value);
                    if (prio_sel.Count > 0) priorityid = prio_sel.First().Value.PriorityID;
                    else
                    {
                        msg += "Given priority does not exist (" + prio + "). | ";
                        success = false;
                    }
                }
                else
                {
                    // As with type, a blank priority takes defaultpriority from the hdsetup row.
                    priorityid = int.Parse(((System.Data.DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["defaultpriority"].ToString());
                }

                #endregion
                #region user
                // A non-empty insert_sql later marks that a user row must be created or reused.
                String sql, insert_sql = "";
                String userdomain = "";
                String name = "";
                Dictionary<int, Client> clients_sel = new Dictionary<int, Client>();
                // Set when the user fields are incomplete, so that no lookup or creation is
                // attempted.
                bool nouser = false;
                // A username without a domain, or a domain without a username, is rejected before
                // any lookup.
                if (!String.IsNullOrWhiteSpace(ud) && String.IsNullOrWhiteSpace(un))
                {
                    msg += "Missing username for user. | ";
                    success = false;
                    nouser = true;
                }
                else if (String.IsNullOrWhiteSpace(ud) && !String.IsNullOrWhiteSpace(un))
                {
                    msg += "Missing userdomain for user. | ";
                    success = false;
                    nouser = true;
                }
                else if (!String.IsNullOrWhiteSpace(em) || !String.IsNullOrWhiteSpace(di)
                    || (!String.IsNullOrWhiteSpace(ud) && !String.IsNullOrWhiteSpace(un)))
                {
                    Dictionary<int, Client> clients = (Dictionary<int, Client>)ofh[0];
                    clients_sel = ((IEnumerable<KeyValuePair<int, Client>>)clients.Where(kvp => em.Equals(kvp.Value.Email,
                        StringComparison.OrdinalIgnoreCase) || di.Equals(kvp.Value.Name, StringComparison.OrdinalIgnoreCase)
                        || (un.Equals(kvp.Value.Username, StringComparison.OrdinalIgnoreCase))
                        && ud.Equals(kvp.Value.Userdomain, StringComparison.OrdinalIgnoreCase)))
                        .ToDictionary(p => p.Key, p => p.Value);
                }
                else
                {
                    msg += "No user given. | ";
                    success = false;
                    nouser = true;
                }

                // Clients are taken from the cache first. The tblADusers directory table is
                // queried only when no cached client matches.
                if (clients_sel.Count > 0)
                {
                    clientid = clients_sel.First().Value.ClientID;

                }
                else
                {
                    if (!nouser) // if no user defined do not add a user
                    {
                        DataTable tbldataset = null;
                        if (!String.IsNullOrWhiteSpace(em) || !String.IsNullOrWhiteSpace(di)
                        || (!String.IsNullOrWhiteSpace(ud) && !String.IsNullOrWhiteSpace(un)))
                        {
                            String where = "";

                            // Unlike the cache search, every given field must match here. With
                            // only em set the filter is "Email = @email". With di and a
                            // username/domain pair it is "Displayname = @displayname AND Username
                            // = @username AND Userdomain = @userdomain".
                            if (!String.IsNullOrEmpty(em)) where += "Email = @email";
                            if (!String.IsNullOrEmpty(di)) where += (where != "" ? " AND " : "") + "Displayname = @displayname";
                            if (!String.IsNullOrEmpty(un) && !String.IsNullOrEmpty(ud)) where += (where != "" ? " AND " : "")
                                + "Username = @username AND Userdomain = @userdomain";

                            string Query = "SELECT * FROM tblADusers WHERE " + where;

                            // All four parameters are passed even when the filter uses only some
                            // of them.
                            IDbDataParameter[] parTemp = new IDbDataParameter[4];
                            parTemp[0] = DB.NewDBParameter("@displayname", di);
                            parTemp[1] = DB.NewDBParameter("@email", em);

                            parTemp[2] = DB.NewDBParameter("@username", un);
                            parTemp[3] = DB.NewDBParameter("@userdomain", ud);

                            tbldataset = DB.ExecuteDataset(Query, parTemp);
                        }
                        // A directory hit is used only when exactly one row matches. Zero or
                        // several rows fall through to the email-based creation below.
                        if (tbldataset != null && tbldataset.Rows.Count == 1)
                        {
                            // A missing email is filled from the directory row, so the
                            // duplicate-email check below works with it.
                            if (String.IsNullOrWhiteSpace(em) && tbldataset.Rows[0]["email"] != DBNull.Value)
                            {
                                em = tbldataset.Rows[0]["email"].ToString();
                            }

                            userdomain = tbldataset.Rows[0]["Userdomain"].ToString();
                            username = tbldataset.Rows[0]["Username"].ToString();
                            name = String.IsNullOrEmpty(di) ? tbldataset.Rows[0]["Displayname"].ToString() : di;
                            if (String.IsNullOrEmpty(name)) name = userdomain + '\\' + username;
                            insert_sql = "INSERT htblusers (email,username,userdomain,name) VALUES (@email,@username,@userdomain,@name)";
                        }
                        else if (!String.IsNullOrWhiteSpace(em) && !String.IsNullOrWhiteSpace(di))
                        {
                            name = di;
                            username = un;
                            userdomain = ud;
                            insert_sql = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                        }
                        else if (!String.IsNullOrWhiteSpace(em))
                        {
                            name = em.Split('@')[0];
                            username = un;
                            userdomain = ud;
                            insert_sql = "INSERT htblusers (email,name,username,userdomain) VALUES (@email,@name,@username,@userdomain)";
                        }
                        else
                        {
                            msg += "Given user doesn't exist and can not be created because no Active Directory user is found and " +
                                "displayname or email are not given. | ";
                            success = false;
                        }

                        if (!String.IsNullOrWhiteSpace(insert_sql))
                        {
                            sql = "SELECT userid, userdomain, username FROM htblusers WHERE email = @p1";
                            DataTable tblduplemail = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", em));

                            // An existing helpdesk user with the same email is reused instead of
                            // inserted.
                            if (tblduplemail.Rows.Count > 0)
                            {
                                clientid = (int)tblduplemail.Rows[0]["userid"];
                                // Such a user may be completed only if this import created it as a
                                // CC user and it has no username or domain yet. Its login fields
                                // are then filled in.
                                if (createdcc.Contains(em) && tblduplemail.Rows[0]["userdomain"].ToString() == "" && tblduplemail.Rows[0]["username"].ToString() == "")
                                {
                                    string update_sql = "UPDATE htblusers SET username = @username, userdomain = @userdomain WHERE userid = @userid";
                                    IDbDataParameter[] checker = new IDbDataParameter[] {
                                                                        DB.NewDBParameter("@userid", clientid),
                                                                        DB.NewDBParameter("@userdomain", userdomain),
                                                                        DB.NewDBParameter("@username", username)  };
                                    DB.ExecuteNonQuery(update_sql, checker);
                                }
                                else
                                {
                                    // This exception goes to the outer catch, which ends the row's
                                    // checks. The agent, CC, date and attachment steps are
                                    // skipped, while clientid keeps the existing user's ID.
                                    throw new Exception("The E-mail '" + em + "' is already assigned to a helpdesk user.");
                                }
                            }
                            else
                            {
                                // ExecuteInsert returns the new row's ID through clientid.
                                DB.ExecuteInsert(insert_sql, out  clientid,
                                new IDbDataParameter[] {
                                DB.NewDBParameter("@email", em),
                                DB.NewDBParameter("@username", username),
                                DB.NewDBParameter("@userdomain", userdomain),
                                DB.NewDBParameter("@name", name) });
                            }
                            ((Dictionary<int, Client>)ofh[0])[clientid] = ClientController.UpdateClient(clientid);
                        }
                    }
                }
                #endregion
                #region agent
                Dictionary<int, Agent> agents_sel = new Dictionary<int, Agent>();
                // An agent is resolved from a username/domain pair or from an agent ID. Otherwise
                // agentid stays empty and no agent is assigned.
                if ((!String.IsNullOrWhiteSpace(ag) && !String.IsNullOrWhiteSpace(de)) || !String.IsNullOrWhiteSpace(da))
                {
                    Dictionary<int, Agent> agents = (Dictionary<int, Agent>)ofh[1];
                    // ag is compared with the agent's Userdomain and de with its Username. As an
                    // alternative, da must equal the agent ID's decimal text, e.g. "7".
                    agents_sel = ((IEnumerable<KeyValuePair<int, Agent>>)agents.Where(kvp => (de.Equals(kvp.Value.Client.Username,
                                                                        StringComparison.OrdinalIgnoreCase) && ag.Equals(kvp.Value.Client.Userdomain,
                                                                        StringComparison.OrdinalIgnoreCase)) || da.Equals(((Int32)kvp.Value.AgentID).ToString())))
                                                        .ToDictionary(p => p.Key, p => p.Value);
                    if (agents_sel.Count == 0)
                    {
                        msg += "Given agent doesn't exist | ";
                        success = false;
                    }
                    else
                    {
                        agentid = agents_sel.First().Value.AgentID.ToString();
                    }
                }
                else
                {
                    agentid = "";
                }
                #endregion

                foreach (String ccuser in cc)
                {
                    if (!Regex.IsMatch(ccuser, @".+@.+\..+", RegexOptions.IgnoreCase))
                    {
                        msg += "Incorrect email for CC user (" + ccuser + "). | ";
                        success = false;
                    }
                    else
                    {
                        int ccid = 0;
                        // Matching is case-insensitive against cached client emails, so repeated
                        // CC addresses across rows reuse one user.
                        Dictionary<int, Client> clients_ccsel =
                            ((IEnumerable<KeyValuePair<int, Client>>)((Dictionary<int, Client>)ofh[0]).AsEnumerable().Where(kdp => ccuser.Equals(kdp.Value.Email, StringComparison.OrdinalIgnoreCase)))
                            .ToDictionary(p => p.Key, p => p.Value);

                        if (clients_ccsel.Count > 0)
                        {
                            ccid = clients_ccsel.First().Value.ClientID;
                        }
                        else
                        {
                            // A missing CC user is created with only a name (the email's local
                            // part) and the email.
                            DB.ExecuteInsert("INSERT htblusers (name, email) VALUES (@name, @email)", out ccid, new IDbDataParameter[] {
                            DB.NewDBParameter("@name", ccuser.Split('@')[0]),
                            DB.NewDBParameter("@email", ccuser) });
                            ((Dictionary<int, Client>)ofh[0])[ccid] = ClientController.UpdateClient(ccid);
                            // Recording the address lets a later row's user creation reuse this
                            // row instead of throwing the duplicate-email exception.
                            createdcc.Add(ccuser);
                        }
                        // The IDs are kept in the order the addresses were given. The same address
                        // listed twice is added twice.
                        cc_user.Add(ccid);
                    }
                }

                #region date

                object datevar = DBNull.Value;
                // Any exception from the date parser is swallowed, so DBNull.Value is the only
                // failure signal checked below.
                try
                {
                    datevar = General.GetSaveDate(dd, true);
                }
                catch { }
                if (datevar == DBNull.Value)
                {
                    msg += "Incorrect date format (" + dd + "). | ";
                    success = false;
                }
                else
                {
                    // A valid date is returned re-formatted in the current user's DateTimeFormat,
                    // not as it was given.
                    dd = ((DateTime)datevar).ToString(User.Current().DateTimeFormat);
                }
                #endregion
                #region attachments
                // Only existence is checked here. Blank entries are ignored.
                foreach (String file in at)
                {
                    if (!String.IsNullOrWhiteSpace(file))
                    {
                        try
                        {
                            // Attachment names are relative to the helpdesk\ticketimportfiles
                            // folder under the application root.
                            string importFolder = HttpContext.Current.Server.MapPath("~") + @"\helpdesk\ticketimportfiles\";
                            string f = General.CombinePath(importFolder, file);
                            string importFolderFull = Path.GetFullPath(importFolder);
                            // The trailing separator keeps a sibling folder such as
                            // "ticketimportfiles2" from passing the prefix test below.
                            if (!importFolderFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                importFolderFull += Path.DirectorySeparatorChar;
                            // The fully resolved path must lie inside the import folder. A name
                            // that leads outside it, such as one containing "..", is rejected.
                            if (!Path.GetFullPath(f).StartsWith(importFolderFull, StringComparison.OrdinalIgnoreCase))
                            {
                                msg += "Invalid file path (" + file + "). | ";
                                success = false;
                            }
                            else if (!File.Exists(f))
                            {
                                msg += "File doesn't exist (" + file + "). | ";
                                success = false;
                            }
                        }
                        catch (Exception e)
                        {
                            // A per-file error is recorded and the remaining files are still
                            // checked.
                            msg += e.Message + " | ";
                            success = false;
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any unexpected error is both reported in the message and written to the error
                // log file.
                msg += e.Message + " | ";
                success = false;
                ErrorLogging.LogToFile(e, "");
            }
            result.Add("success", success);
            // Trimming removes the final separator: "A | B | " becomes "A | B".
            result.Add("message", msg.TrimEnd(new char[] { '|', ' ' }));
            result.Add("typeid", typeid);
            result.Add("teamid", teamid);
            result.Add("stateid", stateid);
            result.Add("priorityid", priorityid);
            result.Add("clientid", clientid);
            result.Add("agentid", agentid);
            result.Add("date", dd);
            // For example, CC IDs 12 and 15 produce "12|15". No CC users produce an empty string.
            result.Add("ccusers", String.Join("|", cc_user));

            return result;
        }
    }
}
