/*
 * Requests the event list from a server, optionally bounded by count and date range, with
 * LoginAsync as the retry action when the session is refused.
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
    internal class VaubanEventEndpoints : VaubanEndpointsBase
    {
        public VaubanEventEndpoints(IClient client, ILogger logger, IMd5HashingHelper encryptionHelper) : base(client, logger, encryptionHelper)
        {
        }


        /// <summary>
        /// Each filter is added only when given. A numberOfEvents of 0 or less and null dates are
        /// left out, so a call with the defaults sends no query parameters.
        /// </summary>
        public async Task<(HttpStatusCode Status, GetEventListResponse? Response)> GetEventListAsync(Server server, int numberOfEvents = 0, DateTime? startDate = null, DateTime? endDate = null)
        {
            try
            {
                var requestQueryParams = new Dictionary<string, string>();

                if (numberOfEvents > 0)
                {
                    requestQueryParams.Add("NumberOfEvents", numberOfEvents.ToString());
                }
                if (startDate != null)
                {
                    // The query string is built without encoding, so the space between date and
                    // time is replaced here by hand. A value formatted as "yyyy-MM-dd HH:mm:ss" is
                    // sent as date%20time, and the same applies to EndDate.
                    requestQueryParams.Add("StartDate", ((DateTime)startDate).ToString("yyyy-MM-dd HH:mm:ss").Replace(" ", "%20"));
                }
                if (endDate != null)
                {
                    requestQueryParams.Add("EndDate", ((DateTime)endDate).ToString("yyyy-MM-dd HH:mm:ss").Replace(" ", "%20"));
                }

                var eventListRequestData = new HttpRequestData() { Path = server.Path + "/GetEventList", QueryParameters = requestQueryParams };

                return await _client.SendRequestAsync<GetEventListResponse>(eventListRequestData,
                    async () => await LoginAsync(server));
            }
            catch (Exception ex)
            {
                _logger.LogError($"GetEventListAsync error - {ex.Message} || {ex.InnerException}");
                return (HttpStatusCode.InternalServerError, null);
            }
        }
    }
}
