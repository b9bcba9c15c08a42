using System.Data;
using System.IO;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    internal static class CustomForm
    {
        /// <summary>
        /// Deletes the attachments of the notes of these tickets; a file (htblfiles, and its copy in the helpdesk files folder)
        /// goes too once nothing else (another note, an e-mail template, a footer, a knowledgebase article) links to it.
        /// </summary>
        internal static void DeleteTicketFiles(int[] ticketids)
        {
            foreach (int ticketid in ticketids)
            {
                DataTable files = DB.ExecuteDataset(@"SELECT DISTINCT htblfiles.fileid, htblfiles.uid FROM htblattachements
                                                        INNER JOIN htblnotes ON htblnotes.noteid = htblattachements.noteid
                                                        INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid
                                                        WHERE htblnotes.ticketid = @p1", DB.NewDBParameter("@p1", ticketid));

                DB.ExecuteNonQuery("DELETE FROM htblattachements WHERE noteid IN (SELECT noteid FROM htblnotes WHERE ticketid = @p1)", DB.NewDBParameter("@p1", ticketid));

                foreach (DataRow file in files.Rows)
                {
                    IDbDataParameter fileid = DB.NewDBParameter("@p1", file["fileid"]);
                    DataTable links = DB.ExecuteDataset(@"SELECT fileid FROM htblattachements WHERE fileid = @p1
                                                          UNION SELECT fileid FROM htblemailtemplatesattachements WHERE fileid = @p1
                                                          UNION SELECT fileid FROM htblfooterattachements WHERE fileid = @p1
                                                          UNION SELECT fileid FROM htblknowledgebaseattachments WHERE fileid = @p1", fileid);
                    if (links.Rows.Count > 0)
                        continue;

                    DB.ExecuteNonQuery("DELETE FROM htblfiles WHERE fileid = @p1", DB.NewDBParameter("@p1", file["fileid"]));
                    string path = Path.Combine(FolderMethods.GetPath(LSFolder.HelpdeskFiles), file["uid"].ToString());
                    if (File.Exists(path))
                        File.Delete(path);
                }
            }
        }
    }
}
