/*
 * Carries one notification record: the history and ticket ids it refers to, its name, date,
 * action, colour, reason, status, subject, user id and rule name, plus an IsNew flag. The
 * constructor takes all fifteen values in property order, and every property stays settable
 * afterwards. No other logic lives in the class.
 */
using System;
using System.Web;

namespace GARTATRO.Models {
  public class Notification {
    /// <summary>
    /// Arguments map one-to-one onto properties. typeId feeds TypeID and type feeds Type, which are
    /// two separate ints, so swapping them still compiles.
    /// </summary>
    public Notification(int historyId, int typeId, string name, DateTime date, string actionName, string iconColor, string reason, int status, string action, int ticketId, string subject, int userId, bool isNew, int type, string ruleName) {
      HistoryID = historyId;
      TypeID = typeId;
      Name = name;
      Date = date;
      ActionName = actionName;
      IconColor = iconColor;
      Reason = reason;
      Status = status;
      Action = action;
      TicketID = ticketId;
      Subject = subject;
      UserID = userId;
      IsNew = isNew;
      Type = type;
      RuleName = ruleName;
    }

    public int HistoryID { get; set; }
    public int TypeID { get; set; }
    public string Name { get; set; }
    public DateTime Date { get; set; }
    public string ActionName { get; set; }
    public string IconColor { get; set; }
    public string Reason { get; set; }
    public int Status { get; set; }
    public string Action { get; set; }
    public int TicketID { get; set; }
    public string Subject { get; set; }
    public int UserID { get; set; }
    public bool IsNew { get; set; }
    public int Type { get; set; }
    public string RuleName { get; set; }
  }
}
