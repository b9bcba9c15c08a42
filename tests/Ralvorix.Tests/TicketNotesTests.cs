using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A ticket's notes page by page, /helpdesk/TicketNotes.aspx?tid=&amp;p= (code-behind helpdesk_TicketNotes, logic
    /// GARTATRO.WS.TicketNotes), on the running site, as the built-in admin.</summary>
    [Collection("site")]
    public class TicketNotesTests
    {
        readonly Site site;
        public TicketNotesTests(Site site) { this.site = site; }

        [Fact]
        public void TicketNotesListsTheNotesNewestFirstWithoutTheDescription()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Paged notes', 1, 2, 1, 1, 1, 0)");
            long tid = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");
            try
            {
                site.Execute("INSERT INTO htblticketteam (ticketid, teamid) VALUES (" + tid + ", 1)");
                site.Execute("INSERT INTO htblnotes (ticketid, userid, note, notetype, date) VALUES (" + tid + ", 1, 'The description', 3, '2024-01-01 09:00'), (" +
                    tid + ", 1, 'A public reply', 1, '2024-01-01 10:00'), (" + tid + ", 1, 'An internal remark', 2, '2024-01-02 10:00')");
                long reply = (long)site.Scalar("SELECT noteid FROM htblnotes WHERE note = 'A public reply'");
                long remark = (long)site.Scalar("SELECT noteid FROM htblnotes WHERE note = 'An internal remark'");

                string notes = site.Html(browser, "/helpdesk/TicketNotes.aspx?tid=" + tid + "&p=1");
                int internalAt = notes.IndexOf("<div class=\"notetext\" data-noteid=\"" + remark + "\">An internal remark</div>");
                int publicAt = notes.IndexOf("<div class=\"notetext\" data-noteid=\"" + reply + "\">A public reply</div>");
                Assert.True(internalAt > 0 && publicAt > internalAt); // newest first
                Assert.Contains("class=\"note internalnote\"", notes);
                Assert.Contains("class=\"publicnote\"", notes);
                Assert.DoesNotContain("The description", notes);
                Assert.DoesNotContain("noteblock", site.Html(browser, "/helpdesk/TicketNotes.aspx?tid=" + tid + "&p=2")); // 50 notes a page
            }
            finally
            {
                site.Execute("DELETE FROM htblnotes WHERE ticketid = " + tid);
                site.Execute("DELETE FROM htblticketteam WHERE ticketid = " + tid);
                site.Execute("DELETE FROM htblticket WHERE ticketid = " + tid);
            }
        }
    }
}
