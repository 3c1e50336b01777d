/*
 * Reads, creates, changes and deletes timezones on one device by building request packets with
 * TimezoneRequestBuilder and sending them one at a time through RubezhApi. Reading is a paged walk
 * in which each reply carries the index for the next request. The walk stops at the end-of-list
 * code or at the first send or device error. Create and Update send the first timezone with a
 * "first" request and every later one with a "next" request, so the order of the array matters.
 * Create, Update and Delete stop at the first failed send and return its error.
 */
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class TimezoneApi
{
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger   _logger;

    private TimezoneRequestBuilder _requestBuilder;

    public TimezoneApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi      = rubezhApi;
        _logger         = logger;
        // The builder is made once from the serial number and reused for every request sent by
        // this instance.
        _requestBuilder = new TimezoneRequestBuilder((serialNumber));
    }

    internal async IAsyncEnumerable<ApiResult<transport.models.RubezhTimezone>> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting timezones", nameof(TimezoneApi));
        // The first request uses index 255, and every later request uses the index read from the
        // previous reply.
        byte index = 0b1111_1111;
        do
        {
            token.ThrowIfCancellationRequested();

            var requestPacket = _requestBuilder.BuildListRequest(index);
            _logger.LogTrace(Driver.LogId, "[{0}] Getting timezone. Index: {1}", nameof(TimezoneApi), index);

            var apiResult = await _rubezhApi.SendRequest(requestPacket, token);
            if (!apiResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get timezone. Error: {1}", nameof(TimezoneApi), apiResult.Error);
                // A failed send is yielded as one failed item that carries the send error, and
                // then the enumeration ends.
                yield return ApiResult<transport.models.RubezhTimezone>.CreateFrom(default, apiResult);
                break;
            }

            // This is the normal end of the walk and yields nothing extra, so a device with no
            // timezones produces an empty sequence.
            if (apiResult.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Timezones has been got", nameof(TimezoneApi));
                break;
            }

            if (apiResult.Result.ReturnCode != ReturnCodes.OK)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get timezone. Code: {1}", nameof(TimezoneApi), apiResult.Result.ReturnCode);
                // Any return code other than OK or end-of-list yields one failure and stops the
                // walk.
                yield return new ApiResult<transport.models.RubezhTimezone>(false, default, "Failed to get timezone");
                break;
            }

            // The payload drops two bytes from each end of the reply data: for Data of length 10,
            // bytes 2 through 7 (six bytes) go to TryParse.
            var data = apiResult.Result.Data[2..^2];
            // The second-to-last byte becomes the next index, and it is taken before parsing.
            index = apiResult.Result.Data[^2];
            if (!transport.models.RubezhTimezone.TryParse(data, out var timezone))
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse timezone", nameof(TimezoneApi));
                yield return new ApiResult<transport.models.RubezhTimezone>(false, default, "Failed to parse timezone");
                // Because the index has already moved on, a parse failure yields a failed item and
                // the walk goes to the next entry instead of asking for this one again.
                continue;
            }

            yield return new ApiResult<transport.models.RubezhTimezone>(true, timezone, "");
        } while (true);
    }


    internal async Task<ApiResult> Create(CancellationToken token, params transport.models.RubezhTimezone[] timezones)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating timezones", nameof(TimezoneApi));
        var isFirstInterval = true;
        // An empty array sends nothing and returns success. If a send fails partway, the timezones
        // already sent are not undone.
        foreach (var p in timezones)
        {
            var serialized = p.GetRaw();

            // Only element 0 uses the first-request form. With three timezones the packets go
            // first, next, next.
            var requestPacket = isFirstInterval
                ? _requestBuilder.BuildCreateFirstRequest(serialized)
                : _requestBuilder.BuildCreateNextRequest(serialized);

            if (isFirstInterval)
            {
                isFirstInterval = false;
            }

            _logger.LogTrace(Driver.LogId, "[{0}] Creating timezone. Timezone: {1}", nameof(TimezoneApi), p);
            var apiResult = await _rubezhApi.SendRequest(requestPacket, token);
            // Only apiResult.Success decides whether to go on; the reply's return code is not read
            // here.
            if (!apiResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to create timezone. Error: {1}", nameof(TimezoneApi), apiResult.Error);
                return ApiResult.CreateFrom(apiResult);
            }
        }

        return new ApiResult(true, "");
    }

    internal async Task<ApiResult> Update(CancellationToken token, params transport.models.RubezhTimezone[] timezones)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Updating timezones", nameof(TimezoneApi));
        var isFirstInterval = true;
        foreach (var p in timezones)
        {
            var serialized = p.GetRaw();

            // Element 0 uses the change-first form and later elements use change-next, in array
            // order, following the same rules as Create.
            var requestPacket = isFirstInterval
                ? _requestBuilder.BuildChangeFirstRequest(serialized)
                : _requestBuilder.BuildChangeNextRequest(serialized);

            if (isFirstInterval)
            {
                isFirstInterval = false;
            }

            _logger.LogTrace(Driver.LogId, "[{0}] Updating timezone. Timezone: {1}", nameof(TimezoneApi), p);
            var apiResult = await _rubezhApi.SendRequest(requestPacket, token);
            if (!apiResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to update timezone. Error: {1}", nameof(TimezoneApi), apiResult.Error);
                return ApiResult.CreateFrom(apiResult);
            }
        }

        return new ApiResult(true, "");
    }

    internal async Task<ApiResult> Delete(CancellationToken token, params byte[] numbers)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting timezones", nameof(TimezoneApi));
        // Each number gets its own delete request in array order, so a repeated number is sent
        // again.
        foreach (var number in numbers)
        {
            _logger.LogTrace(Driver.LogId, "[{0}] Deleting timezone. Number: {1}", nameof(TimezoneApi), number);
            var requestPacket = _requestBuilder.BuildDeleteRequest(number);
            var apiResult     = await _rubezhApi.SendRequest(requestPacket, token);
            if (!apiResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to delete timezone. Error: {1}", nameof(TimezoneApi), apiResult.Error);
                return ApiResult.CreateFrom(apiResult);
            }
        }

        return new ApiResult(true, "");
    }

    internal async Task<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting all timezones", nameof(TimezoneApi));
        // One request deletes all timezones, with no per-timezone loop.
        var requestPacket = _requestBuilder.BuildDeleteAllRequest();
        var apiResult     = await _rubezhApi.SendRequest(requestPacket, token);
        if (!apiResult.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete all timezones. Error: {1}", nameof(TimezoneApi), apiResult.Error);
            return ApiResult.CreateFrom(apiResult);
        }

        return new ApiResult(true, "");
    }
}
