/*
 * Gathers the lookup data a ticket screen needs in one call. Load fills each by-ref argument from
 * database queries, the icons folder on disk and application state. getFileName trims a
 * slash-separated path down to its last segment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

namespace GARTATRO.WS
{
    public class TicketContent
    {
        public TicketContent()
        {
        }

        public static void Load(ref DataTable DsTypes, ref DataTable DsStates, ref DataTable DsPriorities, 
            ref List<string> icons, ref DataTable DsAgents, ref DataTable DsSetup, ref DataTable DsTeams, ref DataTable DsTemplateCategories)
        {
            // The left join gives one row per type and linked team, so a type in two teams appears
            // twice and gets its fields text built twice; a type with no team has a null teamid.
            DsTypes = DB.ExecuteDataset("SELECT DISTINCT htbltickettypes.*, htbltickettypeteams.teamid FROM htbltickettypes LEFT OUTER JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid ORDER BY htbltickettypes.typename");
            // The column starts as DBNull, and appending a string to it still works because DBNull
            // converts to an empty string, so the first += leaves just the span.
            DsTypes.Columns.Add("fields", typeof(string));
            foreach (DataRow row in DsTypes.Rows)
            {
                int i = 0;

                string query = @"SELECT TOP 6 htblcustomfields.name, htbltickettypecustomfield.agentonly FROM htbltickettypes INNER JOIN
                                                htbltickettypecustomfield ON htbltickettypes.tickettypeid = htbltickettypecustomfield.tickettypeid INNER JOIN
                                                htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                                                WHERE htbltickettypes.tickettypeid = @p1 ORDER BY htbltickettypecustomfield.orderindex ASC";
                #region forLoop
                foreach (DataRow customrow in DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", row["tickettypeid"])).Rows)
                {
                    // At most four names are shown. For fields A to E, i runs 0..3 for A..D, then
                    // i == 4 on E appends ",..." and stops; exactly four fields give no ellipsis.
                    if (i == 4)
                    {
                        row["fields"] += ",...";
                        break;
                    }
                    if (i > 0)
                    {
                        row["fields"] += ",";
                    }

                    // Agent-only fields render bold, and bool.Parse needs the column to read True
                    // or False. Names are HTML-encoded before being wrapped in the span.
                    row["fields"] += "<span" + (bool.Parse(customrow["agentonly"].ToString()) ? " style=\"font-weight: bold;\"" : "")
                                    + ">" + HttpUtility.HtmlEncode(customrow["name"].ToString()) + "</span>";

                    i++;
                }
                #endregion
            }

            DsStates = DB.ExecuteDataset("SELECT * FROM htblticketstates ORDER BY sortorder ASC");
            DsPriorities = DB.ExecuteDataset("SELECT * FROM htblpriorities ORDER BY sortorder ASC");
            icons = new List<string>();
            DirectoryInfo di = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
            FileInfo[] arrFI = di.GetFiles();
            foreach (FileInfo f in arrFI)
            {
                // The extension comparison is case-sensitive, and only the file name without its
                // path is kept.
                if (f.Extension == ".png")
                {
                    icons.Add(f.Name);
                }
            }
            DsAgents = DB.ExecuteDataset(@"SELECT htblagents.agentid, htblusers.name, htblusers.username, htblusers.userdomain FROM htblagents INNER JOIN
                                            htblusers ON htblagents.userid = htblusers.userid  
                                            WHERE htblusers.userid > 0 ORDER BY name ASC");

            // This table comes from application state, not the database, so callers receive
            // whatever table is stored under hdsetup, or null if nothing is stored there.
            DsSetup = (DataTable)HttpContext.Current.Application["hdsetup"];
            DsTeams = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, htbltickettypes.typename FROM htblteams LEFT OUTER JOIN
                                          htbltickettypeteams ON htblteams.teamid = htbltickettypeteams.teamid LEFT OUTER JOIN
                                          htbltickettypes ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid ORDER BY htblteams.teamname, htbltickettypes.typename");

            DsTemplateCategories = DB.ExecuteDataset("SELECT * FROM htbltemplatecategories ORDER BY name ASC");
        }

        public static string getFileName(string path)
        {
            // For "a/b/c.png" the result is "c.png". A path without '/' is returned whole, and a
            // trailing '/' gives an empty string.
            string tmp = path;
            string[] split = tmp.Split('/');
            return split.Last();
        }
    }
}
