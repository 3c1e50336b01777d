/*
 * Reads and writes TCO objects on one device over the request/response transport. The serial
 * number given to the constructor seeds two request builders, one for configuration and one for
 * state. Each public method builds a packet, sends it through RubezhApi.SendRequest, checks
 * transport success and then the device return code, and parses the payload into models. Failures
 * come back as unsuccessful ApiResult values, although cancellation can still throw. The
 * configuration list and the changed-state lists are walked as cursors, where each response
 * decides what the next request asks for, and fixed-size state records share the length check in
 * TryGetRecordCount.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

using dralaria.driver.rubezh_08.module.transport.request_builders;
using dralaria.driver.rubezh_08.module.transport.helpers;
using dralaria.driver.rubezh_08.module.consts;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;


internal class TcoApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
{
    private readonly RubezhApi _rubezhApi = rubezhApi;
    private readonly ILogger _logger = logger;
    
    /// <summary>
    /// The builders are created once per instance from the constructor's serial number and are
    /// reused by every request this class sends.
    /// </summary>
    private TcoRequestBuilder _requestBuilder = new(serialNumber);
    private TcoStateRequestBuilder _stateRequestBuilder = new(serialNumber);
    
    /// <summary>
    /// This is the byte position in a list response's Data where the index for the next list
    /// request is read, so a valid list response needs at least 42 bytes.
    /// </summary>
    private readonly int ListIndexOffset = 40;

    /// <summary>
    /// The list is streamed one TCO per request. Callers must check Success on each item, because a
    /// record that fails to parse yields an unsuccessful item and the walk goes on.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<RubezhTco>> GetConfig(
        [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting TCO's", nameof(TcoApi));
        // The first request is sent with 0xFFFF, and each later request uses the index read from
        // the previous response.
        ushort index = 0xFFFF;
        // The loop exits only on a transport failure, an end-of-list or other return code, a short
        // payload, or cancellation. How long it runs therefore depends on the device eventually
        // answering ENDOFOBJECTLIST.
        while (true)
        {
            token.ThrowIfCancellationRequested();
            var requestPacket = _requestBuilder.BuildListRequest(index);
            _logger.LogTrace(Driver.LogId, "[{0}] Getting TCO. Index: {1}", nameof(TcoApi), index);
            var response = await _rubezhApi.SendRequest(requestPacket, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO. Error: {1}", nameof(TcoApi), response.Error);
                yield return ApiResult<RubezhTco>.CreateFrom(null, response);
                yield break;
            }
            // End of list is tested before the OK check, so it ends the stream normally and yields
            // no final item.
            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] TCO's has been got", nameof(TcoApi));
                yield break;
            }
            if (response.Result.ReturnCode != ReturnCodes.OK)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO. Code: {1}", nameof(TcoApi), response.Result.ReturnCode);
                yield return new ApiResult<RubezhTco>(false, null, "Failed to get TCO");
                yield break;
            }

            // The 42-byte minimum lets the read at offset 40 take two bytes. It also leaves the
            // trimmed fragment at least 38 bytes long, so reading its byte 4 below is in range.
            if (response.Result.Data == null || response.Result.Data.Length < ListIndexOffset + 0x2)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO. Invalid response length", nameof(TcoApi));
                yield return new ApiResult<RubezhTco>(false, null, "Failed to get TCO");
                yield break;
            }

            // The fragment drops two bytes at each end of Data and is the buffer handed to the
            // type-specific parsers.
            var dataFragment = response.Result.Data[0x2..^0x2];
            // The next index is read from the untrimmed Data, not the fragment: offset 40 in Data
            // is offset 38 in the fragment. This uses BitConverter, unlike the RubezhBitConverter
            // reads elsewhere in this class.
            index = BitConverter.ToUInt16(response.Result.Data, ListIndexOffset);
            // The type code is fragment byte 4, which is Data byte 6.
            var hardwareType = (TCOTypes)dataFragment[0x4];
            // An unknown type code and a failed TryParse both give null, and the check below
            // handles them the same way.
            RubezhTco tco = hardwareType switch
            {
                TCOTypes.ALARM => RubezhTcoAlarm.TryParse(dataFragment.ToArray(), out var alarm) ? alarm : null,
                TCOTypes.AP => RubezhTcoAp.TryParse(dataFragment.ToArray(), out var ap) ? ap : null,
                TCOTypes.ASPT => RubezhTcoAspt.TryParse(dataFragment.ToArray(), out var aspt) ? aspt : null,
                TCOTypes.ED => RubezhTcoEd.TryParse(dataFragment.ToArray(), out var ed) ? ed : null,
                TCOTypes.FIRE => RubezhTcoFire.TryParse(dataFragment.ToArray(), out var fire) ? fire : null,
                TCOTypes.PANIC => RubezhTcoPanic.TryParse(dataFragment.ToArray(), out var panic) ? panic : null,
                TCOTypes.SLUICE => RubezhTcoSluice.TryParse(dataFragment.ToArray(), out var sluice) ? sluice : null,
                TCOTypes.TECHNO => RubezhTcoTechno.TryParse(dataFragment.ToArray(), out var techno) ? techno : null,
                TCOTypes.TERMINAL => RubezhTcoTerminal.TryParse(dataFragment.ToArray(), out var terminal)
                    ? terminal
                    : null,
                _ => null
            };

            // The index has already moved forward at this point, so continuing skips only this
            // record rather than asking for it again.
            if (tco == null)
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO. HardwareType: {1}", nameof(TcoApi), hardwareType);
                yield return new ApiResult<RubezhTco>(false, null, "Failed to parse TCO");
                continue;
            }
            
            yield return new ApiResult<RubezhTco>(true, tco, "");
        }
    }
    
    /// <summary>
    /// The model is serialized with GetRaw and sent as a create request. Any return code other than
    /// OK counts as a failure.
    /// </summary>
    public async Task<ApiResult> CreateConfig(
        RubezhTco config,
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating TCO", nameof(TcoApi));
        var data = config.GetRaw();
        var requestPacket = _requestBuilder.BuildCreateRequest(data);
        var response = await _rubezhApi.SendRequest(requestPacket, token);
        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to create TCO. Error: {1}", nameof(TcoApi), response.Error);
            return ApiResult.CreateFrom(response);
        }
        if (response.Result.ReturnCode != ReturnCodes.OK)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to create TCO. Code: {1}", nameof(TcoApi), response.Result.ReturnCode);
            return new ApiResult(false, "Failed to create TCO");
        }
        return new ApiResult(true, "");
    }
    
    /// <summary>
    /// This has the same flow as CreateConfig but builds a change request. A rejected change is
    /// reported only through the generic failure message, and the code is logged.
    /// </summary>
    public async Task<ApiResult> ChangeConfig(
        RubezhTco config,
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Changing TCO", nameof(TcoApi));
        var data = config.GetRaw();
        var requestPacket = _requestBuilder.BuildChangeRequest(data);
        var response = await _rubezhApi.SendRequest(requestPacket, token);
        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change TCO. Error: {1}", nameof(TcoApi), response.Error);
            return ApiResult.CreateFrom(response);
        }
        if (response.Result.ReturnCode != ReturnCodes.OK)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change TCO. Code: {1}", nameof(TcoApi), response.Result.ReturnCode);
            return new ApiResult(false, "Failed to change TCO");
        }
        return new ApiResult(true, "");
    }
    
    /// <summary>
    /// The id alone builds the delete request, and no configuration payload is sent.
    /// </summary>
    public async Task<ApiResult> DeleteConfig(
        TcoId tcoId,
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting TCO. TcoId: {1}", nameof(TcoApi), tcoId);
        var requestPacket = _requestBuilder.BuildDeleteRequest(tcoId);
        var response = await _rubezhApi.SendRequest(requestPacket, token);
        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete TCO. Error: {1}", nameof(TcoApi), response.Error);
            return ApiResult.CreateFrom(response);
        }
        // NOTFOUND counts as success, so deleting a TCO that is already absent is not reported as
        // an error.
        if (response.Result.ReturnCode == ReturnCodes.NOTFOUND)
        {
            return new ApiResult(true, "");
        }
        if (response.Result.ReturnCode != ReturnCodes.OK)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete TCO. Code: {1}", nameof(TcoApi), response.Result.ReturnCode);
            return new ApiResult(false, "Failed to delete TCO");
        }
        return new ApiResult(true, "");
    }

    /// <summary>
    /// The requested ids are queried in batches, and the whole call fails at the first batch with a
    /// transport error or a short payload. Values gathered from earlier batches are dropped in that
    /// case. The return code is not checked here, only the payload length.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<TcoAnalog>>> GetAnalogStates(
        IReadOnlyCollection<TcoId> ids, 
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting TCO analog states", nameof(TcoApi));
        var values = new List<TcoAnalog>(16);
        // Chunk splits the ids into requests of at most 16 ids. For example, 40 ids are sent as
        // batches of 16, 16 and 8.
        foreach (var chunk in ids.Chunk(16))
        {
            var requestPacket = _stateRequestBuilder.BuildAnalogStateListRequest(chunk);
            var response = await _rubezhApi.SendRequest(requestPacket, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO analog states. Error: {1}", nameof(TcoApi), response.Error);
                return ApiResult<IReadOnlyCollection<TcoAnalog>>.CreateFrom(null, response);
            }
            
            var data = response.Result.Data;
            // Analog records are 9 bytes each, and the record count comes from the response header
            // rather than from the chunk size.
            if (!TryGetRecordCount(data, 0x9, out var count))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO analog states. Invalid response length", nameof(TcoApi));
                return new ApiResult<IReadOnlyCollection<TcoAnalog>>(false, null, "Failed to get TCO analog states");
            }
            foreach (var i in Enumerable.Range(0, count))
            {
                // Records start right after the 4-byte header. Record i spans bytes 4+9i up to
                // 13+9i, so record 2 covers bytes 22 through 30.
                var offset = 0x4 + i * 0x9; 
                var binary = data[offset..(offset + 0x9)];
                // The record's last two bytes are read as a 16-bit value, and records where that
                // value is 0xFFFF are skipped without being parsed.
                var id = RubezhBitConverter.ToUInt16(binary, binary.Length - 0x2);
                if (id == 0xFFFF)
                {
                    continue;
                }
                // The TcoId is parsed from the start of the record. A record that fails to parse
                // is logged and skipped, not treated as an error for the whole call.
                if (!TcoId.TryParse(binary, 0, out var tcoId))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO id", nameof(TcoApi));
                    continue;
                }
                
                // The analog value comes from record bytes 4 to 6, three bytes in all.
                if (!TcoAnalogValue.TryParse(binary[0x4..0x7], out var analogValue))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO analog", nameof(TcoApi));
                    continue;
                }

                values.Add(new TcoAnalog(tcoId, analogValue));
            }
        }

        return new ApiResult<IReadOnlyCollection<TcoAnalog>>(true, values, "");
    }

    /// <summary>
    /// The changed-value list is drained by repeated requests. Every trailing id seen so far is
    /// sent back in the next request until the device answers ENDOFOBJECTLIST.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<TcoAnalog>>> GetChangedAnalogStates(
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting changed TCO states", nameof(TcoApi));
        var indexes = new List<ushort>(16);
        var values = new List<TcoAnalog>(16);
        
        // If cancellation stops this loop, the method still returns success with the values
        // collected up to that point.
        while (!token.IsCancellationRequested)
        {
            var requestPacket = _stateRequestBuilder.BuildChangedAnalogStateListRequest(indexes);
            var response = await _rubezhApi.SendRequest(requestPacket, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed TCO states. Error: {1}", nameof(TcoApi), response.Error);
                return ApiResult<IReadOnlyCollection<TcoAnalog>>.CreateFrom(null, response);
            }
            
            // End of list is checked before the payload, so the final response needs no record
            // data.
            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Changed TCO states has been got", nameof(TcoApi));
                break;
            }

            var data = response.Result.Data;
            if (!TryGetRecordCount(data, 0x9, out var count))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed TCO states. Invalid response length", nameof(TcoApi));
                return new ApiResult<IReadOnlyCollection<TcoAnalog>>(false, null, "Failed to get changed TCO states");
            }
            foreach (var i in Enumerable.Range(0, count))
            {
                var offset = 0x4 + i * 0x9; 
                var binary = data[offset..(offset + 0x9)];
                var id = RubezhBitConverter.ToUInt16(binary, binary.Length - 0x2);
                if (id == 0xFFFF)
                {
                    continue;
                }
                
                // The id is recorded before parsing, so records whose TcoId or value fail to parse
                // are still sent back in later requests.
                indexes.Add(id);
                
                if (!TcoId.TryParse(binary, 0, out var tcoId))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO id", nameof(TcoApi));
                    continue;
                }
                
                if (!TcoAnalogValue.TryParse(binary[0x4..0x7], out var analogValue))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO analog", nameof(TcoApi));
                    continue;
                }
                
                values.Add(new TcoAnalog(tcoId, analogValue));
            }
        }
        
        return new ApiResult<IReadOnlyCollection<TcoAnalog>>(true, values, "");
    }
    
    /// <summary>
    /// A single state is read from a fixed position in the response. The return code is not
    /// checked, only that Data holds at least 28 bytes.
    /// </summary>
    public async Task<ApiResult<TcoState>> GetState(
        TcoId id, 
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting TCO state", nameof(TcoApi));
        var requestPacket = _stateRequestBuilder.BuildStateRequest(id);
        var response = await _rubezhApi.SendRequest(requestPacket, token);
        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO state. Error: {1}", nameof(TcoApi), response.Error);
            return ApiResult<TcoState>.CreateFrom(default, response);
        }

        if (response.Result.Data == null || response.Result.Data.Length < 0x1C)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO state. Invalid response length", nameof(TcoApi));
            return new ApiResult<TcoState>(false, default, "Failed to get TCO state");
        }

        // The 12-byte record sits at bytes 16 to 27 of Data.
        var binary = response.Result.Data[0x10..0x1C];
        if (!TcoId.TryParse(binary, 0, out var tcoId))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse TCO id", nameof(TcoApi));
            return new ApiResult<TcoState>(false, default, "Failed to parse TCO id");
        }
        
        // The short state is record bytes 4 to 9, six bytes in all. Either parse failure here
        // fails the whole call, unlike in the list methods.
        if (!TcoShortState.TryParse(binary[0x4..0xA], out var tcoState))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse TCO state", nameof(TcoApi));
            return new ApiResult<TcoState>(false, default, "Failed to parse TCO state");
        }

        var state = new TcoState(tcoId, tcoState);
        return new ApiResult<TcoState>(true, state, "");
    }
    
    /// <summary>
    /// This works like GetAnalogStates but with 12-byte records. The expected length comes from the
    /// chunk size rather than the header count.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<TcoState>>> GetStates(
        IReadOnlyCollection<TcoId> ids, 
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting TCO state", nameof(TcoApi));
        var states = new List<TcoState>(16);
        foreach (var chunk in ids.Chunk(16))
        {
            var requestPacket = _stateRequestBuilder.BuildStateListRequest(chunk);
            var response = await _rubezhApi.SendRequest(requestPacket, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO state. Error: {1}", nameof(TcoApi), response.Error);
                return ApiResult<IReadOnlyCollection<TcoState>>.CreateFrom(null, response);
            }

            // One 12-byte record is required per requested id after the 4-byte header. A full
            // chunk of 16 needs 4 + 192 = 196 bytes.
            if (response.Result.Data == null || response.Result.Data.Length < 0x4 + chunk.Length * 0xC)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get TCO state. Invalid response length", nameof(TcoApi));
                return new ApiResult<IReadOnlyCollection<TcoState>>(false, null, "Failed to get TCO state");
            }

            // Exactly chunk.Length records are read, and the header's count field is never
            // consulted here.
            foreach (var i in Enumerable.Range(0, chunk.Length))
            {
                var offset = 0x4 + i * 0xC;
                var binary = response.Result.Data[offset..(offset + 0xC)];
                var id = RubezhBitConverter.ToUInt16(binary, binary.Length - 0x2);
                if (id == 0xFFFF)
                {
                    continue;
                }
                
                if (!TcoId.TryParse(binary, 0, out var tcoId))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO id", nameof(TcoApi));
                    continue;
                }
        
                // A record whose state fails to parse is logged and skipped, while the other
                // records in the batch are kept.
                if (!TcoShortState.TryParse(binary[0x4..0xA], out var tcoState))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO state", nameof(TcoApi));
                    continue;
                }

                states.Add(new TcoState(tcoId, tcoState));
            }
            
        }
        return new ApiResult<IReadOnlyCollection<TcoState>>(true, states, "");
    }

    /// <summary>
    /// This has the same feedback loop as GetChangedAnalogStates, but reads 12-byte state records.
    /// Cancellation again ends the loop with a successful, possibly partial result.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<TcoState>>> GetChangedStates(
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting changed TCO states", nameof(TcoApi));
        var indexes = new List<ushort>(16);
        var states = new List<TcoState>(16);
        
        while (!token.IsCancellationRequested)
        {
            var requestPacket = _stateRequestBuilder.BuildChangedStateListRequest(indexes);
            var response = await _rubezhApi.SendRequest(requestPacket, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed TCO states. Error: {1}", nameof(TcoApi), response.Error);
                return ApiResult<IReadOnlyCollection<TcoState>>.CreateFrom(null, response);
            }
            
            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Changed TCO states has been got", nameof(TcoApi));
                break;
            }

            var data = response.Result.Data;
            if (!TryGetRecordCount(data, 0xC, out var count))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed TCO states. Invalid response length", nameof(TcoApi));
                return new ApiResult<IReadOnlyCollection<TcoState>>(false, null, "Failed to get changed TCO states");
            }
            foreach (var i in Enumerable.Range(0, count))
            {
                var offset = 0x4 + i * 0xC; 
                var binary = data[offset..(offset + 0xC)];
                var id = RubezhBitConverter.ToUInt16(binary, binary.Length - 0x2);
                if (id == 0xFFFF)
                {
                    continue;
                }
                
                // Recording the id before parsing means that later requests include records which
                // failed to parse.
                indexes.Add(id);
                
                if (!TcoId.TryParse(binary, 0, out var tcoId))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO id", nameof(TcoApi));
                    continue;
                }
                
                if (!TcoShortState.TryParse(binary[0x4..0xA], out var tcoState))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse TCO state", nameof(TcoApi));
                    continue;
                }
                
                states.Add(new TcoState(tcoId, tcoState));
            }
        }
        
        return new ApiResult<IReadOnlyCollection<TcoState>>(true, states, "");
    }

    /// <summary>
    /// The record count is read from bytes 2 and 3 of the header. The method reports whether the
    /// buffer holds that many records of recordSize bytes after the 4-byte header.
    /// </summary>
    private static bool TryGetRecordCount(byte[] data, int recordSize, out int count)
    {
        count = 0;
        // Null data or a buffer shorter than the header gives false with count 0.
        if (data == null || data.Length < 0x4)
        {
            return false;
        }
        count = RubezhBitConverter.ToUInt16(data, 0x2);
        // For example, a count of 3 with 12-byte records needs at least 40 bytes. When the buffer
        // is too short, false is returned, but count still holds the header value.
        return data.Length >= 0x4 + count * recordSize;
    }
}
