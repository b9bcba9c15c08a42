/*
 * Response data for a note edit, built on ApiModel, carrying the same note values as ApiNote
 * except Type and Files. Each property wraps a private field and is tagged so null values are
 * omitted when serializing and ignored when deserializing, which means a reader can treat a
 * missing key and an explicit null alike.
 */
using System;

namespace GARTATRO.Models.API
{
    public class EditNoteReturn : GARTATRO.Models.API.ApiModel
    {
        private int? _TicketID;
        private string _Subject;
        private DateTime? _CreationDate;
        private string _User;
        private int? _UserID;
        private int? _NoteID;
        private string _Text;
        public EditNoteReturn()
        {

        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TicketID
        {
            get { return _TicketID; }
            set { _TicketID = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public DateTime? CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        /// <summary>
        /// Internal setter: code outside this assembly can read NoteID but not change it, and the
        /// attribute still lets Json.NET fill it from JSON.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? NoteID
        {
            get { return _NoteID; }
            internal set { _NoteID = value; }
        }
        /// <summary>
        /// Text follows the same internal-setter rule as NoteID.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Text
        {
            get { return _Text; }
            internal set { _Text = value; }
        }

    }

}
