/*
 * Response data for a custom field edit on a ticket, derived from ApiModel. It can carry the field
 * value either as one string or as a list of strings. These are two independent properties and
 * nothing here keeps them in step, so a reader should check each for null.
 */
using System.Collections.Generic;

namespace GARTATRO.Models.API
{
    public class EditTicketCustomFieldReturn : GARTATRO.Models.API.ApiModel
    {
        private int? _TicketID;
        private string _CustomFieldName;
        private List<string> _CustomFieldValues;
        private string _CustomFieldValue;
        public EditTicketCustomFieldReturn()
        {

        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TicketID
        {
            get { return _TicketID; }
            set { _TicketID = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomFieldName
        {
            get { return _CustomFieldName; }
            set { _CustomFieldName = value; }
        }
        /// <summary>
        /// Null unless a list is assigned; no empty list is created by default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<string> CustomFieldValues
        {
            get { return _CustomFieldValues; }
            set { _CustomFieldValues = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomFieldValue
        {
            get { return _CustomFieldValue; }
            set { _CustomFieldValue = value; }
        }

    }

}
