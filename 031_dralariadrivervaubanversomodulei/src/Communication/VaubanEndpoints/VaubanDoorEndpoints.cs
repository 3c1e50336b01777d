/*
 * Fetches the door list from a server by sending a GET to its Path plus "/GetDoorList" through the
 * shared client, with LoginAsync as the retry action.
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
    internal class VaubanDoorEndpoints : VaubanEndpointsBase
    {
        public VaubanDoorEndpoints(IClient client, ILogger logger, IMd5HashingHelper encryptionHelper) : base(client, logger, encryptionHelper)
        {
        }


        public async Task<(HttpStatusCode Status, GetDoorListResponse? Response)> GetDoorListAsync(Server server)
        {
            try
            {
                var doorListRequestData = new HttpRequestData() { Path = server.Path + "/GetDoorList" };

                // On a 403 the client logs in with this server's credentials and resends once. The
                // status and the parsed GetDoorListResponse come back together. Any exception
                // thrown here yields 500 with a null response instead.
                return await _client.SendRequestAsync<GetDoorListResponse>(doorListRequestData,
                    async () => await LoginAsync(server));
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetDoorListAsync error - {ex.Message} || {ex.InnerException}");
                return (HttpStatusCode.InternalServerError, null);
            }
        }

    }
}
