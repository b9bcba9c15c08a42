/*
 * Response data for removing an asset from a ticket, built on ApiModel. It gives the ticket's ID
 * and subject plus the asset's name and address text, and each of the four values is omitted from
 * serialized JSON when null.
 */
namespace GARTATRO.Models.API
{
    public class RemoveAssetReturn : GARTATRO.Models.API.ApiModel
    {
        private int? _TicketID;
        private string _Subject;
        private string _Assetname;
        private string _IPAdress;
        public RemoveAssetReturn()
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
        public string Assetname
        {
            get { return _Assetname; }
            set { _Assetname = value; }
        }
        /// <summary>
        /// The property name as spelled here, IPAdress, becomes the JSON key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IPAdress
        {
            get { return _IPAdress; }
            set { _IPAdress = value; }
        }

    }

}
