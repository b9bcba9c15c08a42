/*
 * Search result for users with the same shape as SearchTicketsReturn: a nullable count and a list
 * of integer results on top of ApiModel, each omitted from JSON when null.
 */
using System.Collections.Generic;

namespace GARTATRO.Models.API
{
    public class SearchUsersReturn : GARTATRO.Models.API.ApiModel
    {
        /// <summary>
        /// Count and Results are set independently, so their sizes can differ unless the caller
        /// matches them.
        /// </summary>
        private int? _Count;
        private List<int> _Results;
        public SearchUsersReturn()
        {

        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<int> Results
        {
            get { return _Results; }
            set { _Results = value; }
        }

    }

}
