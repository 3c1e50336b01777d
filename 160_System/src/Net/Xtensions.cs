/*
 * Fluent helpers that set an HttpListenerResponse's status and content type and write a UTF-8 text
 * body, plus a lookup from HttpStatusCode to its standard reason phrase. The With methods and
 * WriteString return the same response so calls can be chained. WriteString must come last among
 * them, because it writes the body and headers cannot change once output has started.
 */
namespace System.Net
{
    public static partial class Xtensions
    {
        /// <summary>
        /// Stores the enum's numeric value, for example HttpStatusCode.NotFound becomes 404.
        /// </summary>
        public static HttpListenerResponse WithStatusCode(this HttpListenerResponse @this, HttpStatusCode value)
        {
            @this.StatusCode = (int)value;
            return @this;
        }

        public static HttpListenerResponse WithContentType(this HttpListenerResponse @this, string value)
        {
            @this.ContentType = value;
            return @this;
        }

        /// <summary>
        /// Encodes the text, declares its exact byte length and a text/plain UTF-8 content type,
        /// then writes and flushes the body.
        /// </summary>
        public static HttpListenerResponse WriteString(this HttpListenerResponse @this, string value)
        {
            var bytes = value.ToUTF8ByteArray();
            // The length and content type are set before the first write, since
            // HttpListenerResponse sends headers when output begins; a content type set earlier by
            // WithContentType is overwritten here.
            @this.ContentLength64 = bytes.Length;
            @this
                .WithContentType("text/plain; charset=UTF-8")
                .OutputStream.Write(bytes, 0, bytes.Length);
            // Flushing pushes the bytes out now, but the response stays open, so the caller still
            // has to close it.
            @this.OutputStream.Flush();
            return @this;
        }

        /// <summary>
        /// Not an extension method: call it as Xtensions.GetDescription(code). Codes with no case,
        /// such as 418, and any undefined numeric value fall to the default.
        /// </summary>
        public static string GetDescription(HttpStatusCode code)
        {
            switch (code)
            {
                case HttpStatusCode.Continue:
                    return "Continue";
                case HttpStatusCode.SwitchingProtocols:
                    return "Switching Protocols";
                case HttpStatusCode.OK:
                    return "OK";
                case HttpStatusCode.Created:
                    return "Created";
                case HttpStatusCode.Accepted:
                    return "Accepted";
                case HttpStatusCode.NonAuthoritativeInformation:
                    return "Non-Authoritative Information";
                case HttpStatusCode.NoContent:
                    return "No Content";
                case HttpStatusCode.ResetContent:
                    return "Reset Content";
                case HttpStatusCode.PartialContent:
                    return "Partial Content";
                // Ambiguous, Moved, RedirectMethod and RedirectKeepVerb share the values 300, 301,
                // 303 and 307 with MultipleChoices, MovedPermanently, SeeOther and
                // TemporaryRedirect, so those names land on these cases too.
                case HttpStatusCode.Ambiguous:
                    return "Multiple Choices";
                case HttpStatusCode.Moved:
                    return "Moved Permanently";
                case HttpStatusCode.Found:
                    return "Found";
                case HttpStatusCode.RedirectMethod:
                    return "See Other";
                case HttpStatusCode.NotModified:
                    return "Not Modified";
                case HttpStatusCode.UseProxy:
                    return "Use Proxy";
                case HttpStatusCode.RedirectKeepVerb:
                    return "Temporary Redirect";
                case HttpStatusCode.BadRequest:
                    return "Bad Request";
                case HttpStatusCode.Unauthorized:
                    return "Unauthorized";
                case HttpStatusCode.PaymentRequired:
                    return "Payment Required";
                case HttpStatusCode.Forbidden:
                    return "Forbidden";
                case HttpStatusCode.NotFound:
                    return "Not Found";
                case HttpStatusCode.MethodNotAllowed:
                    return "Method Not Allowed";
                case HttpStatusCode.NotAcceptable:
                    return "Not Acceptable";
                case HttpStatusCode.ProxyAuthenticationRequired:
                    return "Proxy Authentication Required";
                case HttpStatusCode.RequestTimeout:
                    return "Request Timeout";
                case HttpStatusCode.Conflict:
                    return "Conflict";
                case HttpStatusCode.Gone:
                    return "Gone";
                case HttpStatusCode.LengthRequired:
                    return "Length Required";
                case HttpStatusCode.PreconditionFailed:
                    return "Precondition Failed";
                case HttpStatusCode.RequestEntityTooLarge:
                    return "Request Entity Too Large";
                case HttpStatusCode.RequestUriTooLong:
                    return "Request-Uri Too Long";
                case HttpStatusCode.UnsupportedMediaType:
                    return "Unsupported Media Type";
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                    return "Requested Range Not Satisfiable";
                case HttpStatusCode.ExpectationFailed:
                    return "Expectation Failed";
                case HttpStatusCode.InternalServerError:
                    return "Internal Server Error";
                case HttpStatusCode.NotImplemented:
                    return "Not Implemented";
                case HttpStatusCode.BadGateway:
                    return "Bad Gateway";
                case HttpStatusCode.ServiceUnavailable:
                    return "Service Unavailable";
                case HttpStatusCode.GatewayTimeout:
                    return "Gateway Timeout";
                case HttpStatusCode.HttpVersionNotSupported:
                    return "Http Version Not Supported";
                // An empty string rather than an exception, so callers get a blank phrase for 429,
                // 451 or any other code without a case.
                default:
                    return "";
            }
        }
    }
}
