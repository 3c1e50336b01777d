/*
 * Copies an Exception and its InnerException chain into a plain object whose properties serialize
 * to snake_case JSON names through Newtonsoft.
 */
using Newtonsoft.Json;

namespace System
{
    public class ExceptionRepresentation
    {
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "source")]
        public string Source { get; set; }

        [JsonProperty(PropertyName = "target_site")]
        public string TargetSite { get; set; }

        [JsonProperty(PropertyName = "stack_trace")]
        public string StackTrace { get; set; }

        [JsonProperty(PropertyName = "hresult")]
        public int HResult { get; set; }

        [JsonProperty(PropertyName = "inner_exception")]
        public ExceptionRepresentation InnerException { get; set; }

        /// <summary>
        /// Returns null for a null exception. Otherwise it recurses once per inner exception, so
        /// the nesting depth matches the exception chain.
        /// </summary>
        public static ExceptionRepresentation FromException(Exception ex)
        {
            if (!ex.IsNotNull())
                return null;

            var val = new ExceptionRepresentation();

            val.Message = ex.Message;
            val.Source = ex.Source;
            // TargetSite can be null, for example on an exception that was never thrown, so it is
            // stringified only when present.
            val.TargetSite = ex.TargetSite?.ToString();
            val.StackTrace = ex.StackTrace;
            val.HResult = ex.HResult;
            val.InnerException = ex.InnerException.IsNotNull() ? ExceptionRepresentation.FromException(ex.InnerException) : null;

            return val;
        }
    }
}
