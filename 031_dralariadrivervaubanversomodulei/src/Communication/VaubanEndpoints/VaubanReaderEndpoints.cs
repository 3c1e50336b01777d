/*
 * Reader calls against a server: listing all readers and setting one reader's state. Both go
 * through the shared client with LoginAsync as the retry action.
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
    internal class VaubanReaderEndpoints : VaubanEndpointsBase
    {
        public VaubanReaderEndpoints(IClient client, ILogger logger, IMd5HashingHelper encryptionHelper) : base(client, logger, encryptionHelper)
        {
        }


        /// <summary>
        /// Sends a GET to Path plus "/GetReaderList". Returns the status and the parsed list, or
        /// 500 with null when an exception escapes the client.
        /// </summary>
        public async Task<(HttpStatusCode Status, GetReaderListResponse? Response)> GerReaderListAsync(Server server)
        {
            try
            {
                var readerListRequestData = new HttpRequestData() { Path = server.Path + "/GetReaderList" };

                return await _client.SendRequestAsync<GetReaderListResponse>(readerListRequestData,
                    async () => await LoginAsync(server));
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetSecurityLevelAsync error - {ex.Message} || {ex.InnerException}");
                return (HttpStatusCode.InternalServerError, null);
            }
        }


        /// <summary>
        /// readerIndex is passed through as a string and readerState as its integer text.
        /// ReaderActionHandler supplies the device index and the action's numeric enum value, and
        /// judges success from the returned status.
        /// </summary>
        public async Task<HttpStatusCode> UpdateReaderAsync(Server server, string readerIndex, int readerState)
        {
            try
            {
                var requestData = new HttpRequestData() { Path = server.Path + "/UpdateReader" };

                var requestQueryParams = new Dictionary<string, string>() {
                { "ReaderIndex", readerIndex },
                { "State",  readerState.ToString() },
                };
                // QueryParameters is set after construction. BuildUrlWithQueryParameters appends
                // the entries as ReaderIndex=..&State=.. pairs.
                requestData.QueryParameters = requestQueryParams;

                return await _client.SendRequestAsync(requestData,
                    async () => await LoginAsync(server));
            }
            catch (Exception ex)
            {
                _logger.LogError($"UpdateReaderAsync error - {ex.Message} || {ex.InnerException}");
                return HttpStatusCode.InternalServerError;
            }
        }
    }
}
