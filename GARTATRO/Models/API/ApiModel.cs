/*
 * Base class for API responses, carrying a success flag that is false until set and an optional
 * message.
 */
namespace GARTATRO.Models.API
{
    public class ApiModel
    {
        private bool Q0;
        private string Q1;
        public ApiModel()
        {
        }
        public bool Success
        {
            get { return Q0; }
            set { Q0 = value; }
        }

        public string Message
        {
            get { return Q1; }
            set { Q1 = value; }
        }
    }
}
