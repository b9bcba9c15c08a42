// Stub: stands in for DDay.iCal (an iCalendar library, not served). Its successor Ical.Net can't be restored here
// (it needs a package the feed lacks), so this is a small own reader of iCalendar (RFC 5545) files: the calendars
// of a file, their events, and of each event the members that Ralvorix calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DDay.iCal
{
    public interface ICalendarObject
    {
        string Name { get; }
    }

    public interface IDateTime
    {
        DateTime Value { get; }
        string ToString(string format);
    }

    public interface IAttendee
    {
        /// <summary>The person the attendee line names: Name is its common name (CN).</summary>
        ICalendarObject AssociatedObject { get; }
        /// <summary>The attendee's address, e.g. mailto:someone@example.com.</summary>
        Uri Value { get; }
        bool RSVP { get; }
    }

    public interface IEvent
    {
        IDateTime Start { get; }
        IDateTime End { get; }
        string Summary { get; }
        string Description { get; }
        string Location { get; }
        int Priority { get; }
        IList<IAttendee> Attendees { get; }
    }

    public interface IICalendar
    {
        IList<IEvent> Events { get; }
    }

    public interface IICalendarCollection : IList<IICalendar>
    {
    }

    public class iCalendar : IICalendar
    {
        private readonly List<IEvent> events = new List<IEvent>();

        public IList<IEvent> Events { get { return events; } }

        /// <summary>Reads every VCALENDAR of the file.</summary>
        public static IICalendarCollection LoadFromFile(string filepath)
        {
            var calendars = new iCalendarCollection();
            iCalendar calendar = null;
            Event current = null;
            int depth = 0; // components opened inside the current event (VALARM ...)
            foreach (string line in Unfold(File.ReadAllText(filepath)))
            {
                string name, value;
                Dictionary<string, string> parameters;
                if (!SplitLine(line, out name, out parameters, out value))
                    continue;
                if (name == "BEGIN")
                {
                    string component = value.Trim().ToUpperInvariant();
                    if (component == "VCALENDAR" && current == null)
                        calendars.Add(calendar = new iCalendar());
                    else if (component == "VEVENT" && calendar != null && current == null)
                        current = new Event();
                    else if (current != null)
                        depth++;
                }
                else if (name == "END")
                {
                    if (current != null && depth > 0)
                        depth--;
                    else if (current != null)
                    {
                        calendar.events.Add(current);
                        current = null;
                    }
                    else if (value.Trim().ToUpperInvariant() == "VCALENDAR")
                        calendar = null;
                }
                else if (current != null && depth == 0)
                    current.Set(name, parameters, value);
            }
            return calendars;
        }

        private static IEnumerable<string> Unfold(string text)
        {
            var line = new StringBuilder();
            foreach (string raw in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                if (raw.Length > 0 && (raw[0] == ' ' || raw[0] == '\t'))
                {
                    line.Append(raw, 1, raw.Length - 1);
                    continue;
                }
                if (line.Length > 0)
                    yield return line.ToString();
                line.Clear().Append(raw);
            }
            if (line.Length > 0)
                yield return line.ToString();
        }

        // NAME;PARAM=VALUE;PARAM="VALUE":VALUE
        private static bool SplitLine(string line, out string name, out Dictionary<string, string> parameters, out string value)
        {
            parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            name = value = null;
            bool quoted = false;
            int colon = -1;
            for (int i = 0; i < line.Length && colon < 0; i++)
            {
                if (line[i] == '"') quoted = !quoted;
                else if (line[i] == ':' && !quoted) colon = i;
            }
            if (colon < 0)
                return false;
            value = line.Substring(colon + 1);
            string[] parts = line.Substring(0, colon).Split(';');
            name = parts[0].Trim().ToUpperInvariant();
            for (int i = 1; i < parts.Length; i++)
            {
                int eq = parts[i].IndexOf('=');
                if (eq > 0)
                    parameters[parts[i].Substring(0, eq).Trim()] = parts[i].Substring(eq + 1).Trim('"');
            }
            return true;
        }

        private class iCalendarCollection : List<IICalendar>, IICalendarCollection
        {
        }

        private class CalendarObject : ICalendarObject
        {
            public string Name { get; set; }
        }

        private class iCalDateTime : IDateTime
        {
            public DateTime Value { get; set; }

            public string ToString(string format)
            {
                return Value.ToString(format);
            }

            public override string ToString()
            {
                return Value.ToString();
            }

            // 20240131, 20240131T093000, 20240131T093000Z (UTC: shown in this machine's time)
            public static iCalDateTime Parse(string value)
            {
                value = value.Trim();
                bool utc = value.EndsWith("Z", StringComparison.OrdinalIgnoreCase);
                if (utc)
                    value = value.Substring(0, value.Length - 1);
                DateTime parsed = DateTime.ParseExact(value, new[] { "yyyyMMdd'T'HHmmss", "yyyyMMdd'T'HHmm", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                if (utc)
                    parsed = DateTime.SpecifyKind(parsed, DateTimeKind.Utc).ToLocalTime();
                return new iCalDateTime { Value = parsed };
            }
        }

        private class Attendee : IAttendee
        {
            public ICalendarObject AssociatedObject { get; set; }
            public Uri Value { get; set; }
            public bool RSVP { get; set; }
        }

        private class Event : IEvent
        {
            private TimeSpan? duration;
            private IDateTime end;

            public IDateTime Start { get; private set; }
            public IDateTime End
            {
                get
                {
                    if (end == null && Start != null)
                        return new iCalDateTime { Value = Start.Value + (duration ?? TimeSpan.Zero) };
                    return end;
                }
            }
            public string Summary { get; private set; }
            public string Description { get; private set; }
            public string Location { get; private set; }
            public int Priority { get; private set; }
            public IList<IAttendee> Attendees { get; private set; }

            public Event()
            {
                Attendees = new List<IAttendee>();
            }

            public void Set(string name, Dictionary<string, string> parameters, string value)
            {
                switch (name)
                {
                    case "DTSTART": Start = iCalDateTime.Parse(value); break;
                    case "DTEND": end = iCalDateTime.Parse(value); break;
                    case "DURATION": duration = ParseDuration(value); break;
                    case "SUMMARY": Summary = Unescape(value); break;
                    case "DESCRIPTION": Description = Unescape(value); break;
                    case "LOCATION": Location = Unescape(value); break;
                    case "PRIORITY":
                        int priority;
                        Priority = int.TryParse(value.Trim(), out priority) ? priority : 0;
                        break;
                    case "ATTENDEE":
                        string cn, rsvp;
                        parameters.TryGetValue("CN", out cn);
                        parameters.TryGetValue("RSVP", out rsvp);
                        Attendees.Add(new Attendee
                        {
                            AssociatedObject = new CalendarObject { Name = cn ?? "" },
                            Value = new Uri(value.Trim()),
                            RSVP = string.Equals(rsvp, "TRUE", StringComparison.OrdinalIgnoreCase)
                        });
                        break;
                }
            }

            // P15DT5H0M20S, PT1H30M, P2W, -PT15M
            private static TimeSpan ParseDuration(string value)
            {
                value = value.Trim().ToUpperInvariant();
                bool negative = value.StartsWith("-");
                value = value.TrimStart('+', '-');
                TimeSpan span = value.EndsWith("W")
                    ? TimeSpan.FromDays(7 * int.Parse(value.Substring(1, value.Length - 2), CultureInfo.InvariantCulture))
                    : System.Xml.XmlConvert.ToTimeSpan(value);
                return negative ? span.Negate() : span;
            }

            private static string Unescape(string value)
            {
                var text = new StringBuilder();
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i] == '\\' && i + 1 < value.Length)
                    {
                        char next = value[++i];
                        text.Append(next == 'n' || next == 'N' ? '\n' : next);
                    }
                    else
                        text.Append(value[i]);
                }
                return text.ToString();
            }
        }
    }
}
