/*
 * Registers fingerprints on a Hikvision access controller and reads them back, using two separate
 * channels. Create finds the device-side employee number for the person and opens one SDK
 * connection. It then sends one marshalled fingerprint struct per identifier and stops at the
 * first failure the device reports. Get instead posts a JSON search to an ISAPI endpoint.
 * Unmanaged buffers are released by deferred frees when their scopes end.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.lib.driver.utility;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.InteropServices;

namespace dralaria.driver.hikvision.acs.module.api;

internal class FingerPrintApi : BaseApi, IFingerPrintApi
{
    private readonly IHikvisionRepository _repository;

    public FingerPrintApi(IConnectionContext context, IHikvisionRepository repository, IStringLocalizer localizer, ILogger logger)
        : base(context, localizer, logger)
    {
        _repository = repository;
    }

    public async Task<ApiResult> Create(IEnumerable<Identifier<Finger>> identifiers, string personUid, IEnumerable<IReaderUnit> accessPoints, CancellationToken token)
    {
        // With no identifiers, this returns success without querying the repository or opening a
        // connection.
        if (identifiers.Any() == false) return ApiResult.Success();

        // The link maps the internal person uid to the device's employee number (OuterId), which
        // is written into every fingerprint struct.
        var link = await _repository.GetLink(c => c.PeopleLinks, _context.DeviceSerial, p => p.InnerId == personUid, token);
        if (link is null)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create finger prints. Person link not found: {uid}", nameof(FingerPrintApi), personUid);
            return ApiResult.Failure();
        }

        // The condition struct is copied to unmanaged memory. It must outlive the connection, and
        // it does: using-declarations dispose in reverse order, so the free runs after the
        // connection is disposed.
        MarshalUtils.GetSizedStruct(out NET_DVR_FINGER_PRINT_CFG_V50 pInBuffer);
        var pInBufferPtr = MarshalUtils.GetStructurePtr(ref pInBuffer);
        using var d = Defer.Make(() => Marshal.FreeHGlobal(pInBufferPtr));

        // The connection is set up with the condition buffer and its size. A null result means
        // setup failed, and nothing is sent.
        using var connection = setupConnection(2184u, pInBufferPtr, pInBuffer.dwSize);
        if (connection is null)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create finger prints. Connection setup result is null.", nameof(FingerPrintApi));
            return ApiResult.Failure();
        }

        // Reader numbers are later used directly as indexes into the 512-entry reader-enable
        // array.
        var readers = accessPoints.Select(ap => ap.Number).ToArray();
        foreach (var id in identifiers)
        {
            var hikFP = await createHikFP(id, link.OuterId, readers, token);
            MarshalUtils.SetStructSize(ref hikFP);
            var hikFingerPtr = MarshalUtils.GetStructurePtr(ref hikFP);
            using var freeHikFinger = Defer.Make(() => Marshal.FreeHGlobal(hikFingerPtr));

            // Non-DATA callbacks are skipped. The first DATA callback decides the outcome for this
            // fingerprint, and the break moves on to the next identifier.
            await foreach (var callback in connection.SendAndWaitCallback(hikFingerPtr, hikFP.dwSize, LongCfgSendDataTypesEnum.ACS_SEND_DATA, token))
            {
                if (callback.DwType == NetSDKCallbackTypesEnum.DATA)
                {
                    var fingerPrintStatus = MarshalUtils.GetStructure<NET_DVR_FINGER_PRINT_STATUS_V50>(callback.LpBuffer);
                    // A failed status aborts the whole batch. Identifiers sent earlier in the loop
                    // are not undone.
                    if (fingerPrintStatus.byTotalStatus.ToBool() == false)
                    {
                        var error = fingerPrintStatus.byErrorMsg.ByteArrayToString();
                        _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create finger print. Uid: {uid}. Serial: {serial}. Error: {error}", nameof(FingerPrintApi), id.Uid, _context.DeviceSerial, error);
                        return ApiResult.Failure();
                    }
                    break;
                }
            }
        }
        return ApiResult.Success();
    }

    public ApiResult<FingerPrintItem[]> Get(string employeeNo, CancellationToken token)
    {
        var body = new FingerPrintCondWrapper()
        {
            FingerPrintCond = new()
            {
                SearchID = Guid.NewGuid().ToString("N"),
                EmployeeNo = employeeNo
            }
        };

        var result = ISAPIPutOrPost<FingerPrintCondWrapper, FingerPrintInfoWrapper>("POST /ISAPI/AccessControl/FingerPrintUpload?format=json", body, token);
        if (result.IsSuccess == false)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get user fingerprints. EmployeeNo: {number}. Serial: {serial}", nameof(FingerPrintApi), employeeNo, _context.DeviceSerial);
            return ApiResult<FingerPrintItem[]>.Failure();
        }

        // The NoFP status is treated as a successful empty result rather than as an error.
        if (result.Data.FingerPrintInfo.Status == FingerSearchStatus.NoFP)
        {
            _logger.LogDebug(DriverConsts.LogId, "[{0}] No fingerprints found. EmployeeNo: {number}. Serial: {serial}", nameof(FingerPrintApi), employeeNo, _context.DeviceSerial);
            return ApiResult.Success(Array.Empty<FingerPrintItem>());
        }
        return ApiResult.Success(result.Data.FingerPrintInfo.FingerPrintList.ToArray());
    }

    private async ValueTask<NET_DVR_FINGER_PRINT_CFG_V50> createHikFP(Identifier<Finger> id, string employeeNo, IEnumerable<int> readers, CancellationToken token)
    {
        // The template must fit the fixed 768-byte buffer, because Array.Copy throws if data is
        // longer than the destination.
        var finger = await id.Id.Resource.GetBinaryAsync(token);
        var data = finger.ToArray();

        var hikFP = new NET_DVR_FINGER_PRINT_CFG_V50
        {
            byFingerData = new byte[768],
            dwFingerPrintLen = (uint)data.Length,
            byEnableCardReader = new ByteToValidEnum[512],
            byEmployeeNo = employeeNo.StringToByteArray(32u),
            byFingerPrintID = (FingerPrintIDEnum)(byte)id.Id.Index,
            byFingerType = FingerTypeEnum.NORMAL
        };
        Array.Copy(data, hikFP.byFingerData, data.Length);

        // Each reader number r enables slot r. For example, readers {1, 3} mark indexes 1 and 3
        // valid and leave the other slots at their default. Numbers outside 0..511 throw
        // IndexOutOfRangeException.
        foreach (var r in readers) hikFP.byEnableCardReader[r] = ByteToValidEnum.Valid;
        return hikFP;
    }
}
