/*
 * Response data for a user edit, carrying only an integer Id on top of ApiModel.
 */
namespace GARTATRO.Models.API
{
    public class EditUserReturn : GARTATRO.Models.API.ApiModel
    {
        private int _Id;
        public EditUserReturn()
        {

        }
        /// <summary>
        /// Id is a non-nullable int, so the null-ignore rule never drops it on output, and an unset
        /// Id is written as 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

    }

}
