/*
 * Exposes one device's settings, events, identifiers, version and clock over the shared request
 * channel. Every method follows the same path: log the call, ask the request builder (bound to one
 * serial number) for a request, send it through the shared RubezhApi, then turn the response into
 * an ApiResult. Read methods slice the payload and hand it to a model's TryParse or decode it
 * inline, while write methods only check that the send succeeded. The builder and the shared API
 * object are the only state, so this class needs its calls in no particular order. Send and parse
 * failures are logged and returned as failed results.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.api.models.responses;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.helpers;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.device_api
{
    /// <summary>
    /// Every settings group has a Get/Set pair with an identical shape, so a new group is added by
    /// copying a pair and changing the builder call, the model type and the log text.
    /// </summary>
    internal class BcpApi
    {
        /// <summary>
        /// Every request from this class goes through this shared object, so concurrency and
        /// transport behaviour are decided there, not here.
        /// </summary>
        private readonly RubezhApi _rubezhApi;
        private readonly ILogger _logger;
        /// <summary>
        /// Bound to the device serial number once, in the constructor; every request this class
        /// sends is built by it, so all calls address the same device.
        /// </summary>
        private BcpRequestBuilder _requestBuilder;

        /// <summary>
        /// The serial number is not stored here; it only reaches the request builder, which is the
        /// one place requests get their device address.
        /// </summary>
        public BcpApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
        {
            _rubezhApi = rubezhApi;
            _logger = logger;
            _requestBuilder = new BcpRequestBuilder(serialNumber);
        }

        /// <summary>
        /// Read pattern shared by every Get*Data method: a send failure and a parse failure are
        /// separate branches, and each returns a failed result with a default value instead of
        /// throwing.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpAccessData>> GetAccessData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting access data", "BcpApi");

            var request = _requestBuilder.BuildGetAccessDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get access data. Error: {1}", "BcpApi", response.Error);
                // A send failure is handed to CreateFrom together with the transport response,
                // while the parse-failure branch below builds its own message text; callers can
                // get different error texts from the two cases.
                return ApiResult<RubezhBcpAccessData>.CreateFrom(default, response);
            }

            // The first three payload bytes are not part of the access settings and are skipped
            // before parsing. The same three-byte offset applies to every settings read in this
            // class. A parse failure is reported as a failed result.
            if (!RubezhBcpAccessData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse access data", "BcpApi");
                return new ApiResult<RubezhBcpAccessData>(false, default, "Failed to parse access data");
            }
            
            return new ApiResult<RubezhBcpAccessData>(true, data);
        }
        
        /// <summary>
        /// Write pattern shared by every Set*Data method: the model is encoded by the request
        /// builder, and success depends only on the send result; the response payload is not read
        /// or checked.
        /// </summary>
        internal async Task<ApiResult> SetAccessData(RubezhBcpAccessData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up access data", "BcpApi");
            
            var request = _requestBuilder.BuildSetAccessDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set access data. Error: {1}", "BcpApi", response.Error);
                // The failed send response is passed to CreateFrom as it stands; on success a new
                // successful result is created instead of reusing the response.
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Same read pattern as access data, with the printer model parsing from the fourth payload
        /// byte onward.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpPrinterData>> GetPrinterData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting printer data", "BcpApi");
            
            var request = _requestBuilder.BuildGetPrinterDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get printer data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpPrinterData>.CreateFrom(default, response);
            }
            
            // As in GetAccessData, TryParse never sees the first three payload bytes; a payload of
            // exactly three bytes gives it an empty slice.
            if (!RubezhBcpPrinterData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse printer data", "BcpApi");
                return new ApiResult<RubezhBcpPrinterData>(false, default, "Failed to parse printer data");
            }
            
            return new ApiResult<RubezhBcpPrinterData>(true, data);
        }
        
        /// <summary>
        /// Writes the printer settings; whatever the device returns beyond a successful send is
        /// ignored.
        /// </summary>
        internal async Task<ApiResult> SetPrinterData(RubezhBcpPrinterData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up printer data", "BcpApi");
            
            var request = _requestBuilder.BuildSetPrinterDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set printer data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Reads the PC settings group with the same send, skip-three-bytes and TryParse sequence.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpPcData>> GetPcData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting PC data", "BcpApi");
            
            var request = _requestBuilder.BuildGetPcDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get PC data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpPcData>.CreateFrom(default, response);
            }
            
            if (!RubezhBcpPcData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse PC data", "BcpApi");
                return new ApiResult<RubezhBcpPcData>(false, default, "Failed to parse PC data");
            }
            
            return new ApiResult<RubezhBcpPcData>(true, data);
        }
        
        /// <summary>
        /// Writes the PC settings group; the byte layout of the request comes from the builder.
        /// </summary>
        internal async Task<ApiResult> SetPcData(RubezhBcpPcData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up PC data", "BcpApi");
            
            var request = _requestBuilder.BuildSetPcDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set PC data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// The log lines for this group say "SU lines" and "SU data" while the types are named
        /// RNet, so a log search has to use that wording.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpRNetData>> GetRNetData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting SU lines data", "BcpApi");
            
            var request = _requestBuilder.BuildGetRNetDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get SU lines data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpRNetData>.CreateFrom(default, response);
            }
            
            // A parse failure here gives the message "Failed to parse SU data" rather than using
            // the RNet name.
            if (!RubezhBcpRNetData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse SU data", "BcpApi");
                return new ApiResult<RubezhBcpRNetData>(false, default, "Failed to parse SU data");
            }
            
            return new ApiResult<RubezhBcpRNetData>(true, data);
        }
        
        /// <summary>
        /// Writes the RNet settings; the log text again uses the "SU lines" wording.
        /// </summary>
        internal async Task<ApiResult> SetRNetData(RubezhBcpRNetData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up SU lines data", "BcpApi");
            
            var request = _requestBuilder.BuildSetRNetDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set SU lines data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Reads the ethernet settings group; as with the other groups, the first three payload
        /// bytes are dropped before parsing.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpEthernetData>> GetEthernetData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting ethernet data", "BcpApi");
            
            var request = _requestBuilder.BuildGetEthernetDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get ethernet data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpEthernetData>.CreateFrom(default, response);
            }
            
            if (!RubezhBcpEthernetData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse ethernet data", "BcpApi");
                return new ApiResult<RubezhBcpEthernetData>(false, default, "Failed to parse ethernet data");
            }
            
            return new ApiResult<RubezhBcpEthernetData>(true, data);
        }
        
        /// <summary>
        /// Writes the ethernet settings; only the send result is checked, so there is no read-back
        /// to confirm the values took effect.
        /// </summary>
        internal async Task<ApiResult> SetEthernetData(RubezhBcpEthernetData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up ethernet data", "BcpApi");
            
            var request = _requestBuilder.BuildSetEthernetDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set ethernet data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }

        /// <summary>
        /// The user data group is carried by the RubezhBcpUserIdRecordData model, both in this read
        /// and in the matching write.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpUserIdRecordData>> GetUserData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting user data", "BcpApi");
        
            var request = _requestBuilder.BuildGetUserDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get user data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpUserIdRecordData>.CreateFrom(default, response);
            }
            
            if (!RubezhBcpUserIdRecordData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse user data", "BcpApi");
                return new ApiResult<RubezhBcpUserIdRecordData>(false, default, "Failed to parse user data");
            }
            
            return new ApiResult<RubezhBcpUserIdRecordData>(true, data);
        }
        
        /// <summary>
        /// Writes the user record model built by the caller; the encoding is left to the request
        /// builder.
        /// </summary>
        internal async Task<ApiResult> SetUserData(RubezhBcpUserIdRecordData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up user data", "BcpApi");
            
            var request = _requestBuilder.BuildSetUserDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set user data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Reads the extra settings group with the same three-byte skip before parsing.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpExtraData>> GetExtraData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting extra data", "BcpApi");
            
            var request = _requestBuilder.BuildGetExtraDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get extra data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpExtraData>.CreateFrom(default, response);
            }
            
            if (!RubezhBcpExtraData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse extra data", "BcpApi");
                return new ApiResult<RubezhBcpExtraData>(false, default, "Failed to parse extra data");
            }
            
            return new ApiResult<RubezhBcpExtraData>(true, data);
        }
        
        /// <summary>
        /// Writes the extra settings group; failure comes only from the send.
        /// </summary>
        internal async Task<ApiResult> SetExtraData(RubezhBcpExtraData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up extra data", "BcpApi");
            
            var request = _requestBuilder.BuildSetExtraDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set extra data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Reads the forcing pin code settings; parsing starts after the three skipped bytes, as
        /// with every other group.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpForcingPinCodeData>> GetForcingPinCodeData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting forcing pin code data", "BcpApi");
            
            var request = _requestBuilder.BuildGetForcingPinCodeDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get forcing pin code data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpForcingPinCodeData>.CreateFrom(default, response);
            }
            
            if (!RubezhBcpForcingPinCodeData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse forcing pin code data", "BcpApi");
                return new ApiResult<RubezhBcpForcingPinCodeData>(false, default, "Failed to parse forcing pin code data");
            }
            
            return new ApiResult<RubezhBcpForcingPinCodeData>(true, data);
        }
        
        /// <summary>
        /// Writes the forcing pin code settings through the builder; the response content is not
        /// examined.
        /// </summary>
        internal async Task<ApiResult> SetForcingPinCodeData(RubezhBcpForcingPinCodeData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up forcing pin code data", "BcpApi");
            
            var request = _requestBuilder.BuildSetForcingPinCodeDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set forcing pin code data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Reads the common settings group following the shared read pattern.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpCommonData>> GetCommonData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting common data", "BcpApi");
            
            var request = _requestBuilder.BuildGetCommonDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get common data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpCommonData>.CreateFrom(default, response);
            }
            
            if (!RubezhBcpCommonData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse common data", "BcpApi");
                return new ApiResult<RubezhBcpCommonData>(false, default, "Failed to parse common data");
            }
            
            return new ApiResult<RubezhBcpCommonData>(true, data);
        }
        
        /// <summary>
        /// Writes the common settings group following the shared write pattern.
        /// </summary>
        internal async Task<ApiResult> SetCommonData(RubezhBcpCommonData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up common data", "BcpApi");
            
            var request = _requestBuilder.BuildSetCommonDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set common data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Reads the network settings group; like the others, it needs at least three payload bytes
        /// before the slice is taken.
        /// </summary>
        internal async Task<ApiResult<RubezhBcpNetworkData>> GetNetworkData(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting network data", "BcpApi");
            
            var request = _requestBuilder.BuildGetNetworkDataRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get network data. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhBcpNetworkData>.CreateFrom(default, response);
            }
            
            if (!RubezhBcpNetworkData.TryParse(response.Result.Data[3..], out var data))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse network data", "BcpApi");
                return new ApiResult<RubezhBcpNetworkData>(false, default, "Failed to parse network data");
            }
            
            return new ApiResult<RubezhBcpNetworkData>(true, data);
        }
        
        /// <summary>
        /// Writes the network settings group; a successful send is the only success condition.
        /// </summary>
        internal async Task<ApiResult> SetNetworkData(RubezhBcpNetworkData data, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up network data", "BcpApi");
            
            var request = _requestBuilder.BuildSetNetworkDataRequest(data);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set network data. Error: {1}", "BcpApi", response.Error);
                return ApiResult.CreateFrom(response);
            }
            
            return new ApiResult(true);
        }

        /// <summary>
        /// Liveness probe that reuses the version request but ignores its payload, so reachability
        /// alone decides the result; it logs at Trace rather than Debug.
        /// </summary>
        internal async Task<ApiResult> Heartbeat(CancellationToken token)
        {
            _logger.LogTrace(Driver.LogId, "[{0}] Heartbeat", "BcpApi");

            var request = _requestBuilder.BuildGetVersionRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                // The failure message names the version request because that is the request this
                // probe actually sends.
                _logger.LogError(Driver.LogId, "[{0}] Failed to get version. Error: {1}", "BcpApi", response.Error);
            }
            
            // Unlike the other methods, success and failure both go through CreateFrom with the
            // raw response, so no new result is built on success.
            return ApiResult.CreateFrom(response);
        }

        /// <summary>
        /// The version payload is read from byte zero, with no three-byte skip like the settings
        /// reads.
        /// </summary>
        internal async Task<ApiResult<RubezhVersionInfo>> GetVersion(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting version", "BcpApi");
            
            var request = _requestBuilder.BuildGetVersionRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get version. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhVersionInfo>.CreateFrom(default, response);
            }
            
            // Bytes 0 and 1 form the main version and bytes 2 and 3 the extended one; a payload
            // shorter than four bytes makes the indexing throw, and the catch turns that, or any
            // throw from the version types, into a failed result.
            try
            {
                var version = new RubezhVersion(response.Result.Data[0], response.Result.Data[1]);
                var extendedVersion = new RubezhVersion(response.Result.Data[2], response.Result.Data[3]);
                var versionInfo = new RubezhVersionInfo(version, extendedVersion);
                
                return new ApiResult<RubezhVersionInfo>(true, versionInfo);
            }
            catch (Exception e)
            {
                _logger.LogError(Driver.LogId, e, "[{0}] Failed to get version", "BcpApi");
                return new ApiResult<RubezhVersionInfo>(false, default, "Failed to get version");
            }
        }
        
        /// <summary>
        /// The offset is passed to the builder to select where the read starts; the token reaches
        /// this parameter through EnumeratorCancellation, so a token given with WithCancellation on
        /// the enumerable also cancels the send.
        /// </summary>
        internal async IAsyncEnumerable<ApiResult<RubezhEvents>> GetEvents(ushort offset, [EnumeratorCancellation]CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting events", "BcpApi");
            
            var request = _requestBuilder.BuildGetEventsRequest(offset);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get events. Error: {1}", "BcpApi", response.Error);
                // A failed send yields exactly one failed item and then ends the sequence, so
                // callers must check each item rather than just counting items.
                yield return ApiResult<RubezhEvents>.CreateFrom(default, response);
                yield break;
            }

            // The return-code checks run only after a successful send. "No new records" ends the
            // sequence with no items at all, so an empty enumeration means nothing new and is not
            // an error.
            if (response.Result.ReturnCode == Protocol.ReturnCodes.NONEWPROTOCOLRECORDS)
            {
                yield break;
            }
            
            // A missing licence is reported as one failed item with its own message, even though
            // the send itself succeeded.
            if (response.Result.ReturnCode == Protocol.ReturnCodes.PROTOCOLLICENCEMISSING)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get events. Error: License missing", "BcpApi");
                yield return new ApiResult<RubezhEvents>(false, default, "License missing");
                yield break;
            }
            
            var data = response.Result.Data;
            
            // The payload starts with a two-byte position decoded by RubezhBitConverter, then a
            // one-byte record count, then the records.
            var position = RubezhBitConverter.ToUInt16(data[..2], 0);
            var count = data[2];
            // Records are 26 bytes each, starting at byte 3; with a count of 2 they are the slices
            // 3..29 and 29..55, so the payload must hold at least 55 bytes.
            foreach (int i in Enumerable.Range(0, count))
            {
                int start = 3 + i * 26;

                // A record that fails to parse is skipped with a warning, so the number of items
                // yielded can be lower than the count byte.
                if (!RubezhEvent.TryParse(data[start..(start+26)], out var ev))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse event", "BcpApi");
                    continue;
                }
                
                // Each yielded item pairs one event with the same batch position read from the
                // header, not with a per-record position.
                yield return new ApiResult<RubezhEvents>(true, new RubezhEvents(position, ev));
            }
        }
        
        /// <summary>
        /// The identifier payload is parsed whole, with no skipped prefix.
        /// </summary>
        internal async Task<ApiResult<RubezhCard>> GetIdentifier(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting identifier", "BcpApi");
            
            var request = _requestBuilder.BuildGetIdentifierRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get identifier. Error: {1}", "BcpApi", response.Error);
                return ApiResult<RubezhCard>.CreateFrom(default, response);
            }
            
            if (!RubezhCard.TryParse(response.Result.Data, out var eventData))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse card", "BcpApi");
                // Both a parse failure and the NOT card type below return "Unknown card type", so
                // callers cannot tell the two cases apart from the message alone.
                return new ApiResult<RubezhCard>(false, default, "Unknown card type");
            }
            
            // A payload that parses but yields the NOT identifier type is still treated as a
            // failure and not returned as a card.
            if (eventData.CardType == RubezhCard.IdentifierType.NOT)
            {
                _logger.LogError(Driver.LogId, "[{0}] Unknown card type", "BcpApi");
                return new ApiResult<RubezhCard>(false, default, "Unknown card type");
            }
            
            return new ApiResult<RubezhCard>(true, eventData);
        }
        
        /// <summary>
        /// The list capacity of 8 is only a starting size; the list grows to whatever count the
        /// device reports.
        /// </summary>
        public async Task<ApiResult<IReadOnlyCollection<RubezhEvent>>> GetBufferedIdentifiers(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting buffered identifiers", "BcpApi");
            
            var events = new List<RubezhEvent>(8);
            
            var request = _requestBuilder.BuildGetBufferedIdentifiersRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get buffered identifiers. Error: {1}", "BcpApi", response.Error);
                // A failed send gives a null collection, not an empty one, so callers must check
                // Success before using the value.
                return ApiResult<IReadOnlyCollection<RubezhEvent>>.CreateFrom(null, response);
            }
            
            var data = response.Result.Data;
            
            // Here the count is the first byte and 25-byte records start at byte 1, unlike
            // GetEvents (26-byte records from byte 3); both layouts are still parsed by
            // RubezhEvent.TryParse.
            var count = data[0];
            foreach (int i in Enumerable.Range(0, count))
            {
                // With a count of 3 the slices are 1..26, 26..51 and 51..76; records that fail to
                // parse are skipped, so the list can be shorter than the count.
                int start = 1 + i * 25;

                if (!RubezhEvent.TryParse(data[start..(start+25)], out var ev))
                {
                    _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse event", "BcpApi");
                    continue;
                }
                
                events.Add(ev);
            }
            
            return new ApiResult<IReadOnlyCollection<RubezhEvent>>(true, events);
        }

        /// <summary>
        /// Device time is a 32-bit count of seconds from a fixed epoch; the failure log does not
        /// include the transport error text.
        /// </summary>
        public async Task<ApiResult<DateTime>> GetTime(CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Getting time", "BcpApi");

            var request = _requestBuilder.BuildGetTimeRequest();
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get time", "BcpApi");
                return ApiResult<DateTime>.CreateFrom(default, response);
            }

            // BitConverter uses the host's byte order, unlike the RubezhBitConverter used in
            // GetEvents, and only the first four payload bytes are read.
            var seconds = BitConverter.ToUInt32(response.Result.Data[..4].ToArray());
            // The epoch is built with unspecified kind, so the result carries no time zone; a
            // value of 86400 gives exactly one day after the epoch, and 3600 gives 01:00 on the
            // epoch day.
            DateTime dateTime = new DateTime(2000, 1, 1, 0, 0, 0);
            dateTime = dateTime.AddSeconds(seconds);

            return new ApiResult<DateTime>(true, dateTime);
        }

        /// <summary>
        /// How the date is encoded is left to the builder; on failure a fixed message replaces the
        /// transport's error, which is not forwarded.
        /// </summary>
        public async Task<ApiResult> SetTime(DateTime date, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up time. Time: {1}", "BcpApi", date);
            
            var request = _requestBuilder.BuildSetTimeRequest(date);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to set time", "BcpApi");
                return new ApiResult(false, "Failed to set time");
            }
            
            return new ApiResult(true);
        }
        
        /// <summary>
        /// Uses its own builder request, separate from SetTime's, but has the same result handling:
        /// a fixed failure message and no read of the response payload.
        /// </summary>
        public async Task<ApiResult> SyncTime(DateTime date, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Time synchronization. Time: {1}", "BcpApi", date);
            
            var request = _requestBuilder.BuildSyncTimeRequest(date);
            var response = await _rubezhApi.SendRequest(request, token);
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to synchronize time", "BcpApi");
                return new ApiResult(false, "Failed to synchronize time");
            }
            
            return new ApiResult(true);
        }
        
        
    }
}
