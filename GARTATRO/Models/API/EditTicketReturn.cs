/*
 * Response data that describes a ticket after an edit, derived from ApiModel, with each property
 * backed by a private field and no behavior. Most properties carry the attribute that omits nulls
 * on output and skips nulls on input. Agent, AgentID, FollowUpDate, Subscribers and Updated have
 * no attribute, so they follow whatever null handling the serializer settings apply. Under
 * Json.NET's default settings those five are written as explicit nulls when unset.
 */
using System;
using System.Collections.Generic;

namespace GARTATRO.Models.API
{
    public class EditTicketReturn : GARTATRO.Models.API.ApiModel
    {
        private int? _TicketID;
        private string _Subject;
        private string _Description;
        private DateTime? _CreationDate;
        private string _Type;
        private string _Priority;
        private string _State;
        private string _Team;
        private string _Agent;
        private int? _AgentID;
        private int? _UserID;
        private string _User;
        private bool? _FollowUp;
        private DateTime? _FollowUpDate;
        /// <summary>
        /// Subscribers holds integer values, unlike the string names used for Agent and User, and
        /// it stays null unless a list is assigned.
        /// </summary>
        private List<int> _Subscribers;
        private DateTime? _Updated;
        public EditTicketReturn()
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
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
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
        public string Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Team
        {
            get { return _Team; }
            set { _Team = value; }
        }
        /// <summary>
        /// Without a JsonProperty attribute, a null Agent is not dropped by an attribute rule; the
        /// serializer's own settings decide whether it appears as null.
        /// </summary>
        public string Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        public int? AgentID
        {
            get { return _AgentID; }
            set { _AgentID = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        /// <summary>
        /// FollowUp is a nullable flag with three states: true, false, or null when not supplied.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? FollowUp
        {
            get { return _FollowUp; }
            set { _FollowUp = value; }
        }
        /// <summary>
        /// FollowUpDate has an internal setter and no JsonProperty attribute, so code outside this
        /// assembly can read it but not assign it.
        /// </summary>
        public DateTime? FollowUpDate
        {
            get { return _FollowUpDate; }
            internal set { _FollowUpDate = value; }
        }
        public List<int> Subscribers
        {
            get { return _Subscribers; }
            set { _Subscribers = value; }
        }
        /// <summary>
        /// Updated, like Agent, carries no attribute, so its null handling comes from the
        /// serializer settings.
        /// </summary>
        public DateTime? Updated
        {
            get { return _Updated; }
            set { _Updated = value; }
        }

    }

}
