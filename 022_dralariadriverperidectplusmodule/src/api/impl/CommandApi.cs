/*
 * Sends device commands: time sync, setting and clearing outputs by bit mask, mode change, clock
 * setting and reboot. Each call passes its arguments and cancellation token unchanged to the
 * injected REST client and returns that client's task, so any result or failure comes straight
 * from it.
 */
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using System.Collections;

namespace dralaria.driver.peridect_plus.module.api.impl
{
    public sealed class CommandApi : ICommandApi
    {
        private readonly ILogger _logger;
        private readonly IRestApi _restApi;

        /// <summary>
        /// The REST client is the same instance that the creating API hands to its other wrappers;
        /// the logger is stored but none of these commands use it.
        /// </summary>
        public CommandApi(IRestApi restApi, ILogger logger)
        {
            _restApi = restApi;
            _logger = logger;
        }

        public Task<ApiResult<TimeSync>> TimeSync(CancellationToken token)
        {
            return _restApi.TimeSync(token);
        }

        public Task<ApiResult> SetOutput(BitArray mask, CancellationToken token)
        {
            return _restApi.SetOutput(mask, token);
        }

        public Task<ApiResult<DeviceMode>> SetMode(DeviceMode mode, CancellationToken token)
        {
            return _restApi.SetMode(mode, token);
        }

        public Task<ApiResult> SetTime(DateTime time, CancellationToken token)
        {
            return _restApi.SetTime(time, token);
        }

        public Task<ApiResult> ClearOutput(BitArray mask, CancellationToken token)
        {
            return _restApi.ClearOutput(mask, token);
        }

        public Task<ApiResult> Reboot(CancellationToken token)
        {
            return _restApi.Reboot(token);
        }

        /// <summary>
        /// Disposal is empty, so disposing this wrapper leaves the shared REST client open; the API
        /// that created it disposes that client.
        /// </summary>
        public void Dispose()
        { }
    }
}
