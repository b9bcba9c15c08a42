/*
 * Plain data holder for a reminder: an ID, the Agent it belongs to, a NextReminder time and a
 * Dismissed flag, each exposed as an unchecked get/set property.
 */
using System;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.Models{
	public class EventReminder {

		private int _reminderId;
		private Agent _agent;
		private DateTime _nextReminder;

		private bool _dismissed;
		
		/// <summary>
		/// Routes every argument through its property setter.
		/// </summary>
		public EventReminder(int reminderId, Agent agent, DateTime nextReminder, bool dismissed) {
            ReminderID = reminderId;
			this.Agent = agent;
			NextReminder = nextReminder;
			Dismissed = dismissed;
		}
	
		public int ReminderID { get => _reminderId; set => _reminderId = value; }
		public Agent Agent { get => _agent; set => _agent = value; }
		public DateTime NextReminder { get => _nextReminder; set => _nextReminder = value; }
		public bool Dismissed { get => _dismissed; set => _dismissed = value; }
	}
}
