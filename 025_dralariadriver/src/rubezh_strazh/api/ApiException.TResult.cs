/*
 * Extends ApiException with a typed Result payload, handing message, status code, response text,
 * headers and inner exception unchanged to the base constructor.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_strazh.api
{
    public class ApiException<TResult> : ApiException
    {
        public TResult Result { get; private set; }

        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result, Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }


    }
}
