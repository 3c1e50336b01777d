/*
 * Sends every request to the server. It builds the URL from the path and query pairs, then picks
 * GET, or a JSON POST when a body is present. It returns the HTTP status, plus the parsed JSON
 * body in the generic overload. When the server answers 403 and a retry action was given, that
 * action runs and a copy of the request is sent once more. Failures are logged and turned into
 * status codes instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace dralaria.driver.vauban_verso.module.impl.Communication
{
    internal class VaubanHttpClient : IClient
    {

        private readonly ILogger _logger;

        public VaubanHttpClient(ILogger logger)
        {
            _logger = logger;

        }


        /// <summary>
        /// Query pairs are joined as key=value with "&amp;" and appended after a further "&amp;",
        /// without URL encoding. For example, path p with {A:1,B:2} becomes p&amp;A=1&amp;B=2. A
        /// null or empty dictionary leaves the path unchanged.
        /// </summary>
        private string BuildUrlWithQueryParameters(string url, Dictionary<string, string>? queryParameters)
        {
            if (queryParameters != null && queryParameters.Count > 0)
            {
                string queryParams = string.Join("&", queryParameters.Select(kv => $"{kv.Key}={kv.Value}"));
                url = url + $"&{queryParams}";
            }

            return url;
        }

        /// <summary>
        /// HttpClient will not send the same HttpRequestMessage twice, so the retry sends a copy.
        /// The copy keeps the method, URI and headers and reuses the same Content object.
        /// </summary>
        private HttpRequestMessage CloneRequest(HttpRequestMessage request)
        {
            var clone = new HttpRequestMessage(request.Method, request.RequestUri) { Content = request.Content };
            foreach (var header in request.Headers)
            {
                clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            return clone;
        }


        public async Task<(HttpStatusCode StatusCode, TResponse? Response)> SendRequestAsync<TResponse>(HttpRequestData requestData, Func<Task>? retryAction = null)
        {
            // A new HttpClient is created and disposed for each call, and both sends of a retry
            // share it.
            using (var client = new HttpClient())
            {
                try
                {
                    var url = BuildUrlWithQueryParameters(requestData.Path, requestData.QueryParameters);

                    var request = new HttpRequestMessage(HttpMethod.Get, url);
                    // A non-null Body switches the request to POST with the body serialized as
                    // JSON; without one it stays a plain GET.
                    if (requestData.Body != null)
                    {
                        var json = JsonConvert.SerializeObject(requestData.Body);
                        request = new HttpRequestMessage(HttpMethod.Post, url)
                        {
                            // Create the content from the JSON
                            Content = new StringContent(json, Encoding.UTF8, "application/json")
                        };
                    }

                    request.Headers.Add("RequestFormat", "JSON");
                    if (request.Content != null)
                    {
                        // This overrides the application/json content type set just above, so the
                        // server receives the body typed as "text/plain".
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("text/plain") { CharSet = "utf-8" };
                    }



                    // Send the request
                    var response = await client.SendAsync(request);

                    // Only one retry is made. The retry action runs, then the cloned request is
                    // sent, and its status is final even if it is 403 again.
                    if (response.StatusCode == HttpStatusCode.Forbidden && retryAction != null)
                    {
                        await retryAction.Invoke();
                        response = await client.SendAsync(CloneRequest(request));
                    }

                    var respJson = await response.Content.ReadAsStringAsync();
                    // The body is deserialized whatever the status, so JSON error replies are
                    // parsed into TResponse too. A body that is not valid JSON throws and ends in
                    // the general catch as 500.
                    var respObj = JsonConvert.DeserializeObject<TResponse>(respJson);

                    return (response.StatusCode, respObj);
                }
                catch (HttpRequestException ex) when (ex.InnerException is SocketException socketEx && socketEx.SocketErrorCode == SocketError.ConnectionRefused)
                {
                    _logger.LogError("Connection refused error: " + ex.Message);
                    return (HttpStatusCode.ServiceUnavailable, default);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"SoapClient.SendRequest error: {ex.Message} || {ex.InnerException} | {ex.StackTrace} | {ex.Source}");
                    return (HttpStatusCode.InternalServerError, default);
                }

            }
        }

        public async Task<HttpStatusCode> SendRequestAsync(HttpRequestData requestData, Func<Task>? retryAction = null)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    var url = BuildUrlWithQueryParameters(requestData.Path, requestData.QueryParameters);

                    var request = new HttpRequestMessage(HttpMethod.Get, url);
                    if (requestData.Body != null)
                    {
                        var json = JsonConvert.SerializeObject(requestData.Body);
                        request = new HttpRequestMessage(HttpMethod.Post, url)
                        {
                            // Create the content from the JSON
                            Content = new StringContent(json, Encoding.UTF8, "application/json")
                        };

                        // Unlike in the generic overload, the RequestFormat header is added only
                        // when there is a body.
                        request.Headers.Add("RequestFormat", "JSON");
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("text/plain") { CharSet = "utf-8" };
                    }
                    // Send the request
                    var response = await client.SendAsync(request);

                    if (response.StatusCode == HttpStatusCode.Forbidden && retryAction != null)
                    {
                        await retryAction.Invoke();
                        response = await client.SendAsync(CloneRequest(request));
                    }

                    // The body is read and discarded, and only the status is returned. This
                    // overload has no connection-refused case, so that failure also ends as 500.
                    await response.Content.ReadAsStringAsync();
                    return response.StatusCode;
                }
                catch (Exception ex)
                {
                    _logger.LogError($"SoapClient.SendRequest error: {ex.Message} || {ex.InnerException} | {ex.StackTrace} | {ex.Source}");
                    return HttpStatusCode.InternalServerError;
                }

            }
        }


    }
}
