/*
 * Fetches the controller unit list from a server by sending a GET to its Path plus "/GetUnitList",
 * with LoginAsync as the retry action.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using dralaria.driver.vauban_verso.module.impl.Communication.Responses;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

namespace dralaria.driver.vauban_verso.module.impl.Communication.VaubanEndpoints
{
    internal class VaubanUnitEndpoints : VaubanEndpointsBase
    {
        public VaubanUnitEndpoints(IClient client, ILogger logger, IMd5HashingHelper encryptionHelper) : base(client, logger, encryptionHelper)
        {
        }


        public async Task<(HttpStatusCode Status, GetUnitListResponse? Response)> GetUnitListAsync(Server server)
        {
            try
            {
                var unitListRequestData = new HttpRequestData() { Path = server.Path + "/GetUnitList" };

                // A 403 makes the client log in and resend once. The status and the parsed
                // GetUnitListResponse come back together, and an exception here gives 500 with a
                // null response.
                return await _client.SendRequestAsync<GetUnitListResponse>(unitListRequestData,
                    async () => await LoginAsync(server));
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetUnitListAsync error - {ex.Message} || {ex.InnerException}");
                return (HttpStatusCode.InternalServerError, null);
            }
        }

    }
}
