/*
 * Reads ten groups of controller settings through the injected IRubezhApi and flattens each typed
 * transport result into a dictionary keyed by snake_case setting names. GetRootConfig calls the
 * ten group readers one after another. It logs a warning for each group that failed and puts each
 * successful group into a single root Config under its own group key. A failed group is simply
 * left out, so the root read still reports success when some or even all of the groups could not
 * be read. The public interface readers at the end pass their parent unit and token straight on to
 * other methods of this class.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

/// <summary>
/// Апи для граббинга конфигурации объекта
/// </summary>
// ReSharper disable once InconsistentNaming
internal partial class GrubberApi(
    ILogger logger,
    IStringLocalizer localizer,
    IRubezhApi rubezhApi,
    IMapper mapper,
    RootNode<IRubezhApi> root) : IGrubberApi
{
    private readonly ILogger _logger = logger;
    private readonly IStringLocalizer _localizer = localizer;
    /// <summary>
    /// Every settings reader in this file gets its device data through this api and only reshapes
    /// what it returns. Any change to the transport models shows up in the dictionaries built
    /// below.
    /// </summary>
    private readonly IRubezhApi _rubezhApi = rubezhApi;
    private readonly IMapper _mapper = mapper;
    private readonly RootNode<IRubezhApi> _root = root;

    #region IRubezhGrubberApi info

    /// <summary>
    /// Builds the root configuration in three passes: read all groups, log the failures, then add
    /// the successes. The result is always reported as successful with an empty error string.
    /// Callers must look at which group keys are present in the settings to find out what was
    /// actually read.
    /// </summary>
    public async ValueTask<ApiResult<Config>> GetRootConfig(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId,"[{0}] Getting root configuration","GrubberApi");
        
       // Each read is awaited before the next one starts, so requests to the device never overlap
       // and the total time is the sum of all ten. The same token goes to every call. Cancellation
       // therefore stops the sequence at whichever read observes it first.
       var bcpAccessSettingsResult = await GetBcpAccessSettings(token);
       var bcpPrinterSettingsResult = await GetBcpPrinterSettings(token);
       var bcpPcSettingsResult = await GetBcpPcSettings(token);
       var bcpRNetSettingsResult = await GetBcpRNetSettings(token);
       var bcpUserSettingsResult = await GetBcpUserSettings(token);
       var bcpCommonSettingsResult = await GetBcpCommonSettings(token);
       var bcpForcingPinCodeSettingsResult = await GetBcpForcingPinCodeSettings(token);
       var bcpExtraSettingsResult = await GetBcpExtraSettings(token);
       var bcpNetworkSettingsResult = await GetBcpNetworkSettings(token);
       var bcpEthernetSettingsResult = await GetBcpEthernetSettings(token);
       
        // Failures are only logged here, with the error each group reported; nothing is thrown or
        // returned. The order of the warnings follows the order of the reads above.
        if (!bcpAccessSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP access settings. Error: {1}","GrubberApi", bcpAccessSettingsResult.Error);    
        }
        if (!bcpPrinterSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP printer settings. Error: {1}","GrubberApi", bcpPrinterSettingsResult.Error);
        }
        if (!bcpPcSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP PC settings. Error: {1}","GrubberApi", bcpPcSettingsResult.Error);
        }
        if (!bcpRNetSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP SU lines settings. Error: {1}","GrubberApi", bcpRNetSettingsResult.Error);
        }
        if (!bcpUserSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP user settings. Error: {1}","GrubberApi", bcpUserSettingsResult.Error);
        }
        if (!bcpCommonSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP common settings. Error: {1}","GrubberApi", bcpCommonSettingsResult.Error);
        }
        if (!bcpForcingPinCodeSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP forcing pin code settings. Error: {1}","GrubberApi", bcpForcingPinCodeSettingsResult.Error);
        }
        if (!bcpExtraSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP extra settings. Error: {1}","GrubberApi", bcpExtraSettingsResult.Error);
        }
        if (!bcpNetworkSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP network settings. Error: {1}","GrubberApi", bcpNetworkSettingsResult.Error);
        }
        if (!bcpEthernetSettingsResult.Success)
        {
            _logger.LogWarning(Driver.LogId,"[{0}] Failed to get BCP ethernet settings. Error: {1}","GrubberApi", bcpEthernetSettingsResult.Error);
        }
        
        
        // Holds one entry per successfully read group. The ten group keys below are all distinct,
        // so Add cannot throw on a duplicate within one call.
        var settings = new Dictionary<string, object>
        {
        };
        
        // Each group is added only when its read succeeded. That is why the null-forgiving Result!
        // is taken only inside these guards; a failed group's Result is not touched.
        if (bcpAccessSettingsResult.Success)
        {
            settings.Add(key: "bcp_access_settings",
                new IxrarenSettings<object>(bcpAccessSettingsResult.Result!));    
        }
        if (bcpPrinterSettingsResult.Success)
        {
            settings.Add(key: "bcp_printer_settings",
                new IxrarenSettings<object>(bcpPrinterSettingsResult.Result!));    
        }
        if (bcpPcSettingsResult.Success)
        {
            settings.Add(key: "bcp_pc_settings",
                new IxrarenSettings<object>(bcpPcSettingsResult.Result!));    
        }
        if (bcpRNetSettingsResult.Success)
        {
            settings.Add(key: "bcp_rnet_settings",
                new IxrarenSettings<object>(bcpRNetSettingsResult.Result!));    
        }
        if (bcpUserSettingsResult.Success)
        {
            // The key for the user group is "bcp_user_id_record_settings", not a name built from
            // the method name. Keys here are what consumers of the config look up, so renaming one
            // breaks whoever reads it.
            settings.Add(key: "bcp_user_id_record_settings",
                new IxrarenSettings<object>(bcpUserSettingsResult.Result!));    
        }
        if (bcpCommonSettingsResult.Success)
        {
            settings.Add(key: "bcp_common_settings",
                new IxrarenSettings<object>(bcpCommonSettingsResult.Result!));    
        }
        if (bcpForcingPinCodeSettingsResult.Success)
        {
            settings.Add(key: "bcp_forcing_pin_code_settings",
                new IxrarenSettings<object>(bcpForcingPinCodeSettingsResult.Result!));    
        }
        if (bcpExtraSettingsResult.Success)
        {
            settings.Add(key: "bcp_extra_settings",
                new IxrarenSettings<object>(bcpExtraSettingsResult.Result!));    
        }
        if (bcpNetworkSettingsResult.Success)
        {
            // The network group is stored under "bcp_net2bcp_settings" rather than a "network"
            // key. Keep this key in step with whatever reads the root config.
            settings.Add(key: "bcp_net2bcp_settings",
                new IxrarenSettings<object>(bcpNetworkSettingsResult.Result!));    
        }
        if (bcpEthernetSettingsResult.Success)
        {
            settings.Add(key: "bcp_ethernet_settings",
                new IxrarenSettings<object>(bcpEthernetSettingsResult.Result!));    
        }
        
        // The root Config gets an empty first string, the fixed type name "AX_RUBEZH_08_ROOT", the
        // collected group settings and an empty collection as its last argument. This method
        // therefore never adds child configs to the root.
        var config = new Config(
            string.Empty,
            "AX_RUBEZH_08_ROOT",
            settings,
            []);

        // Success is true even when settings is empty because every group failed. The per-group
        // failures are visible only in the log.
        return new ApiResult<Config>(true,config,"");
    }
    
#region BCP access

    /// <summary>
    /// Reads the access data and maps four of its properties to fixed keys. The same shape repeats
    /// for every group reader below: call the api, return early on failure, otherwise build a fresh
    /// dictionary and wrap it as a success.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpAccessSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpAccessData(token);
        // On failure the transport result is passed to CreateFrom with a null value, which
        // converts it into this method's result type. GetRootConfig then sees the failure through
        // Success and logs the Error it carries.
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpAccessData>(null, res);
        }

        var bcpAccessData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_access_data_admin_password", bcpAccessData.AdminPassword },
            { "bcp_access_data_try_number", bcpAccessData.TryNumber },
            { "bcp_access_data_lockout_time", bcpAccessData.LockoutTime },
            { "bcp_access_data_auto_close_session", bcpAccessData.AutoCloseOperatorWorkSession},
        };
        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }

#endregion
#region BCP printer
    
    /// <summary>
    /// Maps the printer data into eleven keys, each prefixed "bcp_printer_". The filter flags are
    /// copied as they come, with no conversion.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpPrinterSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpPrinterData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpPrinterData>(null, res);
        }

        var bcpPrinterData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_printer_code_page", bcpPrinterData.CodePage },
            { "bcp_printer_mode", bcpPrinterData.Mode },
            { "bcp_printer_eol_mode", bcpPrinterData.EolMode },
            { "bcp_printer_filter_access_info", bcpPrinterData.FilterAccessInfo },
            { "bcp_printer_filter_alarm_info", bcpPrinterData.FilterAlarmInfo },
            { "bcp_printer_filter_ed_info", bcpPrinterData.FilterEdInfo},
            { "bcp_printer_filter_techno_info", bcpPrinterData.FilterTechnoInfo },
            { "bcp_printer_filter_other_info", bcpPrinterData.FilterOtherInfo },
            { "bcp_printer_filter_alarm", bcpPrinterData.FilterAlarm },
            { "bcp_printer_filter_trouble", bcpPrinterData.FilterTrouble },
            { "bcp_printer_filter_config", bcpPrinterData.FilterConfig},
        };
        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP pc
    
    /// <summary>
    /// Maps the PC link data into nine keys. Two of them are collections, which are turned into
    /// strings rather than stored as collections.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpPcSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpPcData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpPcData>(null, res);
        }

        var bcpPcData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_pc_remote_console_disable", bcpPcData.RemoteConsoleDisable },
            { "bcp_pc_remote_config_mode", bcpPcData.RemoteConfigMode },
            { "bcp_pc_remote_control_mode", bcpPcData.RemoteControlMode },
            { "bcp_pc_reg_connect_lost", bcpPcData.RegConnectLost },
            { "bcp_pc_mode", bcpPcData.Mode },
            { "bcp_pc_baud_rate", bcpPcData.BaudRate },
            { "bcp_pc_interface", bcpPcData.Interface },
            { "bcp_pc_protocol_license", string.Join(separator:' ',bcpPcData.ProtocolLicense) },
            { "bcp_pc_control_license", string.Join(separator:' ',bcpPcData.ControlLicense) },
        };
        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP rnet
    
    /// <summary>
    /// Maps the two line modes and baud rates from the rnet data into four keys. The extra group
    /// below uses its own "bcp_extra_" keys for properties with the same names.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpRNetSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpRNetData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpRNetData>(null, res);
        }

        var bcpRNetData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_rnet_line1_mode", bcpRNetData.Line1Mode },
            { "bcp_rnet_line1_baud_rate", bcpRNetData.Line1BaudRate },
            { "bcp_rnet_line2_mode", bcpRNetData.Line2Mode },
            { "bcp_rnet_line2_baud_rate", bcpRNetData.Line2BaudRate },
        };
        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP user
    
    /// <summary>
    /// Maps the user ID record data into five keys prefixed "bcp_user_id_record_". The prefix
    /// matches the group key GetRootConfig uses for this dictionary.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpUserSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpUserData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpUserIdRecordData>(null, res);
        }

        var bcpUser = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_user_id_record_auto_record_active", bcpUser.AutoRecordActive },
            { "bcp_user_id_record_pc_send", bcpUser.PcSend },
            { "bcp_user_id_record_hid_type", bcpUser.HidType },
            { "bcp_user_id_record_hid_serial_number", bcpUser.HidSerialNumber },
            { "bcp_user_id_record_element_hw", bcpUser.ElementHw },
        };

        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP common
    
    /// <summary>
    /// Maps the common data into six keys. Unlike the other groups, these keys carry no "bcp_" or
    /// group prefix, so they could clash only if this dictionary were merged with another one.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpCommonSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpCommonData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpCommonData>(null, res);
        }

        var bcpCommonData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "kbd_beep_disable", bcpCommonData.KbdBeepDisable },
            { "lcd_forced_init", bcpCommonData.LcdForcedInit },
            { "disable_check_batt", bcpCommonData.DisableCheckBatt },
            { "language", bcpCommonData.Language },
            { "backlighting_mode", bcpCommonData.BacklightingMode },
            { "fast_rs_program_run", bcpCommonData.FastRsProgramRun },
        };

        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP forcing pin code

    /// <summary>
    /// Produces a dictionary with a single entry holding the pin code exactly as the api returned
    /// it.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpForcingPinCodeSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpForcingPinCodeData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpForcingPinCodeData>(null, res);
        }

        var bcpForcingPinCodeData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_forcing_pin_code_pin_code", bcpForcingPinCodeData.PinCode },
        };

        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP extra
    
    /// <summary>
    /// Maps the extra data into ten keys. Its line settings use "bcp_extra_line" keys, so they stay
    /// apart from the rnet group's "bcp_rnet_line" keys.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpExtraSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpExtraData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpExtraData>(null, res);
        }

        var bcpExtraData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_extra_gsm_terminal_dcs_unicode", bcpExtraData.GsmTerminalDcsUnicode ? 1:0},
            { "bcp_extra_zone_arm_state_on_reader_indicator_disable", bcpExtraData.ZoneArmStateOnReaderIndicatorDisable },
            { "bcp_extra_line1_mode", bcpExtraData.Line1Mode },
            { "bcp_extra_line1_baud_rate", bcpExtraData.Line1BaudRate },
            { "bcp_extra_line2_mode", bcpExtraData.Line2Mode },
            { "bcp_extra_line2_baud_rate", bcpExtraData.Line2BaudRate },
            { "bcp_extra_gsm_terminal_prefix", bcpExtraData.GsmTerminalPrefix },
            { "bcp_extra_majority_logic_work_time", bcpExtraData.MajorityLogicWorkTime },
            { "bcp_extra_su_ta", bcpExtraData.SuTa },
            { "bcp_extra_su_vs", bcpExtraData.SuVs },
        };

        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP network
    
    /// <summary>
    /// Maps five network interval values into keys without a "bcp_" prefix. GetRootConfig nests
    /// them under "bcp_net2bcp_settings".
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpNetworkSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpNetworkData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpNetworkData>(null, res);
        }

        var bcpNetworkData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "interval_for_send_packet", bcpNetworkData.IntervalForSendPacket },
            { "interval_for_ack_waiting", bcpNetworkData.IntervalForAckWaiting },
            { "interval_for_loss_connect", bcpNetworkData.IntervalForLossConnect },
            { "interval_for_connect_not_establish", bcpNetworkData.IntervalForConnectNotEstablish },
            { "interval_for_check_connect", bcpNetworkData.IntervalForCheckConnect },
        };

        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion
#region BCP ethernet
    
    /// <summary>
    /// Maps the ethernet data into ten keys. It converts the protocol flag to a number and the four
    /// address values to strings, while the ports are copied as they are.
    /// </summary>
    internal async ValueTask<ApiResult<Dictionary<string, object>>> GetBcpEthernetSettings(CancellationToken token)
    {
        var res = await _rubezhApi.GetBcpEthernetData(token);
        if (!res.Success)
        {
            return ApiResult<Dictionary<string, object>>.CreateFrom<transport.models.RubezhBcpEthernetData>(null, res);
        }

        var bcpEthernetData = res.Result!;
        
        var settings = new Dictionary<string, object>()
        {
            { "bcp_ethernet_web_console_disable", bcpEthernetData.WebConsoleDisable },
            { "bcp_ethernet_pc_protocol", bcpEthernetData.PcProtocolTcpIp ? 1 : 2 },
            { "bcp_ethernet_error_reg", bcpEthernetData.ErrorReg },
            { "bcp_ethernet_ip_address", bcpEthernetData.IpAddress.ToString() },
            { "bcp_ethernet_subnet_mask", bcpEthernetData.SubnetMask.ToString() },
            { "bcp_ethernet_gate", bcpEthernetData.Gate.ToString() },
            { "bcp_ethernet_pc_ip_address", bcpEthernetData.PcIpAddress.ToString() },
            { "bcp_ethernet_pc_port", bcpEthernetData.PcPort },
            { "bcp_ethernet_bcp_port", bcpEthernetData.BcpPort },
            { "bcp_ethernet_out_port", bcpEthernetData.OutPort },
        };

        return new ApiResult<Dictionary<string, object>>(true,settings,"");
    }
    
#endregion

#endregion
    
    // The interface's readers, each through the piece that reads it with this module's api.

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetAll(IUnit parent, CancellationToken token) => GetConfig(parent, token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetScripts(IUnit parent, CancellationToken token) => GetScriptConfigs(parent, token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetInstructions(IUnit parent, ushort scriptNumber, CancellationToken token) =>
        GetInstructionConfigs(parent, scriptNumber, token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetWords(IUnit parent, CancellationToken token) => getWordConfigsAsync(parent, token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetZones(IUnit parent, CancellationToken token) => getZoneConfigsAsync(parent, token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetTcos(IUnit parent, CancellationToken token) => GetTcoConfigs(parent, [], token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetHardwares(IUnit parent, CancellationToken token) => GetHardwareDevices(parent, token);
}
