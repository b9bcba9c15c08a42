/*
 * Response data listing the assets of one ticket, built on ApiModel, with the ticket's ID and
 * subject alongside a list of ApiAsset entries. Each of the three properties is omitted from
 * serialized JSON when null.
 */
using System.Collections.Generic;

namespace GARTATRO.Models.API
{
    public class GetAssetsReturn : GARTATRO.Models.API.ApiModel
    {
        private int? _TicketID;
        private string _Subject;
        /// <summary>
        /// Stays null, not empty, until a list is assigned.
        /// </summary>
        private List<GARTATRO.Models.API.ApiAsset> _Assets;
        public GetAssetsReturn()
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
        public List<GARTATRO.Models.API.ApiAsset> Assets
        {
            get { return _Assets; }
            set { _Assets = value; }
        }

    }

}
