/*
 * API response for adding an asset: ApiModel's success flag and message, plus ticket id, subject,
 * asset name and IP address. Every property is marked so Json.NET leaves it out while null, so the
 * JSON carries only the values that were set.
 */
using Newtonsoft.Json;
namespace GARTATRO.Models.API
{
    public class AddAssetReturn : ApiModel
    {
        /// <summary>
        /// Nullable, so an unset ticket id is omitted rather than written as 0.
        /// </summary>
        private int? Q0;
        private string Q1; private string Q2; private string Q3;

        public AddAssetReturn()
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
        public string Assetname
        {
            get { return Q2; }
            set { Q2 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IPAdress
        {
            get { return Q3; }
            set { Q3 = value; }
        }

    }
}
