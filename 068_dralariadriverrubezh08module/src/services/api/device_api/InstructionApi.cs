/*
 * Reads the instructions of one script from the device, one record per request through RubezhApi,
 * and yields each parsed instruction as it arrives. The script number is fixed for the whole
 * enumeration, while the instruction cursor advances with each reply. Because of that, requests
 * must run in order, and two enumerations do not share progress. The walk stops quietly on the
 * end-of-list code. A transport error, any other return code or a parse failure stops it after one
 * failed result.
 */
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.models;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.transport.request_builders;

namespace dralaria.driver.rubezh_08.module.services.api.device_api
{
    internal class InstructionApi
    {
        private readonly RubezhApi _rubezhApi;
        private readonly ILogger _logger;

        /// <summary>
        /// Holds the serial number from the constructor and adds it to each request built here.
        /// </summary>
        private InstructionRequestBuilder _requestBuilder;

        public InstructionApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
        {
            _rubezhApi = rubezhApi;
            _logger = logger;

            _requestBuilder = new InstructionRequestBuilder(serialNumber);
        }

        /// <summary>
        /// The script number is sent unchanged in every request. The caller iterates to drive the
        /// requests, and cancelling the token stops the walk by throwing rather than by yielding a
        /// failure.
        /// </summary>
        public async IAsyncEnumerable<ApiResult<RubezhInstruction>> GetConfig(ushort scriptNumber, [EnumeratorCancellation] CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId,
                             "[{0}] Getting instructions",
                             nameof(InstructionApi));

            // The walk starts from ushort.MaxValue. It then follows the trailing two bytes of each
            // reply, so the device decides which instruction comes next.
            ushort lastInstruction = ushort.MaxValue;

            while (true)
            {
                token.ThrowIfCancellationRequested();

                // Both values are passed on every call. Changing the script number partway through
                // would mix one script's cursor with another script.
                var p = _requestBuilder.BuildListRequest(scriptNumber, lastInstruction);

                _logger.LogTrace(Driver.LogId,
                                 "[{0}] Getting instruction. Index: {1}",
                                 nameof(InstructionApi),
                                 lastInstruction);

                var response = await _rubezhApi.SendRequest(p, token);

                if (!response.Success)
                {
                    _logger.LogError(Driver.LogId,
                                     "[{0}] Failed to get instruction. Error: {1}",
                                     nameof(InstructionApi),
                                     response.Error);

                    // CreateFrom carries the failed response's details into the result that
                    // reaches the caller.
                    yield return ApiResult<RubezhInstruction>.CreateFrom(default, response);
                    yield break;
                }

                // Reaching the end is not an error, so a script with no instructions yields an
                // empty sequence.
                if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
                {
                    _logger.LogDebug(Driver.LogId,
                                     "[{0}] Instructions has been got",
                                     nameof(InstructionApi));

                    yield break;
                }

                // Any code other than OK or end-of-list is treated as fatal, and the code itself
                // is only logged.
                if (response.Result.ReturnCode != ReturnCodes.OK)
                {
                    _logger.LogError(Driver.LogId,
                                     "[{0}] Failed to get instruction. Code: {1}",
                                     nameof(InstructionApi),
                                     response.Result.ReturnCode);

                    yield return new ApiResult<RubezhInstruction>(false, default, "Failed to get instruction");
                    yield break;
                }

                // The payload is assumed to hold two leading bytes, the record, and a two-byte
                // trailer. With fewer than four bytes the slice cannot be formed. The trailer is
                // decoded with BitConverter in host byte order.
                var instructionData = response.Result.Data[2..^2];
                lastInstruction = BitConverter.ToUInt16(response.Result.Data[^2..]);

                if (!RubezhInstruction.TryParse(instructionData, out var instruction))
                {
                    _logger.LogWarning(Driver.LogId,
                                       "[{0}] Failed to parse instruction",
                                       nameof(InstructionApi));

                    yield return new ApiResult<RubezhInstruction>(false, default, "Failed to parse instruction");
                    yield break;
                }

                // An empty message marks success. The loop then requests the record that follows
                // lastInstruction.
                yield return new ApiResult<RubezhInstruction>(true, instruction, "");
            }
        }
    }
}
