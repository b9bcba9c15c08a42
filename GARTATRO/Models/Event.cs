using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Models {
  /// <summary>
  /// Represents a calendarEvent in the calendar.
  /// </summary>
  public class Event {
    /// <summary>
    /// Initializes a new instance of the <see cref="Event" /> class.
    /// </summary>
    public Event() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="Event" /> class.
    /// </summary>
    /// <param name="eventId">The event unique identifier.</param>
    /// <param name="title">The title.</param>
    /// <param name="start">The start date and time.</param>
    /// <param name="end">The end date and time.</param>
    /// <param name="description">The description.</param>
    /// <param name="isAllDay">if set to <c>true</c> [is all day].</param>
    /// <param name="ticket">The ticket unique identifier.</param>
    /// <param name="subject">The subject.</param>
    /// <param name="eventType">The event type.</param>
    /// <param name="isPublic">if set to <c>true</c> [is public].</param>
    /// <param name="isRepeating">if set to <c>true</c> [is repeating].</param>
    /// <param name="agents">The agents of this calendarEvent.</param>
    /// <param name="teams">The teams of this calendarEvent.</param>
    /// <param name="creator">The creator of this calendarEvent.</param>    
    /// <param name="repeatType">The repeat type.</param>
    /// <param name="occurences">The occurences.</param>
    /// <param name="endType">Type of the end.</param>
    /// <param name="repeatEndDate">The repeat end date.</param>
    /// <param name="amount">The amount.</param>
    /// <param name="weekDays">The week days.</param>
    /// <param name="byDayOfMonth">if set to <c>true</c> [by day of month].</param>
    /// <param name="dayOfMonth">The day of month.</param>
    /// <param name="weekNumber">The week number.</param>
    /// <param name="weekday">The weekday.</param>
    /// <param name="reminderTime">The reminder before calendarEvent start.</param>
    /// <param name="deleted">if set to <c>true</c> [deleted].</param>
    /// <param name="reminderPerAgent">The reminder per agent.</param>
    /// <param name="eventInfo">The info changes of this calendarEvent.</param>
    public Event(int eventId, string title, DateTime start, DateTime end, string description, 
      bool isAllDay, Ticket ticket, string subject, EventType eventType, bool isPublic, bool isRepeating, 
      Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, Agent creator, 
      Period repeatType, int occurences, int endType, DateTime repeatEndDate, int amount, 
      List<DayOfWeek> weekDays, bool byDayOfMonth, int dayOfMonth, int weekNumber, DayOfWeek weekday, 
      int reminderTime, bool deleted, Dictionary<int, EventReminder> reminderPerAgent, 
      List<EventInfo> eventInfo) {
      EventID = eventId;
      Title = title;
      Start = start;
      End = end;
      Description = description;
      IsAllDay = isAllDay;
      Ticket = ticket;
      Subject = subject;
      EventType = eventType;
      IsRepeating = isRepeating;
      Agents = agents;
      Teams = teams;
      Creator = creator;
      RepeatType = repeatType;
      Occurences = occurences;
      EndType = endType;
      RepeatEndDate = repeatEndDate;
      Amount = amount;
      WeekDays = weekDays;
      ByDayOfMonth = byDayOfMonth;
      DayOfMonth = dayOfMonth;
      WeekNumber = weekNumber;
      Weekday = weekday;
      IsPublic = isPublic;
      ReminderTime = reminderTime;
      Deleted = deleted;
      ReminderPerAgent = reminderPerAgent;
      EventInfo = eventInfo;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Event" /> class.
    /// </summary>
    /// <param name="eventId">The event unique identifier.</param>
    /// <param name="title">The title.</param>
    /// <param name="start">The start date and time.</param>
    /// <param name="end">The end date and time.</param>
    /// <param name="description">The description.</param>
    /// <param name="isAllDay">if set to <c>true</c> [is all day].</param>
    /// <param name="ticket">The ticket unique identifier.</param>
    /// <param name="subject">The subject.</param>
    /// <param name="eventType">The event type.</param>
    /// <param name="isPublic">if set to <c>true</c> [is public].</param>
    /// <param name="isRepeating">if set to <c>true</c> [is repeating].</param>
    /// <param name="agents">The agents of this calendarEvent.</param>
    /// <param name="teams">The teams of this calendarEvent.</param>
    /// <param name="creator">The creator of this calendarEvent.</param>    
    /// <param name="reminderTime">The reminder before calendarEvent start.</param>
    /// <param name="deleted">if set to <c>true</c> [deleted].</param>
    /// <param name="reminderPerAgent">The reminder per agent.</param>
    /// <param name="eventInfo">The info changes of this calendarEvent.</param>
    public Event(int eventId, string title, DateTime start, DateTime end, string description, 
      bool isAllDay, Ticket ticket, string subject, EventType eventType, bool isPublic, bool isRepeating, 
      Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, 
      Agent creator, int reminderTime, bool deleted, Dictionary<int, EventReminder> reminderPerAgent, 
      List<EventInfo> eventInfo) {
      EventID = eventId;
      Title = title;
      Start = start;
      End = end;
      Description = description;
      IsAllDay = isAllDay;
      Ticket = ticket;
      Subject = subject;
      EventType = eventType;
      IsRepeating = isRepeating;
      Agents = agents;
      Teams = teams;
      Creator = creator;
      IsPublic = isPublic;
      ReminderTime = reminderTime;
      Deleted = deleted;
      ReminderPerAgent = reminderPerAgent;
      EventInfo = eventInfo;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Event" /> class.
    /// </summary>
    /// <param name="eventId">The event unique identifier.</param>
    /// <param name="title">The title.</param>
    /// <param name="start">The start date and time.</param>
    /// <param name="end">The end date and time.</param>
    /// <param name="description">The description.</param>
    /// <param name="isAllDay">if set to <c>true</c> [is all day].</param>
    /// <param name="ticket">The ticket unique identifier.</param>
    /// <param name="subject">The subject.</param>
    /// <param name="eventType">The event type.</param>
    /// <param name="isPublic">if set to <c>true</c> [is public].</param>
    /// <param name="isRepeating">if set to <c>true</c> [is repeating].</param>
    /// <param name="agents">The agents of this event.</param>
    /// <param name="teams">The teams of this event.</param>
    /// <param name="creator">The creator of this event.</param>    
    /// <param name="reminderTime">The reminder before event start.</param>
    /// <param name="deleted">if set to <c>true</c> [deleted].</param>
    public Event(int eventId, string title, DateTime start, DateTime end, string description, 
      bool isAllDay, Ticket ticket, string subject, EventType eventType, bool isPublic, 
      bool isRepeating, Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, 
      Agent creator, int reminderTime, bool deleted) {
      EventID = eventId;
      Title = title;
      Start = start;
      End = end;
      Description = description;
      IsAllDay = isAllDay;
      Ticket = ticket;
      Subject = subject;
      EventType = eventType;
      IsRepeating = isRepeating;
      Agents = agents;
      Teams = teams;
      Creator = creator;
      IsPublic = isPublic;
      ReminderTime = reminderTime;
      Deleted = deleted;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Event" /> class.
    /// </summary>
    /// <param name="eventId">The event unique identifier.</param>
    /// <param name="title">The title.</param>
    /// <param name="start">The start date and time.</param>
    /// <param name="end">The end date and time.</param>
    /// <param name="description">The description.</param>
    /// <param name="isAllDay">if set to <c>true</c> [is all day].</param>
    /// <param name="ticket">The ticket unique identifier.</param>
    /// <param name="subject">The subject.</param>
    /// <param name="eventType">The event type.</param>
    /// <param name="isPublic">if set to <c>true</c> [is public].</param>
    /// <param name="isRepeating">if set to <c>true</c> [is repeating].</param>
    /// <param name="agents">The agents of this calendarEvent.</param>
    /// <param name="teams">The teams of this calendarEvent.</param>
    /// <param name="creator">The creator of this calendarEvent.</param>    
    /// <param name="repeatType">The repeat type.</param>
    /// <param name="occurences">The occurences.</param>
    /// <param name="endType">Type of the end.</param>
    /// <param name="repeatEndDate">The repeat end date.</param>
    /// <param name="amount">The amount.</param>
    /// <param name="weekDays">The week days.</param>
    /// <param name="byDayOfMonth">if set to <c>true</c> [by day of month].</param>
    /// <param name="dayOfMonth">The day of month.</param>
    /// <param name="weekNumber">The week number.</param>
    /// <param name="weekday">The weekday.</param>
    /// <param name="reminderTime">The reminder before calendarEvent start.</param>
    /// <param name="deleted">if set to <c>true</c> [deleted].</param>
    public Event(int eventId, string title, DateTime start, DateTime end, string description, 
      bool isAllDay, Ticket ticket, string subject, EventType eventType, bool isRepeating, 
      Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, Agent creator, 
      bool isPublic, int reminderTime, bool deleted, Period repeatType, int occurences, int endType, 
      DateTime repeatEndDate, int amount, List<DayOfWeek> weekDays, bool byDayOfMonth, int dayOfMonth, 
      int weekNumber, DayOfWeek weekday, Dictionary<int, EventReminder> reminderPerAgent, 
      List<EventInfo> eventInfo) {
      EventID = eventId;
      Title = title;
      Start = start;
      End = end;
      Description = description;
      IsAllDay = isAllDay;
      Ticket = ticket;
      Subject = subject;
      EventType = eventType;
      IsRepeating = isRepeating;
      Agents = agents;
      Teams = teams;
      Creator = creator;
      IsPublic = isPublic;
      ReminderTime = reminderTime;
      Deleted = deleted;
      RepeatType = repeatType;
      Occurences = occurences;
      EndType = endType;
      RepeatEndDate = repeatEndDate;
      Amount = amount;
      WeekDays = weekDays;
      ByDayOfMonth = byDayOfMonth;
      DayOfMonth = dayOfMonth;
      WeekNumber = weekNumber;
      Weekday = weekday;
      ReminderPerAgent = reminderPerAgent;
      EventInfo = eventInfo;
    }

    /// <summary>
    ///   Property for the EventID
    /// </summary>
    public int EventID { get; set; }

    /// <summary>
    ///   Property for the Title
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    ///   Property for the Start
    /// </summary>
    public DateTime Start { get; set; }

    /// <summary>
    ///   Property for the End
    /// </summary>
    public DateTime End { get; set; }

    /// <summary>
    ///   Property for the Description
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    ///   Property for the IsAllDay
    /// </summary>
    public bool IsAllDay { get; set; }

    /// <summary>
    ///   Property for the Ticket
    /// </summary>
    public Ticket Ticket { get; set; }

    /// <summary>
    ///   Property for the Subject
    /// </summary>
    public string Subject { get; set; }

    /// <summary>
    ///   Property for the EventType
    /// </summary>
    public EventType EventType { get; set; }

    /// <summary>
    ///   Property for the IsRepeating
    /// </summary>
    public bool IsRepeating { get; set; }

    /// <summary>
    ///   Property for the IsPassed
    ///   This is true once the end of this event lies in the past.
    /// </summary>
    public bool IsPassed
    {
      get
      {
        if (End < DateTime.Now ) {
          return true;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    ///   Property for the IsTicketEvent
    ///   This indicates if this event is linked to a ticket.
    /// </summary>
    public bool IsTicketEvent
    {
      get
      {
        if (Ticket == null) {
          return false;
        } else {
          return true;
        }
      }
    }

    /// <summary>
    ///   Property for the Agents
    /// </summary>
    public Dictionary<int, EventAgent> Agents { get; set; }

    /// <summary>
    ///   Property for the Teams
    /// </summary>
    public Dictionary<int, EventTeam> Teams { get; set; }

    /// <summary>
    ///   Property for the Creator
    /// </summary>
    public Agent Creator { get; set; }    

    /// <summary>
    ///   Property for the IsPublic
    /// </summary>
    public bool IsPublic { get; set; }

    /// <summary>
    ///   Property for the ReminderTime
    /// </summary>
    public int ReminderTime { get; set; }

    /// <summary>
    ///   Property for the Deleted
    /// </summary>
    public bool Deleted { get; set; }

    /// <summary>
    ///   Property for the RepeatType
    /// </summary>
    public Period RepeatType { get; set; }

    /// <summary>
    ///   Property for the Occurences
    /// </summary>
    public int Occurences { get; set; }

    /// <summary>
    ///   Property for the EndType
    /// </summary>
    public int EndType { get; set; }

    /// <summary>
    ///   Property for the RepeatEndDate
    /// </summary>
    public DateTime RepeatEndDate { get; set; }

    /// <summary>
    ///   Property for the Amount
    /// </summary>
    public int Amount { get; set; }

    /// <summary>
    ///   Property for the WeekDays
    /// </summary>
    public List<DayOfWeek> WeekDays { get; set; }

    /// <summary>
    ///   Property for the ByDayOfMonth
    /// </summary>
    public bool ByDayOfMonth { get; set; }

    /// <summary>
    ///   Property for the DayOfMonth
    /// </summary>
    public int DayOfMonth { get; set; }

    /// <summary>
    ///   Property for the WeekNumber
    /// </summary>
    public int WeekNumber { get; set; }

    /// <summary>
    ///   Property for the Weekday
    /// </summary>
    public DayOfWeek Weekday { get; set; }
    /// <summary>
    ///   Property for the ReminderPerAgent
    /// </summary>
    public Dictionary<int, EventReminder> ReminderPerAgent = new Dictionary<int, EventReminder>();
    /// <summary>
    ///   Property for the EventInfo
    /// </summary>
    public List<EventInfo> EventInfo = new List<EventInfo>();

    /// <summary>
    ///   Property for the Summary
    ///   This indicates the summary of the events settings.
    /// </summary>
    public string Summary
    {
      get
      {
        return GetRepeatSummary();
      }
    }    

    /// <summary>
    ///   Returns a <see cref="System.string" /> that represents this instance.
    /// </summary>
    /// <returns>
    ///   A <see cref="System.string" /> that represents this instance.
    /// </returns>
    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder("*** Event ***   \n");
      sb.Append("EventID : " + EventID + "\n");
      sb.Append("Title : " + Title + "\n");
      sb.Append("Start : " + Start + "\n");
      sb.Append("End : " + End + "\n");
      sb.Append("Description : " + Description + "\n");
      sb.Append("IsAllDay : " + IsAllDay + "\n");
      sb.Append("Ticket : " + Ticket + "\n");
      sb.Append("Subject : " + Subject + "\n");
      sb.Append("EventType : " + EventType + "\n");
      sb.Append("IsRepeating : " + IsRepeating + "\n");
      sb.Append("IsPassed : " + IsPassed + "\n");
      sb.Append("IsTicketEvent : " + IsTicketEvent + "\n");
      sb.Append("Agents : " + "\n");
      foreach (var a in Agents.Values) {
        sb.Append("\t" + a + "\n");
      }
      sb.Append("Teams : " + "\n");
      foreach (var t in Teams.Values) {
        sb.Append("\t" + t + "\n");
      }
      sb.Append("RepeatType : " + RepeatType + "\n");
      sb.Append("Occurences : " + Occurences + "\n");
      sb.Append("EndType : " + EndType + "\n");
      sb.Append("RepeatEndDate : " + RepeatEndDate + "\n");      
      sb.Append("WeekDays : " + WeekDays + "\n");
      sb.Append("ByDayOfMonth : " + ByDayOfMonth + "\n");
      sb.Append("DayOfMonth : " + DayOfMonth + "\n");
      sb.Append("WeekNumber : " + WeekNumber + "\n");
      sb.Append("Weekday : " + Weekday + "\n");
      sb.Append("Summary : " + Summary + "\n");
      sb.Append("******   \n");

      string str = sb.ToString();
      return str;
    }

    /// <summary>
    ///   Clones this calendarEvent.
    /// </summary>
    /// <returns>If succesful, returns a cloned calendarEvent, else null.</returns>
    public Event Clone() {
      Dictionary<int, EventReminder> ReminderPerAgentClone = new Dictionary<int, EventReminder>(ReminderPerAgent);
      Dictionary<int, EventAgent> AgentsClone = new Dictionary<int, EventAgent>(Agents);
      Dictionary<int, EventTeam> TeamsClone = new Dictionary<int, EventTeam>(Teams);
      List<EventInfo> EventInfoClone = new List<EventInfo>(EventInfo);

      Event Clone = new Event(EventID, Title, Start, End, Description, IsAllDay, Ticket, Subject,
        EventType, IsRepeating, AgentsClone, TeamsClone, Creator, IsPublic,
        ReminderTime, Deleted, RepeatType, Occurences, EndType, RepeatEndDate, Amount,
        WeekDays, ByDayOfMonth, DayOfMonth, WeekNumber, Weekday, 
        ReminderPerAgentClone, EventInfoClone);
      

      return Clone;
    }

    /// <summary>
    ///   Returns the start date and time when this event is repeating.
    /// </summary>
    /// <returns>
    ///   Returns a datetime representing the next date and time in the future this event starts.
    /// </returns>
    internal DateTime? GetStart() {
      DateTime? start = null;

      if (IsRepeating) {
        switch (RepeatType) {
          case Period.Daily:
            start = EventController.GetNextOccurrenceDaily(this, null);
            break;
          case Period.Weekly:
            start = EventController.GetNextOccurrenceWeekly(this, null);
            break;
          case Period.Monthly:
            if (ByDayOfMonth) {
              start = EventController.GetNextOccurrenceMonthlyExactDay(this, null);
            } else {
              start = EventController.GetNextOccurrenceMonthly(this, null);
            }
            break;
          case Period.Yearly:
            start = EventController.GetNextOccurrenceYearly(this, null);
            break;
        }
      } else {
        start = Start;
      }

      return start;
    }

    /// <summary>
    /// Gets the repeat summary.
    /// </summary>
    /// <returns></returns>
		public string GetRepeatSummary() {
      string summary = "";

      if (IsRepeating) {
        if (Amount == 1) {
          switch (RepeatType) {            
            case Period.Weekly:
              summary = Tr.Do("Weekly on", Tr.TranslationEncoding.Javascript);
              break;
            case Period.Monthly:
              summary = Tr.Do("Monthly", Tr.TranslationEncoding.Javascript);
              break;
            case Period.Yearly:
              summary = Tr.Do("Yearly", Tr.TranslationEncoding.Javascript);
              break;
            default:
              summary = Tr.Do("Daily", Tr.TranslationEncoding.Javascript);
              break;
          }          
        } else {
          summary = Tr.Do("Every", Tr.TranslationEncoding.Html) + " " + Amount + " ";
          switch (RepeatType) {          
            case Period.Weekly:
              summary += Tr.Do("weeks on", Tr.TranslationEncoding.Html);
              break;
            case Period.Monthly:
              summary += Tr.Do("months", Tr.TranslationEncoding.Html);
              break;
            case Period.Yearly:
              summary += Tr.Do("years", Tr.TranslationEncoding.Html);
              break;
            default:
              summary += Tr.Do("days", Tr.TranslationEncoding.Html);
              break;
          }
        }        

        summary += " ";

        if (RepeatType == Period.Weekly) {
          var addedDays = "";
          var totalDays = 0;

          if (WeekDays.Contains(DayOfWeek.Monday)) {
            addedDays += Tr.Do("Monday", Tr.TranslationEncoding.Html);
            totalDays++;
          }

          if (WeekDays.Contains(DayOfWeek.Tuesday)) {
            if (addedDays != "") {
              addedDays += ", ";
            }

            addedDays += Tr.Do("Tuesday", Tr.TranslationEncoding.Html);
            totalDays++;
          }

          if (WeekDays.Contains(DayOfWeek.Wednesday)) {
            if (addedDays != "") {
              addedDays += ", ";
            }
            addedDays += Tr.Do("Wednesday", Tr.TranslationEncoding.Html);
            totalDays++;
          }

          if (WeekDays.Contains(DayOfWeek.Thursday)) {
            if (addedDays != "") {
              addedDays += ", ";
            }
            addedDays += Tr.Do("Thursday", Tr.TranslationEncoding.Html);
            totalDays++;
          }

          if (WeekDays.Contains(DayOfWeek.Friday)) {
            if (addedDays != "") {
              addedDays += ", ";
            }
            addedDays += Tr.Do("Friday", Tr.TranslationEncoding.Html);
            totalDays++;
          }

          if (WeekDays.Contains(DayOfWeek.Saturday)) {
            if (addedDays != "") {
              addedDays += ", ";
            }
            addedDays += Tr.Do("Saturday", Tr.TranslationEncoding.Html);
            totalDays++;
          }

          if (WeekDays.Contains(DayOfWeek.Sunday)) {
            if (addedDays != "") {
              addedDays += ", ";
            }
            addedDays += Tr.Do("Sunday", Tr.TranslationEncoding.Html);
            totalDays++;
          }

          if (addedDays == "" || totalDays == 7) {
            summary += Tr.Do("all days", Tr.TranslationEncoding.Html);
          } else {
            summary += addedDays;
          }
				} else if (RepeatType == Period.Monthly) {
					if (!ByDayOfMonth) {
						summary += Tr.Do("on the", Tr.TranslationEncoding.Html) + " ";
						switch (WeekNumber) {
							case 2:
								summary += Tr.Do("second", Tr.TranslationEncoding.Html);
								break;
							case 3:
								summary += Tr.Do("third", Tr.TranslationEncoding.Html);
								break;
							case 4:
								summary += Tr.Do("fourth", Tr.TranslationEncoding.Html);
								break;
							case 5:
								summary += Tr.Do("last", Tr.TranslationEncoding.Html);
								break;
							default:
								summary += Tr.Do("first", Tr.TranslationEncoding.Html);
								break;
						}
						summary += " ";
						switch (Weekday) {
							case DayOfWeek.Tuesday:
								summary += Tr.Do("Tuesday", Tr.TranslationEncoding.Html);
								break;
							case DayOfWeek.Wednesday:
								summary += Tr.Do("Wednesday", Tr.TranslationEncoding.Html);
								break;
							case DayOfWeek.Thursday:
								summary += Tr.Do("Thursday", Tr.TranslationEncoding.Html);
								break;
							case DayOfWeek.Friday:
								summary += Tr.Do("Friday", Tr.TranslationEncoding.Html);
								break;
							case DayOfWeek.Saturday:
								summary += Tr.Do("Saturday", Tr.TranslationEncoding.Html);
								break;
							case DayOfWeek.Sunday:
								summary += Tr.Do("Sunday", Tr.TranslationEncoding.Html);
								break;
							default:
								summary += Tr.Do("Monday", Tr.TranslationEncoding.Html);
								break;
						}
					} else {
						summary += Tr.Do("on day", Tr.TranslationEncoding.Html) + " " + DayOfMonth;
					}
				}

        if (EndType == 2) {
          summary += ", " + Occurences + " " + Tr.Do("times", Tr.TranslationEncoding.Html);
        } else if (EndType == 3) {
          summary += ", " + Tr.Do("until", Tr.TranslationEncoding.Html) + " " + RepeatEndDate.ToString(User.Current().DateFormat);
        }

      }

      return summary;
    }

    /// <summary>
    /// Never serialize this value.
    /// </summary>
    /// <returns></returns>
		public bool ShouldSerializeAgents() {
			return false;
		}

    /// <summary>
    /// Never serialize this value.
    /// </summary>
    /// <returns></returns>
		public bool ShouldSerializeTeams() {
			return false;
		}

    /// <summary>
    /// Never serialize this value.
    /// </summary>
    /// <returns></returns>
		public bool ShouldSerializeCreator() {
			return false;
		}

    /// <summary>
    /// Never serialize this value.
    /// </summary>
    /// <returns></returns>
		public bool ShouldSerializeEventType() {
			return false;
		}

    /// <summary>
    /// Never serialize this value.
    /// </summary>
    /// <returns></returns>
		public bool ShouldSerializeReminderPerAgent() {
      return false;
    }

    /// <summary>
    /// Never serialize this value.
    /// </summary>
    /// <returns></returns>
		public bool ShouldSerializeEventInfo() {
			return false;
		}

    /// <summary>
    /// Never serialize this value.
    /// </summary>
    /// <returns></returns>
		public bool ShouldSerializeTicket() {
      return false;
    }
  }

  /// <summary>
  /// Represents an agent of a calendarEvent
  /// </summary>
  public class EventAgent {
    /// <summary>
    /// Initializes a new instance of the <see cref="EventAgent" /> class.
    /// </summary>
    /// <param name="agent">The agent.</param>
    /// <param name="canEditEvent">if set to <c>true</c> [can this agent edit the calendarEvent].</param>
    public EventAgent(Agent agent, bool canEditEvent) {
      Agent = agent;
      CanEditEvent = canEditEvent;
    }

    /// <summary>
    /// Property for the Agent
    /// </summary>
    public Agent Agent { get; set; }

    /// <summary>
    ///   Property for the CanEditEvent
    /// </summary>
    public bool CanEditEvent { get; set; }

    /// <summary>
    ///   Returns a <see cref="System.string" /> that represents this instance.
    /// </summary>
    /// <returns>
    ///   A <see cref="System.string" /> that represents this instance.
    /// </returns>
    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder("*** EventAgent ***   \n");
      sb.Append("Agent : " + "\n" + Agent + "\n");
      sb.Append("CanEditEvent : " + CanEditEvent + "\n");
      sb.Append("******   \n");

      string str = sb.ToString();
      return str;
    }
	}

	/// <summary>
	///   Object which represents event information.
	/// </summary>
	public class EventInfo {
    /// <summary>
    /// Initializes a new instance of the <see cref="EventInfo" /> class.
    /// </summary>
    /// <param name="infoId">The unique identifier.</param>
    /// <param name="type">Event type.</param>
    /// <param name="eventId">The event unique identifier.</param>
    /// <param name="userId">The user unique identifier.</param>
    /// <param name="title">The title.</param>
    /// <param name="date">The date.</param>
    /// <param name="agent">The agent.</param>
    public EventInfo(int infoId, EventInfoType type, int eventId, int userId, string title, DateTime date, Agent agent)
		{
			InfoID = infoId;
			Agent = agent;
			Type = type;
			Title = title;
			UserID = userId;
      Date = date;
			EventID = eventId;
		}

    /// <summary>
    /// Initializes a new instance of the <see cref="EventInfo" /> class.
    /// </summary>
    /// <param name="type">Event type.</param>
    /// <param name="eventId">The event unique identifier.</param>
    /// <param name="userId">The user unique identifier.</param>
    /// <param name="title">The title.</param>
    /// <param name="date">The date.</param>
    /// <param name="agent">The agent.</param>
    public EventInfo(EventInfoType type, int eventId, int userId, string title, DateTime date, Agent agent)
		{
			Agent = agent;
			Type = type;
			Title = title;
			UserID = userId;
      Date = date;
			EventID = eventId;
		}

    /// <summary>
    ///   Property for the InfoID
    /// </summary>
    public int InfoID { get; set; }

    /// <summary>
    ///   Property for the Agent
    /// </summary>
    public Agent Agent { get; set; }

    /// <summary>
    ///   Property for the Type
    /// </summary>
    public EventInfoType Type { get; set; }

    /// <summary>
    ///   Property for the Title
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    ///   Property for the UserID
    /// </summary>
    public int UserID { get; set; }

    /// <summary>
    ///   Property for the Date
    /// </summary>
    public DateTime Date { get; set; }

    /// <summary>
    ///   Property for the EventID
    /// </summary>
    public int EventID { get; set; }
  }
}
