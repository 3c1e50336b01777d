/*
 * Reads, writes and polls SU hardware records on a Rubezh device. It turns each call into a
 * request from one of two builders bound to a single serial number and sends it through the shared
 * RubezhApi. Every call checks failures in the same order: first a transport failure, whose error
 * is carried into the result, then a nonzero device return code, which becomes a generic failure
 * message. List reads page through the device one record per request, feeding the two trailing
 * bytes of each reply back as the index for the next request until the device answers with the
 * end-of-list code. Config records become typed SU models according to their leading hardware type
 * byte, while state replies are split into a three-byte hardware id and a fourteen-byte net device
 * state.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.models;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.Extensions.Logging;
using BitConverter = System.BitConverter;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class SuApi
{
    private readonly RubezhApi              _rubezhApi;
    private readonly ILogger                _logger;
    /// <summary>
    /// Builds the list, create, change and delete requests used by the config methods.
    /// </summary>
    private          SuRequestBuilder       _requestBuilder;
    /// <summary>
    /// Builds the single-state and changed-state list requests used by GetState and
    /// GetChangedStates.
    /// </summary>
    private          SuStateRequestBuilder  _stateRequestBuilder;

    /// <summary>
    /// The serial number goes to both builders, so every request built by this instance uses the
    /// same serial number.
    /// </summary>
    public SuApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger = logger;
        _requestBuilder = new SuRequestBuilder(serialNumber);
        _stateRequestBuilder = new SuStateRequestBuilder(serialNumber);
    }

    /// <summary>
    /// Streams one result per SU record instead of collecting them, so a caller can act on each
    /// device as it arrives. A failure is yielded as a final unsuccessful item and ends the stream,
    /// while reaching the end of the list ends it with no extra item. The EnumeratorCancellation
    /// attribute lets a token supplied through WithCancellation reach this method.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<RubezhSu>> GetConfig([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting hardware devices", nameof(SuApi));

        // 0xFFFF is the index sent with the first request; every later request sends the index
        // read from the previous reply.
        ushort lastIndex = 0xFFFF;

        while (true)
        {
            // Checked before each request, so cancelling between records throws
            // OperationCanceledException out of the enumeration rather than yielding a failed
            // item.
            token.ThrowIfCancellationRequested();
            var request = _requestBuilder.BuildListRequest(lastIndex);
            _logger.LogTrace(Driver.LogId, "[{0}] Getting hardware device. Index: {1}", nameof(SuApi), lastIndex);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get hardware device. Error: {1}", nameof(SuApi), response.Error);
                // The transport error is carried into the yielded item, and paging stops because
                // no next index was received.
                yield return ApiResult<RubezhSu>.CreateFrom(null, response);
                break;
            }
            // The end-of-list code is the normal exit and yields nothing, so a device with no SU
            // records produces an empty stream.
            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Hardware devices has been got", nameof(SuApi));
                break;
            }
            if (response.Result.ReturnCode != 0)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get hardware device. Code: {1}", nameof(SuApi), response.Result.ReturnCode);
                yield return new ApiResult<RubezhSu>(false, null, "Failed to get hardware device");
                break;
            }

            // Reply layout is two leading bytes that are skipped, then the SU record, then a
            // two-byte next index, so data needs at least four bytes for these ranges.
            var data = response.Result.Data;
            var id = data[2..^2];
            // Read in host byte order; for example, trailing bytes 0x05 0x00 give index 5 on a
            // little-endian machine, and that index goes into the next request.
            lastIndex = BitConverter.ToUInt16(data[^2..]);
            // The record's first byte is taken as the hardware type, which picks the parser below.
            var rt = (RubegHardwareTypes)id[0];
            // Types with their own model use that model's TryParse, and the rest fall back to the
            // base RubezhSu parser; an unlisted type and a failed parse both give null.
            RubezhSu? device = rt switch
                               {
                                   RubegHardwareTypes.BCP => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.BRA03 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SK01 => RubezhSuSk01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCTRAIN01 => RubezhSuNcTrain01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.UPS07 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.CRD02 => RubezhSuCrd02.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCLB01 => RubezhSuNclb01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCED01 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCTRAIN02 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCCRD01 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.CRD02K => RubezhSuCrd02K.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PUO02 => RubezhSuPuo02.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PU02 => RubezhSuPu02.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.BIS01 => RubezhSuBis01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCTRAIN03 => RubezhSuNcTrain03.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCTRAIN04 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKAU01 => RubezhSuSkau01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKUSK01R => RubezhSuSkusk01R.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PU03 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.BOS250 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.MICROS102 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PPO01 => RubezhSuPpo01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKUP01 => RubezhSuSkup01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PPD01 => RubezhSuPpd01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKAS01 => RubezhSuSkas01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCED02 => RubezhSuNced02.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKVA01 => RubezhSuSkva01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.R020 => RubezhSuR020.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.DKTP => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PUO03 => RubezhSuPuo03.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKU01 => RubezhSuSku01.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKASH => RubezhSuSkash.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PPKPRUBICON => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.BIU => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KA2RUBICON => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKKB => RubezhSuSkkb.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.MBPSD01 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.MBPKR03 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.MBPDU01 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KD2RUBICON => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKPI01 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KA1RUBICONMICRO => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KA2RUBICONMINI => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.CONTACTID => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KRLADOGA => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.PUO03R => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.TENZOM => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KA1ADAPTER => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NEVOD => RubezhSuNevod.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.UPS08 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KA2 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKAU03 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.KA3 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.ATBI01 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.BREX => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCED06 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.OMEGAPRISMA => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.OMEGAIMPULS => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKAS06 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.NCTRAIN01_16 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.IDPKR01D => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.BIS02 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.MICROS101 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SKAS06MODULE => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.MBPSF04 => RubezhSu.TryParse(id, out var h) ? h : null,
                                   RubegHardwareTypes.SHKU => RubezhSu.TryParse(id, out var h) ? h : null,
                                   _ => null,
                               };
            // One unparsable record stops the whole enumeration rather than being skipped, so
            // records after it are not read.
            if (device is null)
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse hardware. HardwareType: {1}", nameof(SuApi), rt);
                yield return new ApiResult<RubezhSu>(false, null, "Failed to parse hardware");
                break;
            }

            // An empty message marks success, as in the other methods.
            yield return new ApiResult<RubezhSu>(true, device, "");
        }
    }

    /// <summary>
    /// Sends the record's bytes from GetRaw as a create request; success needs both a delivered
    /// reply and a zero return code.
    /// </summary>
    public async Task<ApiResult> CreateConfig(RubezhSu config, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating SU", nameof(SuApi));
        
        var payload = config.GetRaw();
        var request = _requestBuilder.BuildCreateRequest(payload);
        var response = await _rubezhApi.SendRequest(request, token);
        
        if(!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to create SU. Error: {1}", nameof(SuApi), response.Error);
            // CreateFrom keeps the transport's error so the caller sees why sending failed rather
            // than a generic message.
            return ApiResult.CreateFrom(response);
        }
        
        if(response.Result.ReturnCode != 0)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to create SU. Code: {1}", nameof(SuApi), response.Result.ReturnCode);
            return new ApiResult(false, "Failed to create SU");
        }
        
        return new ApiResult(true, "");
    }
    
    /// <summary>
    /// Same flow as CreateConfig but with a change request, so both rely on GetRaw producing the
    /// full record.
    /// </summary>
    public async Task<ApiResult> ChangeConfig(RubezhSu config, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Changing SU", nameof(SuApi));

        var payload = config.GetRaw();
        var request = _requestBuilder.BuildChangeRequest(payload);
        var response = await _rubezhApi.SendRequest(request, token);
        
        if(!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change SU. Error: {1}", nameof(SuApi), response.Error);
            return ApiResult.CreateFrom(response);
        }
        
        if(response.Result.ReturnCode != 0)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to change SU. Code: {1}", nameof(SuApi), response.Result.ReturnCode);
            return new ApiResult(false, "Failed to change SU");
        }
        
        return new ApiResult(true, "");
    }

    /// <summary>
    /// Removes the SU identified by hardwareId and treats an SU that is already absent as removed.
    /// </summary>
    public async Task<ApiResult> DeleteConfig(HardwareId hardwareId, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting SU. HardwareId: {1}", nameof(SuApi), hardwareId);

        var request = _requestBuilder.BuildDeleteRequest(hardwareId);
        var response = await _rubezhApi.SendRequest(request, token);
        
        if(!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete SU. Error: {1}", nameof(SuApi), response.Error);
            return ApiResult.CreateFrom(response);
        }
        
        // A not-found code means there is nothing to remove, so deletion counts as success and
        // deleting the same id twice succeeds both times.
        if(response.Result.ReturnCode == ReturnCodes.NOTFOUND)
            return new ApiResult(true, "");//No need to delete
        
        if(response.Result.ReturnCode != 0)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete SU. Code: {1}", nameof(SuApi), response.Result.ReturnCode);
            return new ApiResult(false, "Failed to delete SU");
        }
        
        return new ApiResult(true, "");
    }

    /// <summary>
    /// Queries one SU's state; the hardware id put into the result is the one parsed from the
    /// reply, not the id passed in.
    /// </summary>
    public async Task<ApiResult<SuState>> GetState(HardwareId id, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting hardware state", nameof(SuApi));

        var request = _stateRequestBuilder.BuildStateRequest(id);
        var response = await _rubezhApi.SendRequest(request, token);
        
        if(!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get hardware state. Error: {1}", nameof(SuApi), response.Error);
            // On failure the value is default, so callers must check success before reading it.
            return ApiResult<SuState>.CreateFrom(default!, response);
        }
        
        if (response.Result.ReturnCode != 0)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get hardware state. Code: {1}", nameof(SuApi), response.Result.ReturnCode);
            return new ApiResult<SuState>(false, default!, "Failed to get hardware state");
        }

        // Same offsets as each record of the changed-state list: a three-byte id followed by a
        // fourteen-byte state.
        var data = response.Result.Data;

        // Bytes 2 to 4 hold the hardware id, parsed from offset 0 of that three-byte slice.
        if (!HardwareId.TryParse(data[2..5], 0, out var hardwareId))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse hardware id", nameof(SuApi));
            return new ApiResult<SuState>(false, default!, "Failed to parse hardware id");
        }

        // Bytes 5 to 18 hold the net device state; unlike the changed-state list, a bad parse here
        // fails the whole call.
        if (!NetDeviceState.TryParse(data[5..19], out var deviceState))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse net device state", nameof(SuApi));
            return new ApiResult<SuState>(false, default!, "Failed to parse net device state");
        }

        var result = new SuState(hardwareId, deviceState);
        return new ApiResult<SuState>(true, result, "");
    }

    /// <summary>
    /// Collects all changed SU states into one list, paging the same way as GetConfig but returning
    /// only after the end-of-list code. A transport or return-code failure midway returns a failure
    /// with a null value and drops the states already gathered.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<SuState>>> GetChangedStates(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting changed hardware states", nameof(SuApi));
        
        // 16 is only the starting capacity; the list grows as records arrive.
        var states = new List<SuState>(16);
        
        ushort lastIndex = 0xFFFF;

        while (true)
        {
            // Checked before each request, so cancellation throws instead of returning a partial
            // list.
            token.ThrowIfCancellationRequested();
            
            var request = _stateRequestBuilder.BuildChangedStateListRequest(lastIndex);
            var response = await _rubezhApi.SendRequest(request, token);

            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed hardware states. Error: {1}", nameof(SuApi), response.Error);
                return ApiResult<IReadOnlyCollection<SuState>>.CreateFrom(null!, response);
            }

            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Changed hardware states has been got", nameof(SuApi));
                break;
            }

            if (response.Result.ReturnCode != 0)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed hardware states. Code: {1}", nameof(SuApi), response.Result.ReturnCode);
                return new ApiResult<IReadOnlyCollection<SuState>>(false, null!, "Failed to get changed hardware states");
            }

            var data = response.Result.Data;
            var buffer = data[2..5];
            // The index is read before parsing so that the continue statements below still move on
            // to the next record; if it were read after them, a bad record would be requested
            // again forever.
            lastIndex = BitConverter.ToUInt16(data[^2..]);
            
            // Unlike GetConfig, a record that fails to parse is logged and skipped, and paging
            // goes on.
            if(!HardwareId.TryParse(buffer, 0, out var hardwareId))
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse hardware id", nameof(SuApi));
                continue;
            }
            
            if (!NetDeviceState.TryParse(data[5..19], out var deviceState))
            {
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse net device state", nameof(SuApi));
                continue;
            }
            
            var state = new SuState(hardwareId, deviceState);
            states.Add(state);
        }

        // A successful empty list means no SU reported a changed state.
        return new ApiResult<IReadOnlyCollection<SuState>>(true, states, "");
    }
}
