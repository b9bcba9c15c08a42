using System;
using System.Collections.Generic;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Models {
  /// <summary>
  ///   Object which represents calendarEvent notification
  /// </summary>
  public class EventNotification {
    /// <summary>
    /// Initializes a new instance of the <see cref="EventNotification" /> class.
    /// </summary>
    /// <param name="reminderId">The reminder unique identifier.</param>
    /// <param name="event">The event.</param>
    /// <param name="reminderTypes">The reminder types.</param>
    /// <param name="user">The user.</param>
    /// <param name="changeDate">The change date.</param>
    public EventNotification(int reminderId, Event @event, List<EventInfoType> reminderTypes, Client user, DateTime changeDate)
		{
      ReminderID = reminderId;
      Event = @event;
      ReminderTypes = reminderTypes;
      User = user;
      ChangeDate = changeDate;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EventNotification" /> class.
    /// </summary>
    /// <param name="reminderId">The reminder unique identifier.</param>
    /// <param name="event">The event.</param>
    /// <param name="reminderType">Type of the reminder.</param>
    /// <param name="user">The user.</param>
    /// <param name="changeDate">The change date.</param>
    public EventNotification(int reminderId, Event @event, EventInfoType reminderType, Client user, DateTime changeDate)
		{
			List<EventInfoType> reminderTypes = new List<EventInfoType>()
			{
				reminderType
			};

      ReminderID = reminderId;
      Event = @event;
      ReminderTypes = reminderTypes;
      User = user;
      ChangeDate = changeDate;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EventNotification" /> class.
    /// </summary>
    /// <param name="event">The event.</param>
    /// <param name="reminderTypes">The reminder types.</param>
    /// <param name="dueString">The due string.</param>
    public EventNotification(Event @event, List<EventInfoType> reminderTypes, string dueString)
		{
      Event = @event;
      ReminderTypes = reminderTypes;
      DueString = dueString;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EventNotification" /> class.
    /// </summary>
    /// <param name="event">The event.</param>
    /// <param name="reminderType">Type of the reminder.</param>
    /// <param name="dueString">The due string.</param>
    public EventNotification(Event @event, EventInfoType reminderType, string dueString)
		{
			List<EventInfoType> reminderTypes = new List<EventInfoType>()
			{
				reminderType
			};

      Event = @event;
      ReminderTypes = reminderTypes;
      DueString = dueString;
    }

    /// <summary>
    ///   Property for the ReminderID
    /// </summary>
    public int ReminderID { get; set; }

    /// <summary>
    ///   Property for the Event
    /// </summary>
    public Event Event { get; set; }

    /// <summary>
    ///   Property for the ReminderTypes
    /// </summary>
    public List<EventInfoType> ReminderTypes { get; set; }

    /// <summary>
    ///   Property for the User
    /// </summary>
    public Client User { get; set; }

    /// <summary>
    ///   Property for the DueString
    /// </summary>
    public string DueString { get; set; }

    /// <summary>
    ///   Property for the ReminderTypeString
    /// </summary>
    public string ReminderTypeString { get; private set; }

    /// <summary>
    ///   Property for the ChangeDate
    /// </summary>
    public DateTime ChangeDate { get; set; }

    /// <summary>
    ///   Translates the EventInfo types to a single string.
    /// </summary>
    /// <returns></returns>
    public string TranslateReminderTypes() {
      ReminderTypeString = "";
		foreach (EventInfoType type in ReminderTypes) {
			ReminderTypeString += Tr.Do(EventInfoTypeMethods.GetDescription(type), Tr.TranslationEncoding.None);
          ReminderTypeString += ", ";
      }
      ReminderTypeString = ReminderTypeString.TrimEnd(new[] { ',', ' ' });

			ReminderTypeString = Strings.UCaseFirst(ReminderTypeString.ToLowerInvariant());

			return ReminderTypeString;
		}
  }
}
