/*
 * Reads and writes the access-level list of one device by turning each call into a request packet
 * with a request builder and sending it through the shared RubezhApi. Reading walks the list one
 * reply at a time, and each reply supplies the index for the next request, while parsed rights are
 * streamed back to the caller. Create, Update and Delete send one request per item in array order
 * and stop at the first failed send. DeleteAll sends a single request.
 */
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.api.models.responses;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.driver.rubezh_08.module.transport.request_builders;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class AccessLevelApi
{
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger _logger;
    /// <summary>
    /// Built once from the constructor's serial number, which it carries into every request this
    /// class builds.
    /// </summary>
    private AccessLevelRequestBuilder _requestBuilder;

    public AccessLevelApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger = logger;
        _requestBuilder = new(serialNumber);
    }

    /// <summary>
    /// Streams rights one request at a time, and EnumeratorCancellation lets a token passed through
    /// WithCancellation reach this loop too. Every failure comes back as one failed result followed
    /// by the end of the stream, so callers must check Success on each item.
    /// </summary>
    internal async IAsyncEnumerable<ApiResult<RubezhRight>> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation]CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting all access levels", nameof(AccessLevelApi));

        // Index sent with the first list request. After each good reply it is replaced by a byte
        // the device returned, so the loop follows the sequence the device reports.
        var index = (byte)0xFF;

        while (true)
        {
            // Checked before each request, so cancelling between items throws instead of yielding
            // another result.
            token.ThrowIfCancellationRequested();

            RubezhRequestPacket request = _requestBuilder.BuildListRequest(index);

            _logger.LogTrace(Driver.LogId, "[{0}] Getting access level. Index: {1}", nameof(AccessLevelApi), index);

            ApiResult<RubezhResponsePacket> response = await _rubezhApi.SendRequest(request, token);

            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get access level. Error: {1}", nameof(AccessLevelApi), response.Error);

                // On a transport failure, the send's error is carried into a failed result of the
                // rights type.
                yield return ApiResult<RubezhRight>.CreateFrom<RubezhResponsePacket>(default, response);
                yield break;
            }
            else
            {
                // The end-of-list code ends the stream with no extra item, so an empty list yields
                // nothing at all.
                if (response.Result.ReturnCode == transport.Protocol.ReturnCodes.ENDOFOBJECTLIST)
                {
                    _logger.LogDebug(Driver.LogId, "[{0}] Access levels has been got", nameof(AccessLevelApi));

                    yield break;
                }
                else if ((ushort)response.Result.ReturnCode != 0)
                {
                    _logger.LogError(Driver.LogId, "[{0}] Failed to get access level. Code: {1}", nameof(AccessLevelApi), response.Result.ReturnCode);

                    yield return new(false, default, "Failed to get access level");
                    yield break;
                }
                else
                {
                    // The right's bytes sit between two leading and two trailing bytes. For a
                    // 10-byte Data this takes bytes 2 to 7, and Data[8], the second-to-last byte,
                    // becomes the next index.
                    var levelRaw = response.Result.Data[2..^2];

                    index = response.Result.Data[^2];

                    // A right that fails to parse ends the stream, so no later entries are read.
                    if (!RubezhRight.TryParse(levelRaw, out var level))
                    {
                        _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse right", nameof(AccessLevelApi));

                        yield return new(false, default, "Failed to parse right");
                        yield break;
                    }

                    yield return new(true, level, "");
                }
            }
        }
    }

    /// <summary>
    /// Sends rights in array order, using a create-first request for the first and create-next for
    /// all later ones, so order matters. An empty array sends nothing and reports success. A failed
    /// send returns at once, and rights already sent are not undone.
    /// </summary>
    internal async Task<ApiResult> Create(CancellationToken token, RubezhRight[] rights)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating access levels", nameof(AccessLevelApi));

        var isFirstRight = true;
        foreach (var right in rights)
        {
            var raw = right.GetRaw();

            var request = isFirstRight ? _requestBuilder.BuildCreateFirstRequest(raw) : _requestBuilder.BuildCreateNextRequest(raw);

            if (isFirstRight)
                isFirstRight = false;

            _logger.LogTrace(Driver.LogId, "[{0}] Creating access level. Right: {1}", nameof(AccessLevelApi), right);

            var response = await _rubezhApi.SendRequest(request, token);

            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to create access level. Error: {1}", nameof(AccessLevelApi), response.Error);

                return ApiResult.CreateFrom<RubezhResponsePacket>(response);
            }
        }

        return new(true, "");
    }

    /// <summary>
    /// Same pattern as Create, but with change-first and change-next requests. The first right in
    /// the array gets the first-style request.
    /// </summary>
    internal async Task<ApiResult> Update(CancellationToken token, RubezhRight[] rights)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Updating access levels", nameof(AccessLevelApi));

        var isFirstRight = true;
        foreach (var right in rights)
        {
            var raw = right.GetRaw();

            var request = isFirstRight ? _requestBuilder.BuildChangeFirstRequest(raw) : _requestBuilder.BuildChangeNextRequest(raw);

            if (isFirstRight)
                isFirstRight = false;

            _logger.LogTrace(Driver.LogId, "[{0}] Updating access level. Right: {1}", nameof(AccessLevelApi), right);

            var response = await _rubezhApi.SendRequest(request, token);

            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to update access level. Error: {1}", nameof(AccessLevelApi), response.Error);

                return ApiResult.CreateFrom<RubezhResponsePacket>(response);
            }
        }

        return new(true, "");
    }

    /// <summary>
    /// Sends one delete request per number, in order. Because of params the caller may pass no
    /// numbers, which sends nothing and reports success. Stops at the first failed send.
    /// </summary>
    internal async Task<ApiResult> Delete(CancellationToken token, params byte[] numbers)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting access levels", nameof(AccessLevelApi));

        foreach (var number in numbers)
        {
            _logger.LogTrace(Driver.LogId, "[{0}] Deleting access level. Number: {1}", nameof(AccessLevelApi), number);

            var request = _requestBuilder.BuildDeleteRequest(number);

            var response = await _rubezhApi.SendRequest(request, token);

            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to delete access level. Error: {1}", nameof(AccessLevelApi), response.Error);

                return ApiResult.CreateFrom<RubezhResponsePacket>(response);
            }
        }

        return new(true, "");
    }

    /// <summary>
    /// Clears the whole list with a single request rather than one request per entry.
    /// </summary>
    internal async Task<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting all access levels", nameof(AccessLevelApi));

        var request = _requestBuilder.BuildDeleteAllRequest();

        var response = await _rubezhApi.SendRequest(request, token);

        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete all access levels. Error: {1}", nameof(AccessLevelApi), response.Error);

            return ApiResult.CreateFrom<RubezhResponsePacket>(response);
        }

        return new(true, "");
    }
}
