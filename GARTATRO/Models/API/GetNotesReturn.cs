/*
 * Response data for a note lookup, derived from ApiModel. It can carry a single note's values at
 * the top level, a list of ApiNote objects in Notes, or both. The top-level fields mirror
 * ApiNote's, except that NoteID and Text have public setters here rather than internal ones. Each
 * property is left out of serialized JSON when null and skipped on input when the JSON value is
 * null, so a consumer can tell which form was filled by checking Notes and the top-level fields
 * for null.
 */
using System;
using System.Collections.Generic;

namespace GARTATRO.Models.API
{
    public class GetNotesReturn : GARTATRO.Models.API.ApiModel
    {
        private int? _TicketID;
        private string _Subject;
        private DateTime? _CreationDate;
        private string _Type;
        private string _User;
        private int? _UserID;
        private List<string> _Files;
        private int? _NoteID;
        private string _Text;
        private List<ApiNote> _Notes;
        public GetNotesReturn()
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
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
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
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<string> Files
        {
            get { return _Files; }
            set { _Files = value; }
        }
        /// <summary>
        /// The setter is public here, unlike the internal one on ApiNote.NoteID, so any caller can
        /// assign it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? NoteID
        {
            get { return _NoteID; }
            set { _NoteID = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        /// <summary>
        /// Each entry is an ApiNote; the list is null, not empty, when no notes were assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<ApiNote> Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

    }

}
