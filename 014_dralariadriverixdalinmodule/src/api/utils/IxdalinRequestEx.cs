/*
 * Sends JSON requests to an HTTP endpoint built from an address and port, and logs in again when a
 * call is rejected as unauthorized. The relogin wrapper calls SendRequestAsync, and
 * SendRequestAsync turns a 401 reply into UnauthorizedAccessException. The wrapper catches that,
 * gets a fresh token through LoginAsync, stores it on the request with UpdateToken, and resends
 * once. It returns the token it used so the caller can reuse it on later requests.
 */
using dralaria.driver.ixdalin.module.api.requests.interfaces;
using dralaria.driver.ixdalin.module.api.requests.login;
using dralaria.driver.ixdalin.module.api.responses.interfaces;
using dralaria.driver.ixdalin.module.api.responses.login;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.ixdalin.module.api.utils
{
    public static class IxdalinRequestEx
    {
        /// <summary>
        /// Retries only once: if the resent request is also rejected, its
        /// UnauthorizedAccessException propagates to the caller.
        /// </summary>
        public static async Task<(T response, string token)> SendRequestWithReloginIfNeedAsync<T>(this IIxdalinBaseRequest request, HttpClient httpClient, string address, int port, string login, string password, CancellationToken token)
        {
            try
            {
                var response = await request.SendRequestAsync<T>(httpClient, address, port, token);


                return (response, request.Token);
            }
            catch (UnauthorizedAccessException)
            {


                var loginResponse = await new LoginRequest(login, password).LoginAsync(httpClient, address, port, token);

                if (loginResponse == null || loginResponse.Token == null)
                {

                    // LoginAsync already throws on a non-success status, so this rethrow of the
                    // original 401 covers a successful login whose body or token is null.
                    throw;
                }

                request.UpdateToken(loginResponse.Token);

                var response = await request.SendRequestAsync<T>(httpClient, address, port, token);


                return (response, loginResponse.Token);

            }

        }

        public static async Task<T> SendRequestAsync<T>(this IIxdalinBaseRequest request, HttpClient httpClient, string address, int port, CancellationToken token)
        {
            var url = $"http://{address}:{port}{request.Url}";


            // Passing the runtime type serializes every property of the concrete request, not only
            // those declared on the interface.
            var content = JsonContent.Create(request, request.GetType());

            var response = await httpClient.PostAsync(url, content, token);

            if (response.IsSuccessStatusCode)
            {

                var result = await response.Content.ReadFromJsonAsync<T>();

                if (result is IIxdalinBaseResponse responseBase)
                {
                    // Stamps the server's Date header onto responses that implement the base
                    // response interface.
                    responseBase.ResponseDate = response.Headers.Date;
                }

                return result;
            }

            // Only 401 becomes UnauthorizedAccessException, which the relogin wrapper catches; any
            // other failure becomes HttpRequestException carrying the response body.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new UnauthorizedAccessException("Unauthorized");
            }

            var error = await response.Content.ReadAsStringAsync();

            throw new HttpRequestException($"Send Request Exception: Error message: {error}");
        }

        public static async Task<LoginResponse> LoginAsync(this LoginRequest loginRequest, HttpClient httpClient, string address, int port, CancellationToken token)
        {
            var url = $"http://{address}:{port}{loginRequest.Url}";


            var content = JsonContent.Create(loginRequest);

            var response = await httpClient.PostAsync(url, content, token);

            if (response != null && response.IsSuccessStatusCode)
            {

                var result = await response.Content.ReadFromJsonAsync<LoginResponse>();

                return result;
            }

            // Every non-success status here, not only 401, is reported as Unauthorized.
            throw new UnauthorizedAccessException("Unauthorized");
        }
        public static async Task<HeartbeatResponse> Heartbeat(this HeartbeatRequest heartbeatRequest, HttpClient httpClient, string address, int port, CancellationToken token)
        {
            var url = $"http://{address}:{port}{heartbeatRequest.Url}";


            var content = JsonContent.Create(heartbeatRequest);

            var response = await httpClient.PostAsync(url, content, token);


            if (response != null && response.IsSuccessStatusCode)
            {

                var result = await response.Content.ReadFromJsonAsync<HeartbeatResponse>();

                return result;
            }

            // As with login, any failed heartbeat status is reported as Unauthorized.
            throw new UnauthorizedAccessException("Unauthorized");
        }
    }
}
