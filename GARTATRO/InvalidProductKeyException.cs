using System;

namespace GARTATRO
{
    /// <summary>
    /// Thrown when the product key doesn't pass the licence check; ErrorLogging doesn't log it.
    /// </summary>
    public class InvalidProductKeyException : Exception
    {
    }
}
