/*
 * Reads and writes the security level. A GET of "/GetSecurityLevel" returns rows per site, and
 * "/UpdateSecurityLevel" sends the value held on the Server. Both pass LoginAsync as the retry
 * action and map exceptions to 500.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using dralaria.driver.vauban_verso.module.impl.Communication.Responses;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

namespace dralaria.driver.vauban_verso.module.impl.Communication.VaubanEndpoints
{
    internal class VaubanSecurityLevelEndpoints : VaubanEndpointsBase
    {
        public VaubanSecurityLevelEndpoints(IClient client, ILogger logger, IMd5HashingHelper encryptionHelper) : base(client, logger, encryptionHelper)
        {
        }


        /// <summary>
        /// Returns the status with the parsed rows, or 500 with null on an exception.
        /// </summary>
        public async Task<(HttpStatusCode Status, GetSecurityLevelResponse? Response)> GetSecurityLevelAsync(Server server)
        {
            try
            {
                var securityLevelRequestData = new HttpRequestData() { Path = server.Path + "/GetSecurityLevel" };

                return await _client.SendRequestAsync<GetSecurityLevelResponse>(securityLevelRequestData,
                    async () => await LoginAsync(server));
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetSecurityLevelAsync error - {ex.Message} || {ex.InnerException}");
                return (HttpStatusCode.InternalServerError, null);
            }
        }


        /// <summary>
        /// Sends nothing from its arguments except server.SecurityLevel, so that property must hold
        /// the wanted level before the call. The value goes out as its integer text in the
        /// SecurityLevel query parameter.
        /// </summary>
        public async Task<HttpStatusCode> UpdateSecurityLevelAsync(Server server)
        {
            try
            {


                var requestQueryParams = new Dictionary<string, string>() {
                { "SecurityLevel",  server.SecurityLevel.ToString() },
                };


                var requestData = new HttpRequestData();
                requestData.Path = server.Path + "/UpdateSecurityLevel";
                requestData.QueryParameters = requestQueryParams;


                // Only the HTTP status is returned; the client reads the response body and
                // discards it.
                return await _client.SendRequestAsync(requestData, async () => await LoginAsync(server));
            }
            catch (Exception ex)
            {
                _logger.LogError($"UpdateSecurityLevelAsync error - {ex.Message} || {ex.InnerException}");
                return HttpStatusCode.InternalServerError;
            }
        }
    }
}
