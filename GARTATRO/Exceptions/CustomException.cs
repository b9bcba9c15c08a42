/*
 * Exception with an extra Data string, empty by default, which hides the inherited Exception.Data
 * dictionary.
 */
using System;

namespace GARTATRO.Exceptions
{
    public class CustomException: Exception
    {
        public string Data;

        public CustomException(string message, string data = "")
            : base(message)
        {
            this.Data = data;
        }
    }
}
