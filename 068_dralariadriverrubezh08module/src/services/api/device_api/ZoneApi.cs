/*
 * Streams the device's zone configuration by paging through a list, one zone per request, the same
 * way as the word listing but with a 16-bit cursor. The payload of each reply, minus two bytes at
 * each end, is parsed into a RubezhZone and yielded in an ApiResult. The next request's index is
 * read from a fixed offset in the reply. Enumeration stops on the end-of-list code, or after one
 * failed result on a transport error or any other non-OK code. A parse failure yields a failed
 * result, and paging continues.
 */
#region

using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;
using Consts = dralaria.driver.rubezh_08.module.consts;
using ReturnCodes = dralaria.driver.rubezh_08.module.transport.Protocol.ReturnCodes;

#endregion

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class ZoneApi
{
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger _logger;
    /// <summary>
    /// Byte offset in the reply data where the two-byte index for the next request starts, which is
    /// offset 9 within the slice given to the parser. The reply must hold at least 13 bytes, or
    /// BitConverter throws.
    /// </summary>
    private readonly int ListIndexOffset = 11;
    private readonly ZoneRequestBuilder _requestBuilder;

    public ZoneApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger = logger;
        _requestBuilder = new ZoneRequestBuilder(serialNumber);
    }

    public async IAsyncEnumerable<ApiResult<RubezhZone>> GetConfig([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Consts.Driver.LogId, "[{0}] Getting zones", nameof(ZoneApi));
        // The first request uses 0xFFFF, and each later request reuses the value read from the
        // previous reply.
        ushort index = 0xFFFF;
        while (true)
        {
            token.ThrowIfCancellationRequested();
            var request = _requestBuilder.BuildListRequest(index);
            _logger.LogTrace(Consts.Driver.LogId, "[{0}] Getting zone. Index: {1}", nameof(ZoneApi), index);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Consts.Driver.LogId, "[{0}] Failed to get zone. Error: {1}", nameof(ZoneApi),
                    response.Error);

                yield return ApiResult<RubezhZone>.CreateFrom(default, response);
                yield break;
            }

            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Consts.Driver.LogId, "[{0}] Zones has been got", nameof(ZoneApi));
                yield break;
            }

            if (response.Result.ReturnCode != ReturnCodes.OK)
            {
                _logger.LogError(Consts.Driver.LogId, "[{0}] Failed to get zone. Code: {1}", nameof(ZoneApi),
                    response.Result.ReturnCode);
                yield return new ApiResult<RubezhZone>(false, default, "Failed to get zone");
                yield break;
            }

            // Drops the first two and the last two bytes. For example, with 20 data bytes the
            // parser receives bytes 2 through 17, which is 16 bytes.
            var data = response.Result.Data[2..^2];
            // BitConverter reads in the machine's byte order. On a little-endian host, bytes 0x03
            // and 0x00 at offsets 11 and 12 give index 3.
            index = BitConverter.ToUInt16(response.Result.Data, ListIndexOffset);
            if (!RubezhZone.TryParse(data, out var zone))
            {
                _logger.LogWarning(Consts.Driver.LogId, "[{0}] Failed to parse zone", nameof(ZoneApi));
                yield return new ApiResult<RubezhZone>(false, default, "Failed to parse zone");
                // The index was updated before parsing, so a zone that cannot be parsed is skipped
                // instead of being fetched again.
                continue;
            }

            yield return new ApiResult<RubezhZone>(true, zone, "");
        }
    }
}
