/*
 * Holds the sensor types. SensorDeviceUnit is built from settings and has a connection state group
 * and an arming state group. It can clear a fixed set of unbound states that are missing from a
 * new state list. It maps each supported command to one command code sent to its own address.
 * SensorDevice is the plain descriptor read from a dictionary and tied to a parent unit.
 */
using dralaria.driver.forteza.module.interfaces;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using dralaria.driver.forteza.module.enums;
using dralaria.driver.forteza.module.utils;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.forteza.module.api.devices;

public class SensorDeviceUnit : IxrarenUnit, IFortezaDevice, IFortezaStatesManagement, IFortezaCommandExecuter
{
    private readonly ILogger _logger;
    
    private int _address = -1;
    public int Address { get => _address; set => _address = value; }

    private int _productCode = -1;
    public int ProductCode { get => _productCode; set => _productCode = value; }

    private int _productType = -1;
    public int ProductType { get => _productType; set => _productType = value; }
    
    private int _sensitivity = -1;
    public int Sensivity { get => _sensitivity; set => _sensitivity = value; }

    private int _pulsePeriod = -1;
    public int PulsePeriod { get => _pulsePeriod; set => _pulsePeriod = value; }
    public int Brightness { get; set; }

    public string ProductTypeName { get; set; } = string.Empty;
    public string Serial { get; set; } = string.Empty;
    public string HVersion { get; set; } = string.Empty;
    
    public SensorDeviceUnit(string uid, string name, ISettings @params, ILogger logger) : base(uid,
        "AX_FORTEZA_SENSOR", name, UnitType.Sensor, @params, GetStatesContainer(uid))
    {
        _logger = logger;
        // The || operators short-circuit, so parsing stops at the first failure. That field
        // becomes 0 and the later fields keep -1. For example, prod_code "x" parses the address,
        // sets _productCode to 0, and leaves type, sensitivity and pulse period at -1. One error
        // is logged for any failure.
        if (!int.TryParse(@params["child_address"]?.ToString(), out _address)
            || !int.TryParse(@params["prod_code"]?.ToString(), out _productCode)
            || !int.TryParse(@params["prod_type"]?.ToString(), out _productType)
            || !int.TryParse(@params["sensivity"]?.ToString(), out _sensitivity)
            || !int.TryParse(@params["pulse_period"]?.ToString(), out _pulsePeriod)
           )
            _logger.LogError(consts.PARAMS.LoggerID, "Error create children node with Uid: {0}", uid);
        
        // A null setting value replaces the empty-string initializer with null.
        ProductTypeName = @params["prod_type_name"]?.ToString();
        Serial = @params["serial"]?.ToString();
        HVersion = @params["h_version"]?.ToString();
    }
    
    /// <summary>
    /// Two state groups: connection and arming. The third list names ALARM, DISCONNECTED, TAMPER,
    /// ALARM_INIT, LOW_POWER and WAS_ALARM.
    /// </summary>
    private static StatesContainer GetStatesContainer(string uid) => new(uid, 
        [
            ["UNKNOWN", "CONNECTED", "DISCONNECTED"],
            ["DISARMED", "ARMED", "ALARM", "WAS_ALARM"]
        ], 
        [
            "ALARM", "DISCONNECTED", "TAMPER", "ALARM_INIT", 
            "LOW_POWER", "WAS_ALARM"
        ]);
    
    /// <summary>
    /// Only turns states off, never on. Each of the four fixed unbound states missing from
    /// newStates is set to false, one awaited call at a time. For example, newStates ["TAMPER"]
    /// clears ALARM_INIT, ALARM_RC and LOW_POWER.
    /// </summary>
    public async ValueTask DisableUnabledUnbindedStates(List<string> newStates, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var curStates = GetStatesListWithoutBinds();
        foreach (var state in curStates)
        {
            if (!newStates.Contains(state))
                await this.SetState(bus, state, false, localizer, false, token);
        }
    }
    
    /// <summary>
    /// Builds a new list on every call, so callers may modify it freely.
    /// </summary>
    public List<string> GetStatesListWithoutBinds() => ["ALARM_INIT", "ALARM_RC", "LOW_POWER", "TAMPER"];

    /// <summary>
    /// Each supported command sends a single code to Address cast to byte, and reports success once
    /// the send completes. An Address still at -1 is sent as 255.
    /// </summary>
    public async ValueTask<ApiResult> Arm(IFortezaApi api, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, Proto.CmdCodes.Arm, token);
        return new ApiResult(true, string.Empty);
    }

    public async ValueTask<ApiResult> Disarm(IFortezaApi api, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, Proto.CmdCodes.Disarm, token);
        return new ApiResult(true, string.Empty);
    }

    public async ValueTask<ApiResult> WorkMode(IFortezaApi api, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, Proto.CmdCodes.WorkingMode, token);
        return new ApiResult(true, string.Empty);
    }

    public async ValueTask<ApiResult> LearnMode(IFortezaApi api, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, Proto.CmdCodes.StudyMode, token);
        return new ApiResult(true, string.Empty);
    }

    public async ValueTask<ApiResult> SetPower(IFortezaApi api, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, Proto.CmdCodes.SetPower, token);
        return new ApiResult(true, string.Empty);
    }

    public async ValueTask<ApiResult> UnsetPower(IFortezaApi api, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, Proto.CmdCodes.UnsetPower, token);
        return new ApiResult(true, string.Empty);
    }

    public async ValueTask<ApiResult> RemoteControl(IFortezaApi api, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, Proto.CmdCodes.SendRc, token);
        return new ApiResult(true, string.Empty);
    }

    /// <summary>
    /// Adjust mode, work-mode setup, Mode, Treshold, Setup and brightness are not available for
    /// sensors and throw.
    /// </summary>
    public ValueTask<ApiResult> SetAdjustMode(IFortezaApi api, CancellationToken token)
        => throw new NotSupportedException();
    public ValueTask<ApiResult> SetWorkMode(IFortezaApi api, CancellationToken token)
        => throw new NotSupportedException();

    public ValueTask<ApiResult> Mode(IFortezaApi api, CancellationToken token)
        => throw new NotSupportedException();
    public ValueTask<ApiResult> Treshold(IFortezaApi api, CancellationToken token)
        => throw new NotSupportedException();
    
    public ValueTask<ApiResult> Setup(IFortezaApi api, CancellationToken token)
        => throw new NotSupportedException();
    
    public ValueTask<ApiResult> SetBrightness(IFortezaApi api, int newBrightness, CancellationToken token)
        => throw new NotSupportedException();
}

/// <summary>
/// A descriptor with the same fields as the sensor unit, read from a plain dictionary without
/// logging.
/// </summary>
public class SensorDevice : IFortezaDevice, IFortezaDeviceChild
{
    public IUnit Parent { get; set; }
    
    private int _address = -1;
    public int Address { get => _address; set => _address = value; }
    
    private int _productCode = -1;
    public int ProductCode { get => _productCode; set => _productCode = value; }
    
    private int _productType = -1;
    public int ProductType { get => _productType; set => _productType = value; }
    
    private int _sensitivity = -1;
    public int Sensivity { get => _sensitivity; set => _sensitivity = value; }

    private int _pulsePeriod = -1;
    public int PulsePeriod { get => _pulsePeriod; set => _pulsePeriod = value; }
    public int Brightness { get; set; }

    public string ProductTypeName { get; set; } = string.Empty;
    public string Serial { get; set; } = string.Empty;
    public string HVersion { get; set; } = string.Empty;

    public SensorDevice(IUnit root, Dictionary<string, object> @params)
    {
        Parent = root;
        // child_address, prod_code, prod_type, prod_type_name, serial and h_version are read with
        // the indexer, so each must be present. A failed parse stores 0.
        int.TryParse(@params["child_address"]?.ToString(), out _address);
        int.TryParse(@params["prod_code"]?.ToString(), out _productCode);
        int.TryParse(@params["prod_type"]?.ToString(), out _productType);
        // sensivity and pulse_period are optional. An absent key keeps -1, while a present but
        // unparsable value gives 0.
        if (@params.ContainsKey("sensivity"))
            int.TryParse(@params["sensivity"]?.ToString(), out _sensitivity);
        if (@params.ContainsKey("pulse_period"))
            int.TryParse(@params["pulse_period"]?.ToString(), out _pulsePeriod);
        // Null values here give null, replacing the empty-string initializers.
        ProductTypeName = @params["prod_type_name"]?.ToString();
        Serial = @params["serial"]?.ToString();
        HVersion = @params["h_version"]?.ToString();
    }
}
