/*
 * Runs device-wide commands: four working-mode switches, clock sync and reboot. For each request
 * Handle builds an API client from the root settings, maps the action id to one call, and disposes
 * the client once that call finishes. A missing DeviceLogic or an unknown action id throws
 * CoreException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using MediatR;
using Microsoft.Extensions.Localization;

using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives;
using dralaria.driver.peridect_plus.module.mediatr.request;

namespace dralaria.driver.peridect_plus.module.mediatr.response
{
    public class DeviceCmnd : IRequestHandler<Generic<(RootNode<IPeridectPlusApiFactory> root,
                                                                IAction action,
                                                                IStringLocalizer localizer), ApiResult>, ApiResult>
    {
        public async Task<ApiResult> Handle(Generic<(RootNode<IPeridectPlusApiFactory> root, 
                                                              IAction action,
                                                              IStringLocalizer localizer), ApiResult> request, 
                                            CancellationToken token)
        {
            var (root, action, localizer) = request.Data;

            // Settings are read from the root on every request, so each command uses the current
            // configuration.
            var settings = root.GetRootSettigs(localizer);
            // A root with no DeviceLogic throws CoreException with not_initialized before any
            // action is looked at.
            var api = (root.DeviceLogic ?? throw new CoreException("Api is not initialized", CoreError.not_initialized))
                .GetPeridectPlusApi(settings);
            // The switch awaits inside the using block, so the client is disposed only after the
            // device call completes or throws.
            using (api)
            {
                // Each of the four mode ids maps to one DeviceMode value. All of them go through
                // setMode.
                return action.Id switch
                {
                    "SET_WORKING_MASTER_MODE" => await setMode(api, DeviceMode.WORKING_MASTER, token),
                    "SET_WORKING_SLAVE_MODE" => await setMode(api, DeviceMode.WORKING_SLAVE, token),
                    "SET_WORKING_COMBI_MASTER_MODE" => await setMode(api, DeviceMode.WORKING_COMBI_MASTER, token),
                    "SET_WORKING_COMBI_SLAVE_MODE" => await setMode(api, DeviceMode.WORKING_COMBI_SLAVE, token),

                    "SYNC_TIME" => await setTime(api, token),
                    "REBOOT" => await reboot(api, token),

                    _ => throw new CoreException("Unknown action", CoreError.not_implemented),
                };
            }
        }
        
        private async ValueTask<ApiResult> setTime(IPeridectPlusApi api, CancellationToken token)
        {
            // Sends the server's local time, from DateTime.Now, not UTC.
            var res = await api.SetTime(DateTime.Now, token);
            // Copies Success, Error and ErrorCode from the API response into the handler's result.
            return new ApiResult(res.Success, res.Error, res.ErrorCode);
        }

        private async ValueTask<ApiResult> setMode(IPeridectPlusApi api, DeviceMode mode, CancellationToken token)
        {
            var res = await api.SetMode(mode, token);
            return new ApiResult(res.Success, res.Error, res.ErrorCode);
        }

        private async ValueTask<ApiResult> reboot(IPeridectPlusApi api, CancellationToken token)
        {
            // Reboot already returns an ApiResult, so it is passed through unchanged.
            return await api.Reboot(token);
        }
    }
}
