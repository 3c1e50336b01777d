/*
 * Defines a serializable exception for connection failures, with the usual parameterless, message,
 * message-plus-inner and serialization constructors.
 */
using System.Runtime.Serialization;

namespace dralaria.driver.perco.module.api.exception
{
    [Serializable]
    public class ConnectionException : Exception
    {
        public ConnectionException() { }
        public ConnectionException(string message) : base(message) { }
        public ConnectionException(string message, Exception inner) : base(message, inner) { }
        protected ConnectionException(
          SerializationInfo info,
          StreamingContext context) : base(info, context)
        { }
    }
}
