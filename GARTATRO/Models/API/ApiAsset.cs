/*
 * Asset name and IP address pair for API payloads; Json.NET omits either value when it is null. It
 * does not derive from ApiModel, so it carries no success flag or message.
 */
using Newtonsoft.Json;
namespace GARTATRO.Models.API
{
    public class ApiAsset
    {
        private string Q0;
        private string Q1;


        public ApiAsset()
        {
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Assetname
        {
            get { return Q0; }
            set { Q0 = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IPAdress
        {
            get { return Q1; }
            set { Q1 = value; }
        }
    }
}
