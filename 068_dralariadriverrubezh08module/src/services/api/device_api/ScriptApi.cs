/*
 * Reads every script from one device as an async stream, sending one list request per entry. Each
 * reply's data gives the index for the next request from its last two bytes, and the bytes in
 * between are parsed into a RubezhScript and yielded. The stream ends at the device's end-of-list
 * return code. A transport failure, any other non-OK return code or a parse failure yields one
 * failed result and stops.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

class ScriptApi
{
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger _logger;

    /// <summary>
    /// Built once from the device serial number, so every list request from this instance targets
    /// that device.
    /// </summary>
    private ScriptRequestBuilder _requestBuilder;
    
    public ScriptApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger = logger;

        _requestBuilder = new ScriptRequestBuilder(serialNumber);
    }

    public async IAsyncEnumerable<ApiResult<RubezhScript>> GetConfig([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting scripts", nameof(ScriptApi));

        // The first request is sent with ushort.MaxValue, and later requests use the index taken
        // from the previous reply.
        var index = ushort.MaxValue;

        do
        {
            token.ThrowIfCancellationRequested();

            var p = _requestBuilder.BuildListRequest(index);

            _logger.LogTrace(Driver.LogId, "[{0}] Getting script. Index: {1}", nameof(ScriptApi), index);

            var res = await _rubezhApi.SendRequest(p, token);

            if (!res.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get script. Error: {1}", nameof(ScriptApi), res.Error);

                // Unlike the other failure paths, this result is derived from the transport result
                // itself rather than from a fixed message.
                yield return ApiResult<RubezhScript>.CreateFrom<RubezhResponsePacket>(default(RubezhScript), res);

                yield break;
            }
            
            // end of list
            if (res.Result.ReturnCode == Protocol.ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Scripts has been got", nameof(ScriptApi));
                yield break;
            }
            
            if (res.Result.ReturnCode != Protocol.ReturnCodes.OK)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get script. Code: {1}", nameof(ScriptApi), res.Result.ReturnCode);
                
                yield return new ApiResult<RubezhScript>(false, default, "Failed to get script");
                
                yield break;
            }

            // Drops two bytes at each end, so the data must hold at least four bytes; for example,
            // 10 bytes give bytes 2 to 7 as the script body.
            var data = res.Result.Data[2..^2];
                
            // The last two bytes, read in the machine's byte order, become the index for the next
            // request.
            index = BitConverter.ToUInt16(res.Result.Data[^2..]);

            if (!RubezhScript.TryParse(data, out var script))
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse script", nameof(ScriptApi));

                yield return new ApiResult<RubezhScript>(false, default, "Failed to parse script");

                yield break;
            }
            
            // Only a successful parse continues the loop, and every failure path above ends the
            // stream after at most one result.
            yield return new ApiResult<RubezhScript>(true, script, "");

        } while (true);
    }
}
