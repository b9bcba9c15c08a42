/*
 * Builds the list of client users who currently have a running web session, for display by the
 * widget. Page_Load loads every non-agent user from the database and strips diacritics from their
 * usernames. It then collapses the application-wide session dictionary to one session per domain
 * and stripped username. Each remaining session is matched to a database row, and the matches are
 * copied into ActiveClients, sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using System.Globalization;

using GARTATRO;

public partial class Widgets_ActiveClients : BaseControl
{
    /// <summary>
    /// Ends up holding one row per active client with the query's columns, sorted by name ASC; it
    /// is reassigned on every page load.
    /// </summary>
    public DataTable ActiveClients;

    protected void Page_Load(object sender, EventArgs e) 
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        Dictionary<string, WebUser> diffRunningSessions = new Dictionary<string, WebUser>();

        DataTable tmpActiveClients = DB.ExecuteDataset("SELECT DISTINCT name, username, userdomain, userid, img\n" +
                                                                  "FROM            htblusers AS u\n" +
                                                                  "WHERE        (userid NOT IN\n" +
                                                                                           "                             (SELECT        userid\n" +
                                                                                             "                               FROM            htblagents)) AND (name <> 'NT AUTHORITY\\SYSTEM')");

        foreach (DataRow row in tmpActiveClients.Rows)
        {
            // Stores the stripped form so the Select filters below, which also strip the session
            // username, compare like with like.
            row["username"] = RemoveDiacritics(row["username"].ToString());
        }

        // Enumeration runs under the lock object stored beside the shared dictionary, so code
        // taking the same lock can't change it mid-loop.
        lock (Application["lock_runningSessions"])
        {
            Dictionary<string, WebUser> runningSessions = (Dictionary<string, WebUser>)Application["runningSessions"];

            foreach (KeyValuePair<string, WebUser> currentWebUser in runningSessions)
            {
                bool isUnique = true;
                foreach (KeyValuePair<string, WebUser> diffwebUser in diffRunningSessions)
                {
                    // Comparing stripped names makes "José" and "Jose" in one domain count as one
                    // session; the first one enumerated is kept.
                    if (diffwebUser.Value.UserDomain == currentWebUser.Value.UserDomain && RemoveDiacritics(diffwebUser.Value.UserName) == RemoveDiacritics(currentWebUser.Value.UserName))
                    {
                        isUnique = false;
                        break;
                    }
                }

                if (isUnique)
                {
                    diffRunningSessions.Add(currentWebUser.Key, currentWebUser.Value);
                }
            }
        }

        // Clone copies only the schema, giving an empty table with the same columns to fill.
        ActiveClients = tmpActiveClients.Clone();

        foreach (KeyValuePair<string, WebUser> currentWebUser in diffRunningSessions)
        {
            DataRow[] dr = tmpActiveClients.Select("username = '" + EscapeFilterValue(RemoveDiacritics(currentWebUser.Value.UserName)) + "' AND userdomain = '" + EscapeFilterValue(currentWebUser.Value.UserDomain) + "'");

            if (dr.Count() > 0)
            {
                // Adds the first matching row only if that user isn't already present, so each
                // user appears at most once.
                if (ActiveClients.Select("username = '" + EscapeFilterValue(RemoveDiacritics(currentWebUser.Value.UserName)) + "' AND userdomain = '" + EscapeFilterValue(currentWebUser.Value.UserDomain) + "'").Count() == 0)
                {
                    ActiveClients.Rows.Add(dr[0].ItemArray);
                }
            }
        }

        DataView view = ActiveClients.DefaultView;
        view.Sort = "name ASC";
        // ToTable materializes the sorted view as a new table in that order.
        ActiveClients = view.ToTable();
    }

        static private String EscapeFilterValue(String value)
        {
            // Doubles single quotes so a name like O'Neil stays inside the quoted DataTable filter
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }

        static public String RemoveDiacritics(String text)
        {
            // FormD splits "é" into "e" plus a combining accent, which has the NonSpacingMark
            // category and is dropped; FormC then recomposes what remains.
            string normalizedString = text.Normalize(NormalizationForm.FormD);

            StringBuilder stringBuilder = new StringBuilder();
            foreach (char c in normalizedString)
            {
                UnicodeCategory unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

}
