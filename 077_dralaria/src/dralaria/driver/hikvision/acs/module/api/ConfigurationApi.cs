/*
 * Reads and writes the configuration of a Hikvision access controller through the native SDK and
 * its ISAPI HTTP interface. The session user id, device serial and device abilities all come from
 * the shared connection context. Downloads walk doors with their readers, then alarm inputs,
 * outputs and case sensors, and stream each as a tree of ApiUnit nodes. Every upload follows read,
 * merge, write: a private get helper fetches the current native struct, the settings are merged
 * into it, and the result is marshalled to unmanaged memory and sent back with
 * NET_DVR_SetDVRConfig. Reader uploads also set the verify-method week plan first and, where
 * supported, anti-passback over ISAPI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using dralaria.boilerplate.common;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.acs.module.api;

/// <summary>
/// Most SDK or ISAPI failures are logged with the SDK's last error and the device serial and
/// returned as ApiResult failures. Only the download iterator and the anti-passback helper throw
/// instead.
/// </summary>
internal class ConfigurationApi : BaseApi, IConfigurationApi
{
    public ConfigurationApi(IConnectionContext context, IStringLocalizer localizer, ILogger logger) : base(context, localizer, logger)
    {
    }
    
    /// <summary>
    /// This is an iterator, so nothing runs until the caller enumerates it, and the cancellation
    /// check happens on the first MoveNext. On any failed read it yields one failure result and
    /// throws CoreException on the next MoveNext. A consumer that stops at the failure result never
    /// sees the exception. Units already yielded stay with the caller.
    /// </summary>
    public IEnumerable<ApiResult<ApiUnit>> DownloadConfiguration(CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // Downloading doors and readers
        for (var doorNum = 1; doorNum <= _context.DeviceAbilities.DoorsCount; doorNum++)
        {
            // Doors are numbered from 1 up to DoorsCount inclusive, and that number goes straight
            // to the SDK and into the unit.
            var doorCfgResult = getDoorConfig(doorNum, token);
            if (!doorCfgResult.IsSuccess)
            {
                yield return ApiResult<ApiUnit>.Failure();
                throw new CoreException("Configuration download failed", CoreError.Unexpected);
            }
            
            // Readers are numbered consecutively across doors, starting at 1. With ReadersPerDoor
            // = 2, door 1 gets readers 1–2 and door 3 gets firstNum = (3-1)*2+1 = 5, so readers 5
            // and 6.
            var firstNum = (doorNum - 1) * _context.DeviceAbilities.ReadersPerDoor + 1;
            var readerUnits = new List<ApiUnit>();
            for (var i = firstNum; i < firstNum + _context.DeviceAbilities.ReadersPerDoor; i++)
            {
                var readerCfgResult = getReaderConfig(i, token);
                if (!readerCfgResult.IsSuccess)
                {
                    yield return ApiResult<ApiUnit>.Failure();
                    throw new CoreException("Configuration download failed", CoreError.Unexpected);
                }

                var readerUnit = readerCfgResult.Data.CreateUnit(i); 
                readerUnits.Add(readerUnit);
            }

            // The door unit is built only after every one of its readers has been read, so the
            // readers become its children and a door is never yielded half-filled.
            var doorUnit = doorCfgResult.Data.CreateUnit(doorNum, readerUnits);
            
            yield return ApiResult.Success(doorUnit);
        }

        // Downloading alarm inputs
        var inputUnits = new List<ApiUnit>();
        // Unlike doors, inputs use a zero-based index, passed unchanged to both the SDK read and
        // CreateUnit.
        for (var i = 0; i < _context.DeviceAbilities.InputsCount; i++)
        {
            var alarmInCfgResult = getInputConfig(i, token);
            if (!alarmInCfgResult.IsSuccess)
            {
                yield return ApiResult<ApiUnit>.Failure();
                throw new CoreException("Configuration download failed", CoreError.Unexpected);
            }

            var inputUnit = alarmInCfgResult.Data.CreateUnit(i);
            inputUnits.Add(inputUnit);
        }
        // With InputsCount = 0 no group unit is yielded at all, rather than an empty one.
        if (inputUnits.Count > 0)
        {
            // The display name comes from the localizer using the lower-cased key. The upper-case
            // string is kept as the unit's type identifier, and the group has no settings of its
            // own.
            var inputParentUnit = new ApiUnit(_localizer["AX_HIKVISION_ACS_INPUTS".ToLower()], "AX_HIKVISION_ACS_INPUTS", new Dictionary<string, dynamic>(), inputUnits);
            yield return ApiResult.Success(inputParentUnit);
        }
        
        // Downloading alarm outputs
        var outputUnits = new List<ApiUnit>();
        // Outputs follow the same zero-based, read-then-group pattern as inputs.
        for (var i = 0; i < _context.DeviceAbilities.OutputsCount; i++)
        {
            var alarmOutCfgResult = getOutputConfig(i, token);
            if (!alarmOutCfgResult.IsSuccess)
            {
                yield return ApiResult<ApiUnit>.Failure();
                throw new CoreException("Configuration download failed", CoreError.Unexpected);
            }

            var outputUnit = alarmOutCfgResult.Data.CreateUnit(i);
            outputUnits.Add(outputUnit);
        }
        
        if (outputUnits.Count > 0)
        {
            var outputParentUnit = new ApiUnit(_localizer["AX_HIKVISION_ACS_OUTPUTS".ToLower()], "AX_HIKVISION_ACS_OUTPUTS", new Dictionary<string, dynamic>(), outputUnits);
            yield return ApiResult.Success(outputParentUnit);
        }
        
        // Downloading cases
        var caseUnits = new List<ApiUnit>();
        // Case sensors are not read from the device. Their units are built purely from
        // CaseSensorsCount, each holding only its zero-based index as param_number and no
        // children.
        for (var i = 0; i < _context.DeviceAbilities.CaseSensorsCount; i++)
        {
            var settings = new Dictionary<string, dynamic>
            {
                {"param_number", i}
            };
            var caseModel = new ApiUnit(_localizer["AX_HIKVISION_ACS_CASE".ToLower()], "AX_HIKVISION_ACS_CASE", settings, Array.Empty<ApiUnit>());
            caseUnits.Add(caseModel);
        }

        if (caseUnits.Count > 0)
        {
            var casesParentUnit = new ApiUnit(_localizer["AX_HIKVISION_ACS_CASES".ToLower()], "AX_HIKVISION_ACS_CASES", new Dictionary<string, dynamic>(), caseUnits);
            yield return ApiResult.Success(casesParentUnit);
        }
    }

    /// <summary>
    /// Reads the device configuration struct to get the model name, and pairs it with the version
    /// of the locally loaded SDK library.
    /// </summary>
    public ApiResult<ControllerInfo> GetControllerInfo(CancellationToken token)
    {
        token.ThrowIfCancellationRequested();
        
        // The struct's dwSize is passed as the buffer length in the SDK call below, so the struct
        // has to carry its size before it is marshalled.
        MarshalUtils.GetSizedStruct<NET_DVR_DEVICECFG_V50>(out var deviceStruct);
        var deviceCfgPointer = MarshalUtils.GetStructurePtr(ref deviceStruct);
        // The deferred free runs when the method exits, on the failure return as well as on
        // success.
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(deviceCfgPointer));

        uint dwReturned = 0;
        if (!HikSDK.NET_DVR_GetDVRConfig(_context.UserId, SDKConsts.NET_DVR_GET_DEVICECFG_V50, 0, deviceCfgPointer, deviceStruct.dwSize,
                ref dwReturned))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId,
                "[{0}] Failed to get controller configuration. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), error,
                _context.DeviceSerial);
            return ApiResult<ControllerInfo>.Failure();
        }

        var deviceCfg = MarshalUtils.GetStructure<NET_DVR_DEVICECFG_V50>(deviceCfgPointer);
        
        // The version reported here comes from the SDK library in this process, not from the
        // controller.
        var sdkVersion = HikSDK.NET_DVR_GetSDKBuildVersion().ToVersionString();
        
        return ApiResult.Success(new ControllerInfo
        {
            SdkVersion = sdkVersion,
            Name = deviceCfg.byDevTypeName.ByteArrayToString()
        });
    }

    /// <summary>
    /// The merge is applied to the door struct just read from the device, so the upload starts from
    /// the device's current values for door number.
    /// </summary>
    public ApiResult UploadDoorConfiguration(int number, ISettings settings, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var doorCfgResult = getDoorConfig(number, token);
        if (!doorCfgResult.IsSuccess)
        {
            return ApiResult.CreateFrom(doorCfgResult);
        }

        var newConfig = doorCfgResult.Data.Merge(settings);
        
        // The size is set before marshalling because newConfig.dwSize is the length handed to
        // NET_DVR_SetDVRConfig.
        MarshalUtils.SetStructSize(ref newConfig);
        var doorCfgPointer = MarshalUtils.GetStructurePtr(ref newConfig);
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(doorCfgPointer));

        if (!HikSDK.NET_DVR_SetDVRConfig(_context.UserId, SDKConsts.NET_DVR_SET_DOOR_CFG, number, doorCfgPointer, newConfig.dwSize))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to upload door {number} config. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error, _context.DeviceSerial);
            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }


    /// <summary>
    /// The order matters. The verify method is written first, and if that fails nothing else is
    /// sent. If a later step fails, the earlier writes have already reached the device.
    /// followUpCardReaders is used only for anti-passback.
    /// </summary>
    public ApiResult UploadReaderConfiguration(int number, ISettings settings, IReadOnlyCollection<int> followUpCardReaders, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();
        
        // When param_verify_type is missing, VerifyMethod.INVAILD is used, and the whole reader
        // upload then depends on the device listing None as supported.
        var verifyMethod = settings.Get<VerifyMethod>("param_verify_type", VerifyMethod.INVAILD);

        var setVerifyResult = SetReaderVerifyMethod(number, verifyMethod, token);
        if (!setVerifyResult.IsSuccess)
        {
            return setVerifyResult;
        }
        
        // The reader struct is re-read after the verify-method write, so the merge starts from the
        // device's state at that point.
        var readerCfgResult = getReaderConfig(number, token);
        if (!readerCfgResult.IsSuccess)
        {
            return ApiResult.CreateFrom(readerCfgResult);
        }

        var newConfig = readerCfgResult.Data.Merge(settings); 
        
        MarshalUtils.SetStructSize(ref newConfig);
        var readerCfgPointer = MarshalUtils.GetStructurePtr(ref newConfig);
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(readerCfgPointer));

        if (!HikSDK.NET_DVR_SetDVRConfig(_context.UserId, SDKConsts.NET_DVR_SET_CARD_READER_CFG_V50, number, readerCfgPointer, newConfig.dwSize))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to upload reader {number} config. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error, _context.DeviceSerial);
            return ApiResult.Failure();
        }

        // By the time anti-passback runs, the reader configuration has already been written. A
        // failure returned from here therefore leaves the reader settings applied.
        if (_context.DeviceAbilities.AntisneakSupported)
        {
            var setAPBResult = setAPBConfig(settings, followUpCardReaders, token);
            if (!setAPBResult.IsSuccess)
            {
                return setAPBResult;
            }
        }
        
        return ApiResult.Success();
    }

    public ApiResult UploadInputConfiguration(int number, ISettings settings, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var inputCfgResult = getInputConfig(number, token);
        if (!inputCfgResult.IsSuccess)
        {
            return ApiResult.CreateFrom(inputCfgResult);
        }

        var newConfig = inputCfgResult.Data.Merge(settings); 
        
        MarshalUtils.SetStructSize(ref newConfig);
        var inputCfgPointer = MarshalUtils.GetStructurePtr(ref newConfig);
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(inputCfgPointer));

        // The command code here and the one used in getInputConfig must address the same input
        // structure, because that struct is read, merged and written back.
        if (!HikSDK.NET_DVR_SetDVRConfig(_context.UserId, 1200u, number, inputCfgPointer, newConfig.dwSize))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to upload input {number} config. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error, _context.DeviceSerial);
            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }

    public ApiResult UploadOutputConfiguration(int number, ISettings settings, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var outputCfgResult = getOutputConfig(number, token);
        if (!outputCfgResult.IsSuccess)
        {
            return ApiResult.CreateFrom(outputCfgResult);
        }

        var newConfig = outputCfgResult.Data.Merge(settings); 
        
        MarshalUtils.SetStructSize(ref newConfig);
        var outputCfgPointer = MarshalUtils.GetStructurePtr(ref newConfig);
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(outputCfgPointer));

        // The same read, merge and write pairing applies to outputs, with getOutputConfig's
        // command code on the read side.
        if (!HikSDK.NET_DVR_SetDVRConfig(_context.UserId, 1184u, number, outputCfgPointer, newConfig.dwSize))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to upload output {number} config. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error, _context.DeviceSerial);
            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }


    /// <summary>
    /// Public as well as used by UploadReaderConfiguration. It overwrites the reader's whole weekly
    /// plan with a single always-on segment per day.
    /// </summary>
    public ApiResult SetReaderVerifyMethod(int number, VerifyMethod method, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // A method the device does not list is rejected before anything is sent. This includes the
        // VerifyMethod.INVAILD default used when the setting is absent.
        if (!_context.DeviceAbilities.VerifyMethods.Contains(method))
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Device doesn't support verification method: {method}. Serial: {serial}", nameof(ConfigurationApi), method, _context.DeviceSerial);
            return ApiResult.Failure(_localizer["unsupported_verify_type"]);
        }
        
        // struPlanCfg is a flattened days × segments array. Slots not set below keep default
        // struct values.
        var cfg = new NET_DVR_WEEK_PLAN_CFG
        {
            byEnable = ByteToBoolEnum.YES,
            struPlanCfg = new NET_DVR_SINGLE_PLAN_SEGMENT[Constants.MaxDaysPerWeek * Constants.MaxSegmentCount]
        };

        for (var i = 0; i < Constants.MaxDaysPerWeek; i++)
        {
            // Only the first segment of each day is filled, at index MaxSegmentCount*i. For
            // example, with 8 segments per day the days land in slots 0, 8, 16 and so on. Each is
            // enabled with the requested method and DoorStatusModes.REMAIN_OPEN.
            cfg.struPlanCfg[Constants.MaxSegmentCount * i] = new NET_DVR_SINGLE_PLAN_SEGMENT(true, method, DoorStatusModes.REMAIN_OPEN);
        }

        // As with the other uploads, dwSize must be set before marshalling because it is passed as
        // the buffer length.
        MarshalUtils.SetStructSize(ref cfg);
        var weekConfigPtr = MarshalUtils.GetStructurePtr(ref cfg);
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(weekConfigPtr));

        if (!HikSDK.NET_DVR_SetDVRConfig(_context.UserId, 2125u, number, weekConfigPtr, cfg.dwSize))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to set reader verify method. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), error, _context.DeviceSerial);
            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }

    /// <summary>
    /// The request string carries the HTTP verb and the path together, in the form ISAPIGet
    /// expects. Only the inner config is returned, unwrapped from its JSON wrapper.
    /// </summary>
    public ApiResult<CardReaderAntiSneakCfg> GetAPBConfig(int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var getApbCfgUrl = $"GET /ISAPI/AccessControl/CardReaderAntiSneakCfg/{number}?format=json";
        var apbCfgResult = ISAPIGet<CardReaderAntiSneakCfgWrapper>(getApbCfgUrl, token);

        if (!apbCfgResult.IsSuccess)
        {
            return ApiResult<CardReaderAntiSneakCfg>.Failure();
        }

        return ApiResult.Success(apbCfgResult.Data.CardReaderAntiSneakCfg);
    }

    /// <summary>
    /// The reader number comes from the settings' param_number, not from the caller's number
    /// argument. A missing value, defaulting to -1, throws ArgumentException instead of returning a
    /// failure result.
    /// </summary>
    private ApiResult setAPBConfig(ISettings settings, IReadOnlyCollection<int> followUpReaders, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // Anti-passback is enabled only when param_apb_mode equals 1. Any other value, or a
        // missing setting, sends Enable = false.
        var antiPassBackEnabled = settings.Get<int>("param_apb_mode", 0) == 1;
        var readerNumber = settings.Get("param_number", -1);

        if (readerNumber == -1)
        {
            throw new ArgumentException(nameof(settings));
        }

        // The reader's own number is removed from the follow-up list. For reader 2 with
        // followUpReaders {1, 2, 3}, the device receives [1, 3].
        var cfg = new CardReaderAntiSneakCfgWrapper
        {
            CardReaderAntiSneakCfg = new CardReaderAntiSneakCfg
            {
                Enable = antiPassBackEnabled,
                FollowUpCardReader = followUpReaders.Where(x => x != readerNumber).ToList()
            }
        };

        var url = $"PUT /ISAPI/AccessControl/CardReaderAntiSneakCfg/{readerNumber}?format=json";
        var apbCfgResult = ISAPIPutOrPost<CardReaderAntiSneakCfgWrapper>(url, cfg, token);

        // There are two separate checks. The first catches transport or parse failure. The next
        // one catches a response that arrived but carries a non-success status code, which is
        // logged with the full response.
        if (!apbCfgResult.IsSuccess)
        {
            return ApiResult.CreateFrom(apbCfgResult);
        }

        if (!apbCfgResult.Data.StatusCode.IsSuccess())
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Set anti sneak config response is not successful. Serial: {serial}. Response: {response}", nameof(ConfigurationApi), _context.DeviceSerial, apbCfgResult.Data);
            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }


    /// <summary>
    /// Allocates an unmanaged buffer of the struct's marshalled size and passes that same size to
    /// the SDK. The struct is read back before the deferred free runs at method exit.
    /// </summary>
    private ApiResult<NET_DVR_DOOR_CFG> getDoorConfig(int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();
        
        var doorCfgPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NET_DVR_DOOR_CFG)));
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(doorCfgPointer));

        uint dwReturned = 0;
        // dwReturned receives the byte count reported by the SDK. Only the boolean return decides
        // success.
        if (!HikSDK.NET_DVR_GetDVRConfig(_context.UserId, SDKConsts.NET_DVR_GET_DOOR_CFG, number, doorCfgPointer,
                (uint)Marshal.SizeOf(typeof(NET_DVR_DOOR_CFG)), ref dwReturned))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Door: {number}. Failed to get configuration. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error, _context.DeviceSerial);
            return ApiResult<NET_DVR_DOOR_CFG>.Failure();
        }

        var doorCfg = MarshalUtils.GetStructure<NET_DVR_DOOR_CFG>(doorCfgPointer);
        return ApiResult.Success(doorCfg);
    }

    /// <summary>
    /// Same pattern as getDoorConfig for a card reader. The number is the global reader number
    /// computed in DownloadConfiguration, not a per-door index.
    /// </summary>
    private ApiResult<NET_DVR_CARD_READER_CFG_V50> getReaderConfig(int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var readerCfgPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NET_DVR_CARD_READER_CFG_V50)));
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(readerCfgPointer));

        uint dwReturned = 0;
        if (!HikSDK.NET_DVR_GetDVRConfig(_context.UserId, SDKConsts.NET_DVR_GET_CARD_READER_CFG_V50, number, readerCfgPointer,
                (uint)Marshal.SizeOf(typeof(NET_DVR_CARD_READER_CFG_V50)), ref dwReturned))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Reader: {number}. Failed to get configuration. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error,
                _context.DeviceSerial);
            return ApiResult<NET_DVR_CARD_READER_CFG_V50>.Failure();
        }

        var readerCfg = MarshalUtils.GetStructure<NET_DVR_CARD_READER_CFG_V50>(readerCfgPointer);
        return ApiResult.Success(readerCfg);
    }

    /// <summary>
    /// Same pattern for an alarm input, using the zero-based index supplied by callers.
    /// </summary>
    private ApiResult<NET_DVR_ALARMIN_PARAM_V50> getInputConfig(int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var inputCfgPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NET_DVR_ALARMIN_PARAM_V50)));
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(inputCfgPointer));

        uint dwReturned = 0;
        if (!HikSDK.NET_DVR_GetDVRConfig(_context.UserId, 1201u, number, inputCfgPointer,
                (uint)Marshal.SizeOf(typeof(NET_DVR_ALARMIN_PARAM_V50)), ref dwReturned))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Input: {number}. Failed to get configuration. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error,
                _context.DeviceSerial);
            return ApiResult<NET_DVR_ALARMIN_PARAM_V50>.Failure();
        }

        var inputCfg = MarshalUtils.GetStructure<NET_DVR_ALARMIN_PARAM_V50>(inputCfgPointer);
        return ApiResult.Success(inputCfg);
    }

    /// <summary>
    /// Same pattern for an alarm output. The struct returned here is what UploadOutputConfiguration
    /// merges settings into.
    /// </summary>
    private ApiResult<NET_DVR_ALARMOUT_PARAM> getOutputConfig(int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var outputCfgPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NET_DVR_ALARMOUT_PARAM)));
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(outputCfgPointer));

        uint dwReturned = 0;
        if (!HikSDK.NET_DVR_GetDVRConfig(_context.UserId, 1185u, number, outputCfgPointer,
                (uint)Marshal.SizeOf(typeof(NET_DVR_ALARMOUT_PARAM)), ref dwReturned))
        {
            var error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Output: {number}. Failed to get configuration. SDK error: {error}. Serial: {serial}", nameof(ConfigurationApi), number, error,
                _context.DeviceSerial);
            return ApiResult<NET_DVR_ALARMOUT_PARAM>.Failure();
        }

        var outputCfg = MarshalUtils.GetStructure<NET_DVR_ALARMOUT_PARAM>(outputCfgPointer);
        return ApiResult.Success(outputCfg);
    }
}
