/*
 * Sets or clears a single device output. Handle builds an API client from the root settings and
 * disposes it after the call. Both SET_OUTPUT and CLEAR_OUTPUT go to one method, which builds a
 * 128-bit mask with only the target output's bit set.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

using MediatR;
using Microsoft.Extensions.Localization;

using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;

using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives;
using dralaria.driver.peridect_plus.module.mediatr.request;

namespace dralaria.driver.peridect_plus.module.mediatr.response
{
    public class OutputCmnd : IRequestHandler<Generic<(RootNode<IPeridectPlusApiFactory> root, 
                                                                 IOutput output, IAction action,
                                                                 IStringLocalizer localizer), ApiResult>,
                                            ApiResult>
    {
        /// <summary>
        /// Size of the output mask sent to the device, one bit per output.
        /// </summary>
        private const int COUNT_OF_OUTPUTS = 128;
    
        public OutputCmnd(IPeridectPlusRepository repository)
        {}

        public async Task<ApiResult> Handle(Generic<(RootNode<IPeridectPlusApiFactory> root, 
                                                                 IOutput output, IAction action,
                                                                 IStringLocalizer localizer), ApiResult> request, 
                                            CancellationToken token)
        {
            var (root, output, action, localizer) = request.Data;

            var settings = root.GetRootSettigs(localizer);
            var api = (root.DeviceLogic ?? throw new CoreException("Api is not initialized", CoreError.not_initialized))
                .GetPeridectPlusApi(settings);
            using (api)
            {
                // Any other action id throws CoreException with not_implemented, and the client is
                // still disposed by the using block.
                return action.Id switch
                {
                    "SET_OUTPUT" => await setClearOutput(api, action.Id, output, token),
                    "CLEAR_OUTPUT" => await setClearOutput(api, action.Id, output, token),

                    _ => throw new CoreException("Unknown action", CoreError.not_implemented),
                };
            }
        }
        
        private async ValueTask<ApiResult> setClearOutput(IPeridectPlusApi api, string actionId,
                                                          IOutput  output,
                                                          CancellationToken token)
        {
            var bitArray = new BitArray(COUNT_OF_OUTPUTS);
            // Output addresses are 1-based: address 1 sets bit 0 and address 128 sets bit 127.
            // Address 0 or above 128 makes BitArray.Set throw ArgumentOutOfRangeException.
            bitArray.Set(output.Address - 1, true);

            // Any id other than SET_OUTPUT clears. Handle only passes the two known ids, so this
            // means CLEAR_OUTPUT.
            var res = actionId == "SET_OUTPUT" ? await api.SetOutput(bitArray, token) : await api.ClearOutput(bitArray, token);
            return new ApiResult(res.Success, res.Error, res.ErrorCode);
        }
    }
}
