/*
 * Reads and writes person records and user states on one device through a shared RubezhApi sender.
 * Each method builds a request with PersonRequestBuilder or PersonStateRequestBuilder, sends it
 * with SendRequest, logs, and turns transport failures, non-OK return codes or unparsable payloads
 * into failed ApiResults. GetAll and GetChangedStates page through device lists: they start from
 * cursor 0xFFFF and feed the last two bytes of each reply back as the next cursor until
 * ENDOFOBJECTLIST. Batch writes send one request per item and stop at the first failure, leaving
 * earlier items already applied. GetStates queries ids in groups of 16 and decodes fixed 10-byte
 * records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.helpers;
using dralaria.driver.rubezh_08.module.transport.models;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class UserApi
{
    /// <summary>
    /// Shared sender used by every method; all device traffic in this class goes through its
    /// SendRequest.
    /// </summary>
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger    _logger;

    /// <summary>
    /// Both builders are created once in the constructor with the same serial number, so every
    /// request is addressed to that device.
    /// </summary>
    private PersonRequestBuilder      _requestBuilder;
    private PersonStateRequestBuilder _stateRequestBuilder;

    public UserApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger    = logger;

        _requestBuilder      = new PersonRequestBuilder(serialNumber);
        _stateRequestBuilder = new PersonStateRequestBuilder(serialNumber);
    }

    internal async Task<ApiResult<RubezhPerson>> Get(ushort number, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting person", nameof(UserApi));

        var request = _requestBuilder.BuildGetRequest(number);
        var result  = await _rubezhApi.SendRequest(request, token);

        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Error: {1}", nameof(UserApi), result.Error);

            return ApiResult<RubezhPerson>.CreateFrom(default, result);
        }

        // The reply payload is parsed without its first two and last two bytes; for example, a
        // 20-byte Data passes bytes 2 to 17 (16 bytes) to TryParse.
        if (!RubezhPerson.TryParse(result.Result!.Data[2..^2].ToArray(), out var person))
        {
            _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse person", nameof(UserApi));

            return new ApiResult<RubezhPerson>(false, default, "Failed to parse person");
        }

        return new ApiResult<RubezhPerson>(true, person!);
    }

    /// <summary>
    /// Yields one successful result per person. On any failure it yields a single failed result and
    /// ends, so the caller still keeps the people it already received. EnumeratorCancellation lets
    /// a token given through WithCancellation reach this method.
    /// </summary>
    internal async IAsyncEnumerable<ApiResult<RubezhPerson>> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting people", nameof(UserApi));

        // 0xFFFF is the starting cursor. Each later request uses the cursor taken from the
        // previous reply.
        ushort index = 0xFFFF;

        while (true)
        {
            // Cancellation throws OperationCanceledException instead of yielding a failed result.
            token.ThrowIfCancellationRequested();

            var request = _requestBuilder.BuildListRequest(index);

            _logger.LogTrace(Driver.LogId, "[{0}] Getting person. Index: {1}", nameof(UserApi), index);

            var result = await _rubezhApi.SendRequest(request, token);

            if (!result.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Error: {1}", nameof(UserApi), result.Error);

                yield return ApiResult<RubezhPerson>.CreateFrom(default, result);
                yield break;
            }

            // End of list is tested before the general non-OK check, so a normal end finishes the
            // stream quietly instead of being reported as an error.
            if (result.Result!.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] People has been got", nameof(UserApi));

                yield break;
            }

            if (result.Result.ReturnCode != ReturnCodes.OK)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Code: {1}", nameof(UserApi), result.Result.ReturnCode);

                yield return new ApiResult<RubezhPerson>(false, default, "Failed to get person");
                yield break;
            }

            var data = result.Result.Data[2..^2];

            // The next cursor is the last two bytes of Data, read with BitConverter in host byte
            // order. On a little-endian host, trailing bytes 0x05 0x00 give cursor 5.
            index = BitConverter.ToUInt16(result.Result.Data[^2..].ToArray());

            if (!RubezhPerson.TryParse(data.ToArray(), out var person))
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse person", nameof(UserApi));

                yield return new ApiResult<RubezhPerson>(false, default, "Failed to parse person");
                yield break;
            }

            yield return new ApiResult<RubezhPerson>(true, person!);
        }
    }

    /// <summary>
    /// Sends one create request per person, in array order. It returns the first transport failure
    /// at once and does not undo earlier creations. An empty array sends nothing and returns
    /// success.
    /// </summary>
    internal async Task<ApiResult> Create(CancellationToken token, params RubezhPerson[] people)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating people", nameof(UserApi));

        foreach (var person in people)
        {
            var raw     = person.GetRaw();
            var request = _requestBuilder.BuildCreateRequest(raw);

            _logger.LogTrace(Driver.LogId, "[{0}] Creating person. Person: {1}", nameof(UserApi), person);

            var result = await _rubezhApi.SendRequest(request, token);

            if (!result.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to create person. Error: {1}", nameof(UserApi), result.Error);

                return ApiResult.CreateFrom(result);
            }
        }

        return new ApiResult(true);
    }

    /// <summary>
    /// Works like Create but uses change requests. A failure part-way leaves the earlier people
    /// already updated.
    /// </summary>
    internal async Task<ApiResult> Update(CancellationToken token, params RubezhPerson[] people)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Updating people", nameof(UserApi));

        foreach (var person in people)
        {
            var raw     = person.GetRaw();
            var request = _requestBuilder.BuildChangeRequest(raw);

            _logger.LogTrace(Driver.LogId, "[{0}] Updating person. Person: {1}", nameof(UserApi), person);

            var result = await _rubezhApi.SendRequest(request, token);

            if (!result.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to update person. Error: {1}", nameof(UserApi), result.Error);

                return ApiResult.CreateFrom(result);
            }
        }

        return new ApiResult(true);
    }

    /// <summary>
    /// Deletes by number one request at a time and stops at the first failure. Numbers before that
    /// failure are already deleted.
    /// </summary>
    internal async Task<ApiResult> Delete(CancellationToken token, params ushort[] numbers)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting people", nameof(UserApi));

        foreach (var number in numbers)
        {
            _logger.LogTrace(Driver.LogId, "[{0}] Deleting person. Number: {1}", nameof(UserApi), number);

            var request = _requestBuilder.BuildDeleteRequest(number);
            var result  = await _rubezhApi.SendRequest(request, token);

            if (!result.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to delete person. Error: {1}", nameof(UserApi), result.Error);

                return ApiResult.CreateFrom(result);
            }
        }

        return new ApiResult(true);
    }

    internal async Task<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting all people", nameof(UserApi));

        var request = _requestBuilder.BuildDeleteAllRequest();
        var result  = await _rubezhApi.SendRequest(request, token);

        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete all people. Error: {1}", nameof(UserApi), result.Error);

            return ApiResult.CreateFrom(result);
        }

        return new ApiResult(true);
    }

    /// <summary>
    /// Decodes the whole Data with no trimming. The person number is at offset 5, the user id at
    /// offsets 2–3 and the status at offset 9, so Data must be at least 10 bytes long. These
    /// offsets are two more than the record offsets in GetStates.
    /// </summary>
    public async Task<ApiResult<UserState>> GetState(ushort id, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting user state", nameof(UserApi));

        var request = _stateRequestBuilder.BuildStateRequest(id);
        var result  = await _rubezhApi.SendRequest(request, token);

        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get user state. Error: {1}", nameof(UserApi), result.Error);

            return ApiResult<UserState>.CreateFrom(default, result);
        }

        var data = result.Result!.Data;

        // The person number is parsed first, so a malformed number fails the call before the user
        // id or status is read.
        if (!RObjectNumber.TryParse(data.ToArray(), 5, out var personId))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse RObjectNumber", nameof(UserApi));

            return new ApiResult<UserState>(false, default, "Failed to parse user state");
        }

        var userId = RubezhBitConverter.ToUInt16(data, 2);
        var status = data[9];

        var model = new UserState(userId, personId!, status);

        return new ApiResult<UserState>(true, model);
    }

    /// <summary>
    /// Splits ids with Chunk(16) and sends one request per group; 40 ids give groups of 16, 16 and
    /// 8. A failure in any group discards every state gathered so far. An empty collection sends no
    /// request and returns an empty successful list.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<UserState>>> GetStates(IReadOnlyCollection<ushort> ids, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting user states", nameof(UserApi));

        // 16 is only the starting capacity; the list grows as records from every group are added.
        var states = new List<UserState>(16);
        var parts  = ids.Chunk(16);

        foreach (var part in parts)
        {
            var request = _stateRequestBuilder.BuildStateListRequest(part);
            var result  = await _rubezhApi.SendRequest(request, token);

            if (!result.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get user states. Error: {1}", nameof(UserApi), result.Error);
                return ApiResult<IReadOnlyCollection<UserState>>.CreateFrom(null, result);
            }

            var data  = result.Result!.Data;
            // The record count is at offsets 2–3 of the reply. Records start at offset 4.
            var count = RubezhBitConverter.ToUInt16(data, 2);

            foreach (var i in Enumerable.Range(0, count))
            {
                // Each record is 10 bytes long. Record i covers bytes 4 + 10·i up to, but not
                // including, 14 + 10·i; for i = 2 that is bytes 24 to 33.
                var offset  = 4 + i * 10;
                var segment = data[offset..(offset + 10)];

                // The last two bytes of the record (offsets 8–9) are checked. Records where they
                // read 0xFFFF are skipped and are not added to the result.
                if (RubezhBitConverter.ToUInt16(segment, segment.Length - 2) == 0xFFFF)
                {
                    continue;
                }

                // Inside a record, the person number starts at offset 3, the user id is at offset
                // 0 and the status is at offset 7.
                if (!RObjectNumber.TryParse(segment.ToArray(), 3, out var personId))
                {
                    _logger.LogError(Driver.LogId, "[{0}] Failed to parse RObjectNumber", nameof(UserApi));

                    return new ApiResult<IReadOnlyCollection<UserState>>(false, null, "Failed to parse user state");
                }

                var userId = RubezhBitConverter.ToUInt16(segment, 0);
                var status = segment[7];

                var model = new UserState(userId, personId!, status);

                states.Add(model);
            }
        }

        return new ApiResult<IReadOnlyCollection<UserState>>(true, states);
    }

    /// <summary>
    /// Pages through changed states with the same cursor scheme as GetAll, but returns them all at
    /// once. Any error after some pages discards what was gathered and returns a failed result.
    /// Each reply holds one state laid out as in GetState.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<UserState>>> GetChangedStates(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting changed user states", nameof(UserApi));

        var values = new List<UserState>(16);

        // 0xFFFF is the starting cursor. It is replaced by the trailing two bytes of each OK
        // reply.
        ushort userId = 0xFFFF;

        while (true)
        {
            token.ThrowIfCancellationRequested();

            var request = _stateRequestBuilder.BuildChangedStateRequest(userId);
            var result  = await _rubezhApi.SendRequest(request, token);

            if (!result.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed user states. Error: {1}", nameof(UserApi), result.Error);
                return ApiResult<IReadOnlyCollection<UserState>>.CreateFrom(null, result);
            }

            // End of list leaves the loop and returns the states gathered so far as a success,
            // even when that list is empty.
            if (result.Result!.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Changed user states has been got", nameof(UserApi));

                break;
            }

            if (result.Result.ReturnCode != ReturnCodes.OK)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed user states. Code: {1}", nameof(UserApi), result.Result.ReturnCode);

                return new ApiResult<IReadOnlyCollection<UserState>>(false, null, "Failed to get changed user states");
            }

            var data = result.Result!.Data;
            // The cursor is updated before parsing. A parse failure still returns at once, so that
            // new cursor is never used.
            userId = BitConverter.ToUInt16(data[^2..].ToArray());

            if (!RObjectNumber.TryParse(data.ToArray(), 5, out var personId))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse RObjectNumber", nameof(UserApi));

                return new ApiResult<IReadOnlyCollection<UserState>>(false, null, "Failed to parse user state");
            }

            var mUserId = RubezhBitConverter.ToUInt16(data, 2);
            var status   = data[9];

            var model = new UserState(mUserId, personId!, status);

            values.Add(model);
        }

        return new ApiResult<IReadOnlyCollection<UserState>>(true, values);
    }
}
