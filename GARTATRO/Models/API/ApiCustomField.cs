/*
 * Name and value pair for a ticket custom field; with no attributes, null values are written as
 * null under default serializer settings.
 */
using Newtonsoft.Json;
namespace GARTATRO.Models.API
{
    public class ApiCustomField
    {
        private string Q0;
        private string Q1;


        public ApiCustomField()
        {
        }

        public string Name
        {
            get { return Q0; }
            set { Q0 = value; }
        }

        public string Value
        {
            get { return Q1; }
            set { Q1 = value; }
        }
    }
}
