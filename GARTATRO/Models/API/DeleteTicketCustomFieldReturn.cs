/*
 * Response object that names the ticket and the custom field involved in a custom field delete,
 * built on ApiModel, with two nullable values that are dropped from serialized JSON when null.
 */
namespace GARTATRO.Models.API
{
    public class DeleteTicketCustomFieldReturn : GARTATRO.Models.API.ApiModel
    {
        private int? _TicketID;
        private string _CustomFieldName;
        public DeleteTicketCustomFieldReturn()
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

    }

}
