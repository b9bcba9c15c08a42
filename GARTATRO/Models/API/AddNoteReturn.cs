/*
 * API response for adding a note to a ticket. It extends ApiModel's success flag and message with
 * ticket, note, author and attachment data. Json.NET skips every property while it is null. Each
 * value type is nullable, so unset fields disappear from the JSON instead of appearing as
 * defaults.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace GARTATRO.Models.API
{
    public class AddNoteReturn : ApiModel
    {

        private int? Q0;
        private string Q1; private DateTime? Q2;
        private string Q3; private string Q4;
        private int? Q5;
        /// <summary>
        /// A null list is omitted entirely, while an empty list is written as [].
        /// </summary>
        private List<string> Q6;
        private int? Q7; private string Q8;
        public AddNoteReturn()
            : base()
        {

        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? TicketID
        {
            get { return Q0; }
            set { Q0 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject
        {
            get { return Q1; }
            set { Q1 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreationDate
        {
            get { return Q2; }
            set { Q2 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get { return Q3; }
            set { Q3 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string User
        {
            get { return Q4; }
            set { Q4 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? UserID
        {
            get { return Q5; }
            set { Q5 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Files
        {
            get { return Q6; }
            set { Q6 = value; }
        }

        /// <summary>
        /// NoteID and Text have internal setters, so code outside this assembly can read them but
        /// cannot assign them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? NoteID
        {
            get { return Q7; }
            internal set { Q7 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Text
        {
            get { return Q8; }
            internal set { Q8 = value; }
        }

    }
}
