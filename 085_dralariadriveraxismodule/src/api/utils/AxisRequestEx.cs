/*
 * Posts a request's Content as UTF-8 JSON to the request's service path on the given host and port
 * through a DigestClient, and reads a successful reply as JSON into T. A 401 reply is thrown as
 * UnauthorizedAccessException and any other failure status as HttpRequestException, and the digest
 * client is disposed on every path.
 */
using dralaria.driver.axis.module.api.requests;
using dralaria.driver.axis.module.api.requests.interfaces;
using System.Net;
using System.Net.Http.Json;

namespace dralaria.driver.axis.module.api.utils
{
    public static class AxisRequestEx
    {
        public static async Task<T?> SendRequestAsync<T>(
            this IAxisBaseRequest request, HttpClient httpClient, string address, int port, string login, string password, CancellationToken token)
        {
            // Login and password are percent-escaped so that characters such as '@' or ':' in them
            // can't break the URL's user-info part; Service is appended directly after the port,
            // so it needs a leading '/'.
            var url = $"http://{Uri.EscapeDataString(login)}:{Uri.EscapeDataString(password)}@{address}:{port}{request.Service}";
            JsonContent content=JsonContent.Create(request.Content, request.Content.GetType());
            content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json; charset=utf-8");
            var digestProxy = new DigestClient(httpClient, login, password);
            try
            {
                digestProxy.PostData = content;
                digestProxy.Method = "POST";
                var responeMessage = await digestProxy.GetResponseMessage(new Uri(url));
                // A JSON null body yields the default of T.
                if (responeMessage.IsSuccessStatusCode)
                    return await responeMessage.Content.ReadFromJsonAsync<T>();
                else if (responeMessage.StatusCode == HttpStatusCode.Unauthorized)
                    throw new UnauthorizedAccessException("Unauthorized");
                else
                {
                    throw new HttpRequestException($"Send Request Exception: Status code {responeMessage.StatusCode}");
                }
            }
            finally
            {
                digestProxy?.Dispose();
            }
        }
    }
}
