/*
 * Gathers the helpdesk settings page data: each ref parameter receives one lookup table or row,
 * mostly from a database query and partly from application state or cached controllers. Load also
 * derives two setup values before returning. It replaces the stored attachment-folder key hash
 * with a 1/0 flag, and it fills an empty interface link from the current request, writing that
 * link back to the database. GetHostName supplies the host part of that link. Both methods read
 * HttpContext.Current, so they only work during a web request.
 */
namespace GARTATRO.WS
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Web;

    using GARTATRO.Controllers;
    using GARTATRO.Models;
    #endregion

    public class HelpdeskSetup
    {
        /// <summary>
        /// Starts from the request's host and replaces it with the machine name, adding the
        /// machine's DNS domain suffix when there is one. For example, machine "web1" in domain
        /// "ad.lan" gives "web1.ad.lan". A machine name already ending in ".ad.lan" is left
        /// unchanged. The request host is kept only when the machine name is empty.
        /// </summary>
        public static string GetHostName()
        {
            string tb = HttpContext.Current.Request.Url.Host;

            if (!string.IsNullOrEmpty(Dns.GetHostName()))
            {
                string name = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                tb = Dns.GetHostName();
                if (!string.IsNullOrEmpty(name))
                {
                    name = '.' + name;
                    if (!tb.EndsWith(name))
                    {
                        tb += name;
                    }
                }
            }

            return tb;
        }

        public static void Load(ref DataTable dsPriorities,
                                ref DataRow dsSetup,
                                ref DataTable dsAgentExclusions,
                                ref DataTable dsOtherExclusions,
                                ref Dictionary<int, EventType> dicScheduleTypes,
                                ref DataTable dsTicketTypes,
                                ref DataTable dsShownClientRelations,
                                ref DataTable dsSLAs,
                                ref DataRow businesshours)
        {
            object[] objArray;
            HttpContext currentContext = HttpContext.Current;
            dsPriorities = DB.ExecuteDataset("SELECT priority, name, color from htblpriorities");
            // Rows[0] throws unless the cross join yields a row, so both setup tables need at
            // least one row; only the first combination is used.
            dsSetup = DB.ExecuteDataset("SELECT * FROM htblsetup CROSS JOIN htblemailsetup").Rows[0];
            int? credentialEncryptionHash = ((CredentialEncryption)currentContext.Application["CredentialEncryption"]).credentialEncryptionHash;
            string str = "";
            // Overwrites the hash column in the in-memory row with a flag. It is 1 when no folder
            // password is set or the stored hash equals the current credential encryption hash,
            // and 0 otherwise. A null hash becomes "" through ToString.
            dsSetup["attfolderkeyhash"] = (dsSetup["attfolderpass"].ToString() == "") || (dsSetup["attfolderkeyhash"].ToString() == credentialEncryptionHash.ToString()) ? 1 : 0;
            if (dsSetup["interfacelinkhostname"].ToString() == "")
            {
                objArray = new object[] { "http", currentContext.Request.IsSecureConnection ? "s" : "", "://", GetHostName(), ":", HttpContext.Current.Request.Url.Port, General.PathPrefix() };
                str = string.Concat(objArray);
                // Persists the derived link so later loads find it set and skip this branch. The
                // in-memory row is updated too, because the row was read before the update.
                DB.ExecuteDataset("UPDATE htblemailsetup SET interfacelinkhostname = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", str) });
                dsSetup["interfacelinkhostname"] = str;
            }
            // Type 1 exclusions refer to agents and are listed by agent user name.
            dsAgentExclusions = DB.ExecuteDataset("SELECT htblassignexclusions.assignexclusionid, htblagents.agentid, htblusers.name, htblassignexclusions.type\r\n                                                    FROM htblassignexclusions INNER JOIN htblagents ON htblassignexclusions.typeid = htblagents.agentid INNER JOIN\r\n                                                    htblusers ON htblagents.userid = htblusers.userid \r\n                                                    WHERE (htblassignexclusions.type = 1) ORDER BY htblusers.name");
            // Every other exclusion type shares one typeid column, joined against four tables. The
            // CASE picks the name: type 2 is a team, 3 a ticket type, 4 a ticket state, and any
            // other type a priority.
            dsOtherExclusions = DB.ExecuteDataset("SELECT htblassignexclusions.assignexclusionid, htblassignexclusions.type, \r\n                                                    CASE htblassignexclusions.type WHEN 2 THEN htblteams.teamname \r\n                                                    WHEN 3 THEN htbltickettypes.typename WHEN 4 THEN htblticketstates.statename\r\n                                                    ELSE htblpriorities.name END AS name\r\n                                                    FROM htblassignexclusions LEFT OUTER JOIN\r\n                                                    htblticketstates ON htblassignexclusions.typeid = htblticketstates.ticketstateid LEFT OUTER JOIN\r\n                                                    htbltickettypes ON htblassignexclusions.typeid = htbltickettypes.tickettypeid LEFT OUTER JOIN\r\n                                                    htblpriorities ON htblassignexclusions.typeid = htblpriorities.priority LEFT OUTER JOIN\r\n                                                    htblteams ON htblassignexclusions.typeid = htblteams.teamid\r\n                                                    WHERE (htblassignexclusions.type <> 1)");
            dicScheduleTypes = (from t in EventTypeController.GetClonedCachedEventTypes() orderby t.Value.Name select t).ToDictionary(i => i.Key, i => i.Value);
            dsTicketTypes = DB.ExecuteDataset("SELECT * FROM htbltickettypes");
            dsShownClientRelations = DB.ExecuteDataset("SELECT htblshownclientrelations.RelationTypeID, tsysAssetRelationTypes.RelationTypeIcon16 AS icon, \r\n                                                        tsysAssetRelationTypes.Name FROM htblshownclientrelations INNER JOIN tsysAssetRelationTypes \r\n                                                        ON htblshownclientrelations.RelationTypeID = tsysAssetRelationTypes.RelationTypeID");
            dsSLAs = DB.ExecuteDataset("SELECT * FROM htblsla ORDER BY sortorder ASC");
            // Comes from application state, not the database; it is null if nothing was stored
            // under that key.
            businesshours = (DataRow)HttpContext.Current.Application["businesshours"];
        }
    }
}
