/*
 * API response for a created ticket. It carries ApiModel's success and message plus the ticket's
 * text, timing, type, priority, state, assignment, requester, three flags, custom fields and file
 * names. Value-typed fields are nullable, and nearly every property carries
 * NullValueHandling.Ignore, so unset values are left out of the JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARTATRO.Models.API
{   
    public class AddTicketReturn : ApiModel
    {
        /// <summary>
        /// Backing fields follow the property order, from Q0 for TicketID through Q16 for Files.
        /// </summary>
        private int? Q0;
        private string Q1; private string Q2;
        private DateTime? Q3;
        private string Q4; private string Q5;
        private string Q6; private string Q7;
        private string Q8;
        private int? Q9;
        private string Q10;
        private int? Q11;
        /// <summary>
        /// The three flags are bool?, so "not given" stays distinct from false; a null flag is
        /// dropped from the JSON rather than written as false.
        /// </summary>
        private bool? Q12; private bool? Q13; private bool? Q14;
        private List<ApiCustomField> Q15;
        private List<string> Q16;
        public AddTicketReturn()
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
        public string Description
        {
            get { return Q2; }
            set { Q2 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreationDate
        {
            get { return Q3; }
            set { Q3 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get { return Q4; }
            set { Q4 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Priority
        {
            get { return Q5; }
            set { Q5 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string State
        {
            get { return Q6; }
            set { Q6 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Team
        {
            get { return Q7; }
            set { Q7 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Agent
        {
            get { return Q8; }
            set { Q8 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? AgentID
        {
            get { return Q9; }
            set { Q9 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string User
        {
            get { return Q10; }
            set { Q10 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? UserID
        {
            get { return Q11; }
            set { Q11 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? FollowUp
        {
            get { return Q12; }
            set { Q12 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? AgentInitiated
        {
            get { return Q13; }
            set { Q13 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Personal
        {
            get { return Q14; }
            set { Q14 = value; }
        }

        /// <summary>
        /// Each entry is an ApiCustomField name and value pair. A null list is omitted, but an
        /// empty list is written as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ApiCustomField> CustomFields
        {
            get { return Q15; }
            set { Q15 = value; }
        }

        /// <summary>
        /// Unlike every other property here, Files has no JsonProperty attribute, so Json.NET
        /// writes a null list as null unless the serializer settings ignore nulls globally.
        /// </summary>
        public List<string> Files
        {
            get { return Q16; }
            set { Q16 = value; }
        }
    }
}
