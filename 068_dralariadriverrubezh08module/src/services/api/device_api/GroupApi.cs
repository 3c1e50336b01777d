/*
 * Reads the device's group list one record per request through RubezhApi and yields each parsed
 * group as it arrives. Each request is built from the number carried in the previous reply, so
 * requests go strictly in sequence and the cursor lives only inside one enumeration. A failed
 * send, an unexpected return code or an unparsable record ends the sequence after one failed
 * result. The end-of-list code ends it with no result.
 */
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.rubezh_08.module.services.api.device_api
{
    internal class GroupApi
    {
        private readonly RubezhApi _rubezhApi;
        private readonly ILogger _logger;

        /// <summary>
        /// Created once from the constructor's serial number, so every list request from this
        /// instance carries that number.
        /// </summary>
        private GroupRequestBuilder _requestBuilder;

        public GroupApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
        {
            _rubezhApi = rubezhApi;
            _logger = logger;

            _requestBuilder = new GroupRequestBuilder(serialNumber);
        }

        /// <summary>
        /// Nothing is sent until the caller iterates. The token can also arrive through
        /// WithCancellation and is passed on to SendRequest.
        /// </summary>
        public async IAsyncEnumerable<ApiResult<RubezhGroup>> GetConfig([EnumeratorCancellation] CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId,
                             "[{0}] Getting groups",
                             nameof(GroupApi));

            // The first request sends ushort.MaxValue. Each later request sends the number read
            // from the previous reply.
            ushort lastGroup = ushort.MaxValue;

            while (true)
            {
                // Cancellation throws OperationCanceledException instead of yielding a failed
                // result.
                token.ThrowIfCancellationRequested();

                var p = _requestBuilder.BuildListRequest(lastGroup);

                _logger.LogTrace(Driver.LogId,
                                 "[{0}] Getting group. Index: {1}",
                                 nameof(GroupApi),
                                 lastGroup);

                var response = await _rubezhApi.SendRequest(p, token);

                if (!response.Success)
                {
                    _logger.LogError(Driver.LogId,
                                     "[{0}] Failed to get group. Error: {1}",
                                     nameof(GroupApi),
                                     response.Error);

                    // The transport error is copied into a single failed result, so the caller
                    // learns why the walk stopped.
                    yield return ApiResult<RubezhGroup>.CreateFrom(default, response);
                    yield break;
                }

                // An empty list therefore yields nothing at all.
                if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
                {
                    _logger.LogDebug(Driver.LogId,
                                     "[{0}] Groups has been got",
                                     nameof(GroupApi));

                    yield break;
                }

                if (response.Result.ReturnCode != ReturnCodes.OK)
                {
                    _logger.LogError(Driver.LogId,
                                     "[{0}] Failed to get group. Code: {1}",
                                     nameof(GroupApi),
                                     response.Result.ReturnCode);

                    yield return new ApiResult<RubezhGroup>(false, default, "Failed to get group");
                    yield break;
                }

                // Data needs at least four bytes. For a 10-byte reply, bytes 2 to 7 go to the
                // parser and bytes 8 to 9, read in host byte order, become the next cursor.
                var groupData = response.Result.Data[2..^2];
                lastGroup = BitConverter.ToUInt16(response.Result.Data[^2..]);

                if (!RubezhGroup.TryParse(groupData, out var group))
                {
                    _logger.LogWarning(Driver.LogId,
                                       "[{0}] Failed to parse group",
                                       nameof(GroupApi));

                    yield return new ApiResult<RubezhGroup>(false, default, "Failed to parse group");
                    yield break;
                }

                yield return new ApiResult<RubezhGroup>(true, group, "");
            }
        }
    }
}
