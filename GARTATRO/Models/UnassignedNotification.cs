/*
 * Holds what is shown for one ticket without an assignee: its id, subject, date, priority and
 * ticket type, with the type's colour, name and icon kept as separate strings.
 */
using System;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public class UnassignedNotification
    {
        public UnassignedNotification(int ticketId, string subject, DateTime date, Priority priority, TicketType ticketType, string icon, string typeName)
        {
            this.TicketID = ticketId;
            this.Subject = subject;
            this.Date = date;
            this.Priority = priority;
            this.TicketType = ticketType;
            this.Icon = icon;
            // The colour is read once here, so ticketType must not be null, and later changes to
            // TicketType.Color do not update TypeColor.
            this.TypeColor = this.TicketType.Color;
            this.TypeName = typeName;
        }

        public int TicketID { get; set; }

        public string Subject { get; set; }

        public DateTime Date { get; set; }

        public Priority Priority { get; set; }

        public TicketType TicketType { get; set; }

        public string TypeColor { get; set; }

        public string TypeName { get; set; }

        public string Icon { get; set; }

        /// <summary>
        /// Keeps the full TicketType out of serialized output, so only TypeColor, TypeName and Icon
        /// carry its details.
        /// </summary>
        public bool ShouldSerializeTicketType()
        {
            return false;
        }
    }
}
