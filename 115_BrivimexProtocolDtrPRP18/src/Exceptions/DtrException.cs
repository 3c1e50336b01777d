/*
 * Base exception for this protocol layer, built from a message only.
 */
namespace Brivimex.Protocol.Dtr.PRP18.Exceptions
{
    using System;

    public class DtrException : Exception
    {
        public DtrException(string message)
            : base(message)
        {
        }
    }
}
