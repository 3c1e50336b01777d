/*
 * Manages one logged-in session with a Hikvision access controller and hands out feature APIs that
 * all share its ConnectionContext, so each uses the same user id, alarm channel and device data.
 * Init logs in when no session exists and reads the device configuration for the serial number and
 * device type. It then reopens the alarm channel, loads three capability documents, sets the card
 * number length mode and registers the serial in the repository. A failure in the configuration,
 * alarm channel or ability step goes through onError, which logs out when the SDK reports
 * NET_DVR_USERNOTEXIST, so a later Init starts from a fresh login. Logout and Dispose release the
 * alarm channel and the session.
 */
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.XPath;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.driver.hikvision.acs.module.services;
using dralaria.lib.driver.utility;
using dralaria.lib.draw.service;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using ApiResult = dralaria.driver.hikvision.acs.module.api.models.ApiResult;

namespace dralaria.driver.hikvision.acs.module.api;

internal class HikvisionApi : BaseApi, IHikvisionApi, IDisposable
{
    private readonly ConnectionContext _connectionContext;

    private readonly IHikEventListener _eventListener;
    private readonly IHikvisionRepository _repository;
    private readonly IImageConverter<HikvisionACSDriver> _imageConverter;
    private readonly IOptions<HikAcsOptions> _options;

    /// <summary>
    /// 3145728 bytes is 3 × 1024 × 1024, the output buffer size for each NET_DVR_GetDeviceAbility
    /// call.
    /// </summary>
    private const int ABILITY_BUFFER_SIZE = 3145728; // 3 Mb
    /// <summary>
    /// Ability type codes passed to NET_DVR_GetDeviceAbility; ACS_INFO_IN_BUFF is the XML input
    /// sent with the ACS query.
    /// </summary>
    private const uint ACS_ABILITY_INFO = 2049;
    private const uint DEVICE_SOFTHARDWARE_ABILITY = 1;
    private const string ACS_INFO_IN_BUFF = "<AcsAbility version='2.0' />\r\n";

    public HikvisionApi(
        IHikEventListener eventListener,
        IHikvisionRepository repository,
        IStringLocalizer<HikvisionApi> localizer,
        IImageConverter<HikvisionACSDriver> imageConverter,
        IOptions<HikAcsOptions> options,
        ILogger<HikvisionApi> logger) : base(new ConnectionContext(), localizer, logger)
    {
        // The base constructor stores the new ConnectionContext as _context. The cast keeps a
        // typed reference to that same object, which every sub-API receives.
        _connectionContext = (ConnectionContext)_context;
        _eventListener = eventListener;
        _repository = repository;
        _imageConverter = imageConverter;
        _options = options;
    }

    /// <summary>
    /// Until Init has loaded them, these fall back to an empty DeviceAbilityData and an empty
    /// serial.
    /// </summary>
    public DeviceAbilityData DeviceAbilities => _connectionContext?.DeviceAbilities ?? new DeviceAbilityData();
    public string SerialNumber => _connectionContext?.DeviceSerial ?? string.Empty;

    /// <summary>
    /// Each call builds a new API object over the shared context, so objects created before Init
    /// still see the values Init writes later.
    /// </summary>
    public IEventApi GetEventApi(ICardConverter converter)
        => new EventApi(_connectionContext, _eventListener, _repository, _localizer, converter, _options, _logger);

    public ICommandApi GetCommandApi()
        => new CommandApi(_connectionContext, _localizer, _logger);

    public IConfigurationApi GetConfigurationsApi()
        => new ConfigurationApi(_connectionContext, _localizer, _logger);

    public IPersonApi GetPersonApi()
        => new PersonApi(_connectionContext, _repository, _localizer, _logger);

    public ICardApi GetCardApi(ICardConverter converter)
        => new CardApi(_connectionContext, _repository, converter, _localizer, _logger);

    public ITimezoneApi GetTimezoneApi()
        => new TimezoneApi(_connectionContext, _repository, _localizer, _logger);

    public IFingerPrintApi GetFingerPrintApi()
        => new FingerPrintApi(_connectionContext, _repository, _localizer, _logger);

    public IFaceApi GetFaceApi()
        => new FaceApi(_connectionContext, _repository, _imageConverter, _localizer, _logger);

    public async Task<ApiResult> Init(ConnectionSettings settings, CancellationToken token)
    {
        // A negative UserId means there is no session. An existing session is reused, and only the
        // device data and alarm channel are refreshed.
        if (_connectionContext.UserId < 0)
        {
            ApiResult<int> loginResponse = Login(settings, token);
            if (!loginResponse.IsSuccess)
                return ApiResult.CreateFrom(loginResponse);
            _connectionContext.UserId = loginResponse.Data;
        }

        var deviceCfgResponse = GetControllerConfiguration(token);
        if (!deviceCfgResponse.IsSuccess)
        { onError(deviceCfgResponse.Error);
            return ApiResult.CreateFrom(deviceCfgResponse);
        }
        // sSerialNumber is a fixed-size byte array in the SDK struct; it is turned into the string
        // used as the repository key.
        _connectionContext.DeviceSerial = deviceCfgResponse.Data.sSerialNumber.ByteArrayToString();
        // An alarm channel left from an earlier Init is closed first, so re-initialising the same
        // session does not open a second channel.
        if (_connectionContext.AlarmChannelId != -1)
        {
            HikSDK.NET_DVR_CloseAlarmChan_V30(_connectionContext.AlarmChannelId);
            _connectionContext.AlarmChannelId = -1;
        }
        // wDevType selects the deploy type inside SetupAlarmChannel.
        ApiResult<int> setupAlarmChannelResponse = await SetupAlarmChannel(deviceCfgResponse.Data.wDevType, token);

        if (!setupAlarmChannelResponse.IsSuccess)
        { onError(setupAlarmChannelResponse.Error);
            return ApiResult.CreateFrom(setupAlarmChannelResponse);
        }
        _connectionContext.AlarmChannelId = setupAlarmChannelResponse.Data;

        ApiResult<DeviceAbilityData> deviceAbilityResponse = GetDeviceAbilities(token);
        if (!deviceAbilityResponse.IsSuccess)
        { onError(deviceAbilityResponse.Error);
            return ApiResult.CreateFrom(deviceAbilityResponse);
        }
        _connectionContext.DeviceAbilities = deviceAbilityResponse.Data;
        // Requests full-length card numbers. The result is not checked, so Init still succeeds if
        // the device rejects the rule.
        SetCardNoLength(CardNoLength.Full, token);
        // The device is registered only after every SDK step before it has succeeded.
        await _repository.AddDevice(_connectionContext.DeviceSerial, token);
        return ApiResult.Success();
    }

    public ApiResult<int> Login(ConnectionSettings settings, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        NET_DVR_USER_LOGIN_INFO loginInfo = new()
        {
            sDeviceAddress = settings.Ip.StringToByteArray(129),
            byUseTransport = 0,
            wPort = settings.Port,
            sUserName = settings.Login.StringToByteArray(64),
            sPassword = settings.Password.StringToByteArray(64),
            cbLoginResult = null,
            pUser = IntPtr.Zero,
            bUseAsynLogin = 0,
            byProxyType = 0, // (не использовать прокси-сервер)
            byUseUTCTime = 0, // (не использовать UTC)
            byLoginMode = LoginModesEnum.PRIVATE,
            byHttps = LoginHTTPSEnum.TCP,
            iProxyID = 0, // 服务器序号
            byVerifyMode = 0, //认证方式，0-不认证，1-双向认证，3-认证客户端不认证设备 
        };
        NET_DVR_DEVICEINFO_V40 deviceInfo = new();
        int userId = HikSDK.NET_DVR_Login_V40(ref loginInfo, ref deviceInfo);
        // The SDK returns -1 on failure and a non-negative session handle otherwise. That handle
        // becomes UserId and is also the lUserID the event listener sees in alarms.
        if (userId != -1)
        {
            _logger.LogInformation(DriverConsts.LogId, "[{0}] NET_DVR_Login_V40: Logged in {ip}:{port}", nameof(HikvisionApi), settings.Ip, settings.Port);
            return ApiResult.Success(userId);
        }
        // The error enum's name becomes the failure text, which is the string onError compares
        // against.
        string error = HikSDK.NET_DVR_GetLastError().ToString();
        _logger.LogError(DriverConsts.LogId, "[{0}] NET_DVR_Login_V40: Initial of {ip}:{port}. SDK error: {error}", nameof(HikvisionApi), settings.Ip, settings.Port, error);
        return ApiResult<int>.Failure(error);
    }

    public ApiResult<NET_DVR_DEVICECFG_V50> GetControllerConfiguration(CancellationToken token)
    {
        token.ThrowIfCancellationRequested();
        // deviceCfg.dwSize is passed as the buffer length. The Defer frees the unmanaged copy on
        // every return path, including the failure branch.
        MarshalUtils.GetSizedStruct(out NET_DVR_DEVICECFG_V50 deviceCfg);
        IntPtr deviceCfgPointer = MarshalUtils.GetStructurePtr(ref deviceCfg);
        using (Defer.Make(() => Marshal.FreeHGlobal(deviceCfgPointer)))
        {
            uint bytesReturned = 0;
            if (!HikSDK.NET_DVR_GetDVRConfig(_connectionContext.UserId, 3801u, 0, deviceCfgPointer, deviceCfg.dwSize, ref bytesReturned))
            {
                string error = HikSDK.NET_DVR_GetLastError().ToString();
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get DEVICECFG_V50. SDK error: {error}", nameof(HikvisionApi), error);
                return ApiResult<NET_DVR_DEVICECFG_V50>.Failure(error);
            }
            // On success the SDK has filled the unmanaged buffer, so the result is read back from
            // the pointer rather than from deviceCfg.
            return ApiResult.Success(MarshalUtils.GetStructure<NET_DVR_DEVICECFG_V50>(deviceCfgPointer));
        }
    }
    public async Task<ApiResult<int>> SetupAlarmChannel(ushort devType, CancellationToken token)
    {
        NET_DVR_SETUPALARM_PARAM_V50 param = new NET_DVR_SETUPALARM_PARAM_V50
        {
            byLevel = ArmingPriority.HIGH, // if device supports (for DS-K1T664 series), re-connection won't work
            byAlarmInfoType = ITSAlarmInfoType.NEW_ALARM,
            byRetAlarmTypeV40 = RetrunAlarmTypeV40.V40,
            byRetDevInfoVersion = RetDevInfoVersion.COMM_ALARM_DEVICE_V40,
            byRetVQDAlarmType = RetVQDAlarmType.NET_DVR_VQD_ALARM,
            byFaceAlarmDetection = FaceAlarmDetection.FACE_DETECTION,
            bySupport = AlarmSupportSupport.UNKNOWN_SUPPORT,
            byBrokenNetHttp = BrokenNetHTTP.NONE,
            wTaskNo = 0
        };
        MarshalUtils.SetStructSize(ref param);
        // For example, devType 10 selects REAL_TIME_DEPLOY, while devType 16 or above selects
        // CLIENT_DEPLOY.
        if (devType < 16)
        {
            param.byDeployType = DeployType.REAL_TIME_DEPLOY;
        }
        else
        {
            param.byDeployType = DeployType.CLIENT_DEPLOY;
        }
        param.byAlarmTypeURL = AlarmTypeURL.BINARY;
        param.byCustomCtrl = CustomCtrlCopilot.UPLOAD; // detects device mask. Only for DS-K1T670 series
        // Returns the alarm channel handle, or -1 on failure. Init stores it in the context and
        // Logout closes it.
        int alarmChannelId = HikSDK.NET_DVR_SetupAlarmChan_V50(_connectionContext.UserId, ref param, IntPtr.Zero, 0);
        if (alarmChannelId == -1)
        {
            string error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to setup alarm channel. SDK error: {error}", nameof(HikvisionApi), error);
            return ApiResult<int>.Failure(error);
        }

        return ApiResult.Success(alarmChannelId);
    }

    public ApiResult<DeviceAbilityData> GetDeviceAbilities(CancellationToken token)
    {
        // Three queries feed DeviceAbilityData.TryParse: the ACS ability (with ACS_INFO_IN_BUFF as
        // input), the software/hardware ability (no input) and the ISAPI access-control
        // capabilities. Each unmanaged buffer is freed by a using declaration when the method
        // returns, on success and failure alike.
        nint acsInBufferPtr = Marshal.StringToHGlobalAnsi(ACS_INFO_IN_BUFF);
        using var releaseInBuffer = Defer.Make(()
            => Marshal.FreeHGlobal(acsInBufferPtr));
        nint deviceSoftAbilityPtr;
        nint acsAbilityInfoPtr = Marshal.AllocHGlobal(ABILITY_BUFFER_SIZE);
        using var releaseAbilityBuffer = Defer.Make(()
            => Marshal.FreeHGlobal(acsAbilityInfoPtr));

        // The input length is the string's char count, which equals its ANSI byte count because
        // the text is ASCII. A return value of 0 means failure.
        if (HikSDK.NET_DVR_GetDeviceAbility(_connectionContext.UserId, ACS_ABILITY_INFO, acsInBufferPtr, (uint)ACS_INFO_IN_BUFF.Length, acsAbilityInfoPtr, ABILITY_BUFFER_SIZE) == 0)
        {
            string error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get ACS_ABILITY_INFO. SDK error: {error}", nameof(HikvisionApi), error);
            return ApiResult<DeviceAbilityData>.Failure();
        }
        // PtrToStringAnsi reads up to the first NUL byte. Malformed XML makes XElement.Parse
        // throw, so this method ends with an exception rather than a Failure result.
        XElement? acsAbilityInfo = XElement.Parse(Marshal.PtrToStringAnsi(acsAbilityInfoPtr));
        if (acsAbilityInfo == null)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to parse acs ability data", nameof(HikvisionApi));
            return ApiResult<DeviceAbilityData>.Failure();
        }

        deviceSoftAbilityPtr = Marshal.AllocHGlobal(ABILITY_BUFFER_SIZE);
        using var releaseSoftAbilityBuffer = Defer.Make(()
            => Marshal.FreeHGlobal(deviceSoftAbilityPtr));

        // Queried with no input buffer; its output is parsed as basicAbility.
        if (HikSDK.NET_DVR_GetDeviceAbility(_connectionContext.UserId, DEVICE_SOFTHARDWARE_ABILITY, IntPtr.Zero, 0, acsAbilityInfoPtr, ABILITY_BUFFER_SIZE) == 0)
        {
            string error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get access control capabilities. SDK error: {error}", nameof(HikvisionApi), error);
            return ApiResult<DeviceAbilityData>.Failure();
        }
        XElement? basicAbility = XElement.Parse(Marshal.PtrToStringAnsi(acsAbilityInfoPtr));
        if (basicAbility == null)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to parse basic ability element", nameof(HikvisionApi));
            return ApiResult<DeviceAbilityData>.Failure();
        }
        XElement? deviceSoftAbility = getDeviceSoftHardwareAbility();
        if (deviceSoftAbility == null)
        {
            string error = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get DEVICE_SOFTHARDWARE_ABILITY. SDK error: {error}", nameof(HikvisionApi), error);
            return ApiResult<DeviceAbilityData>.Failure();
        }

        if (!DeviceAbilityData.TryParse(acsAbilityInfo, basicAbility, deviceSoftAbility, out var deviceAbilityData))
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to parse device ability data", nameof(HikvisionApi));
            return ApiResult<DeviceAbilityData>.Failure();
        }

        return ApiResult.Success(deviceAbilityData);

        // Sends an ISAPI GET through NET_DVR_STDXMLConfig with a 1048576-byte (1 MiB) output
        // buffer. Returns null when the SDK call fails, and the caller then logs the SDK's last
        // error.
        XElement? getDeviceSoftHardwareAbility()
        {
            string requestUrl = "GET /ISAPI/AccessControl/capabilities";
            int outBufferSize = 1048576;
            NET_DVR_XML_CONFIG_INPUT dataInput;
            MarshalUtils.GetSizedStruct(out dataInput);
            dataInput.lpRequestUrl = Marshal.StringToHGlobalAnsi(requestUrl);
            // The length is the char count of an ASCII URL, so it equals the number of bytes
            // written by StringToHGlobalAnsi.
            dataInput.dwRequestUrlLen = (uint)requestUrl.Length;
            using var releaseXmlInput = Defer.Make(()
                => Marshal.FreeHGlobal(dataInput.lpRequestUrl));
            NET_DVR_XML_CONFIG_OUTPUT xmlOutput;
            MarshalUtils.GetSizedStruct(out xmlOutput);
            xmlOutput.dwOutBufferSize = (uint)outBufferSize;
            xmlOutput.lpOutBuffer = Marshal.AllocHGlobal(outBufferSize);
            using var releaseXmlOutput = Defer.Make(()
                => Marshal.FreeHGlobal(xmlOutput.lpOutBuffer));
            if (!HikSDK.NET_DVR_STDXMLConfig(_connectionContext.UserId, ref dataInput, ref xmlOutput))
            {
                return null;
            }

            return XElement.Parse(Marshal.PtrToStringAnsi(xmlOutput.lpOutBuffer));
        }
    }

    public ApiResult SetCardNoLength(CardNoLength length, CancellationToken token)
    {
        var verifyRule = new CardVerificationRuleWrapper
        {
            CardVerificationRule = new CardVerificationRule
            {
                CardNoLenMode = length
            }
        };
        // ISAPIPutOrPost is an extension on this API; the JSON body sets CardNoLenMode to the
        // requested mode.
        var response = this.ISAPIPutOrPost<CardVerificationRuleWrapper>(
            $"PUT /ISAPI/AccessControl/CardVerificationRule?format=json",
            verifyRule, token);
        // There are two failure levels: the request itself failing, and the device answering with
        // a non-success status code, in which case its StatusString becomes the error.
        if (!response.IsSuccess)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to set card length.", nameof(HikvisionApi));
            return ApiResult.Failure(response.Error);
        }

        if (!response.Data.StatusCode.IsSuccess())
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to set card length. Response: {response}", nameof(HikvisionApi), response.Data);
            return ApiResult.Failure(response.Data.StatusString);
        }

        return ApiResult.Success();
    }

    public void Logout()
    {
        // The alarm channel is closed before the session is logged out. The -1 checks let Logout
        // run more than once, for example from onError and then from Dispose.
        if (_connectionContext.AlarmChannelId != -1)
            HikSDK.NET_DVR_CloseAlarmChan_V30(_connectionContext.AlarmChannelId);
        if (_connectionContext.UserId != -1)
            HikSDK.NET_DVR_Logout(_connectionContext.UserId);
        _connectionContext.Clear();
    }

    private void onError(string error)
    {
        // Only this SDK error ends the session; other errors leave the login in place for the next
        // Init to reuse.
        if (error == "NET_DVR_USERNOTEXIST")
            Logout();
    }

    public void Dispose()
        => Logout();
}
