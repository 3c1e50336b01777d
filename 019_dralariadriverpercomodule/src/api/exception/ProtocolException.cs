/*
 * Declares a serializable protocol exception whose public constructors all take an integer error
 * code along with the usual optional message and inner exception.
 */
using System.Runtime.Serialization;

namespace dralaria.driver.perco.module.api.exception
{
    [Serializable]
    public class ProtocolException : Exception
    {
        public ProtocolException(int percoError) { }
        public ProtocolException(int percoError, string message) : base(message) { }
        public ProtocolException(int percoError, string message, Exception inner) : base(message, inner) { }
        protected ProtocolException(
          SerializationInfo info,
          StreamingContext context) : base(info, context)
        {
        }
    }
}
