/*
 * Exception that carries an HTTP status code along with a message and an optional inner exception;
 * the two-argument constructor passes null as the inner exception.
 */
using System;
using System.Net;

namespace dralaria.driver.rubezh_strazh.api
{
    public class ApiException : Exception
    {
        public HttpStatusCode StatusCode { get; private set; }

        public ApiException(string message,
                            HttpStatusCode statusCode) : this(message, statusCode, null)
        {
        }

        public ApiException(string message,
                            HttpStatusCode statusCode,
                            Exception innerException) : base(message, innerException)
        {
            StatusCode = statusCode;
        }
    }
}
