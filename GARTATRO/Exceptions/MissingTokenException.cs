using System;

namespace GARTATRO.Exceptions
{
    /// <summary>
    /// The session holds no logged-in web user (User.Current()); Global.Application_Error sends the request to the login page.
    /// </summary>
    public class MissingTokenException : Exception
    {
        public MissingTokenException(string message)
            : base(message)
        {
        }
    }
}
