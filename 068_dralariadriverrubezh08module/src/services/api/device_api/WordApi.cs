/*
 * Streams the device's word configuration by paging through a list, one word per request, with
 * each request carrying the index taken from the previous reply. Each OK reply is parsed into a
 * RubezhWord and yielded wrapped in an ApiResult. The end-of-list return code ends the stream with
 * no extra item. A transport failure or any other non-OK code yields one failed result and then
 * ends the stream. The token is checked before every request.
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

internal class WordApi
{
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger _logger;
    private readonly WordRequestBuilder _requestBuilder;

    public WordApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger = logger;
        _requestBuilder = new WordRequestBuilder(serialNumber);
    }

    public async IAsyncEnumerable<ApiResult<RubezhWord>> GetConfig([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Consts.Driver.LogId, "[{0}] Getting words", nameof(WordApi));
        // The first request is sent with 0xFF, and every later request reuses the index byte read
        // from the previous reply.
        byte index = 0xFF;
        while (true)
        {
            token.ThrowIfCancellationRequested();
            var request = _requestBuilder.BuildListRequest(index);
            _logger.LogTrace(Consts.Driver.LogId, "[{0}] Getting word. Index: {1}", nameof(WordApi), index);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Consts.Driver.LogId, "[{0}] Failed to get word. Error: {1}", nameof(WordApi),
                    response.Error);

                // CreateFrom builds the failed result from the transport response, so the caller
                // receives this single failure and then the enumeration ends.
                yield return ApiResult<RubezhWord>.CreateFrom(default, response);
                yield break;
            }

            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Consts.Driver.LogId, "[{0}] Words has been got", nameof(WordApi));
                yield break;
            }

            if (response.Result.ReturnCode != ReturnCodes.OK)
            {
                _logger.LogError(Consts.Driver.LogId, "[{0}] Failed to get word. Code: {1}", nameof(WordApi),
                    response.Result.ReturnCode);
                yield return new ApiResult<RubezhWord>(false, default, "Failed to get word");
                yield break;
            }

            // The parser gets everything after the first two bytes, and Data[2] is also the first
            // byte of that slice, so the cursor comes from the record itself. For example, a reply
            // whose Data[2] is 0x05 makes the next request use index 5.
            var data = response.Result.Data[2..];
            index = response.Result.Data[2];
            if (!RubezhWord.TryParse(data, out var word))
            {
                _logger.LogWarning(Consts.Driver.LogId, "[{0}] Failed to parse word", nameof(WordApi));
                yield return new ApiResult<RubezhWord>(false, default, "Failed to parse word");
                // The index has already been advanced, so a record that fails to parse is reported
                // once and skipped rather than requested again.
                continue;
            }

            yield return new ApiResult<RubezhWord>(true, word, "");
        }
    }
}
