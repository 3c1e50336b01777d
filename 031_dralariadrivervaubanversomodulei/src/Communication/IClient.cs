/*
 * Transport contract. One overload returns the status plus a typed response body, the other
 * returns the status only. Both take an optional action to run before a retry.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace dralaria.driver.vauban_verso.module.impl.Communication
{
    internal interface IClient
    {
        Task<(HttpStatusCode StatusCode, TResponse? Response)> SendRequestAsync<TResponse>(HttpRequestData requestData, Func<Task>? retryAction = null);
        Task<HttpStatusCode> SendRequestAsync(HttpRequestData requestData, Func<Task>? retryAction = null);
    }
}
