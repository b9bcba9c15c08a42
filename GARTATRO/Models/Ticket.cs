/*
 * Holds one support ticket's data. The constructor fills only TicketID and Subject, and every
 * other property keeps its default until assigned. ToString gives a short text block.
 */
using System;
using System.Linq;
using GARTATRO.Enums;
using System.Text;

namespace GARTATRO.Models
{
    public class Ticket
    {
        /// <summary>
        /// Date, Language, Priority, State, SenderID, AgentID and TicketType are not set here.
        /// </summary>
        public Ticket(int ticketId, string subject)
        {
            TicketID = ticketId;
            Subject = subject;
        }

        public int TicketID {get; set;}

        public string Subject { get; set; }

        public DateTime Date { get; set; }

        public Language Language { get; set; }

        public Priority Priority { get; set; }

        public State State { get; set; }

        public Client SenderID { get; set; }

        public Agent AgentID { get; set; }

        public TicketType TicketType { get; set; }

        /// <summary>
        /// Only TicketID and Subject are printed, between a header line and a closing asterisk
        /// line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("*** Ticket ***  \n");
            sb.Append("TicketID : " + this.TicketID + "\n");
            sb.Append("Subject : " + this.Subject + "\n");
            sb.Append("******   \n");
            return sb.ToString();
        }
    }
}
