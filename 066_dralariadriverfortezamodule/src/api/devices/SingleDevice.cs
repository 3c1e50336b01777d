/*
 * Holds the single-device types. SingleDeviceUnit follows the same pattern as the sensor unit but
 * also carries a control mode and an antimask setting. SetAdjustMode and SetWorkMode combine these
 * into a control byte and send it as a configuration change. The other commands send one code each
 * or throw. SingleDevice is the matching descriptor read from a dictionary and tied to a parent
 * unit.
 */
using dralaria.driver.forteza.module.enums;
using dralaria.driver.forteza.module.interfaces;
using dralaria.driver.forteza.module.utils;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.forteza.module.api.devices;

public class SingleDeviceUnit : IxrarenUnit, IFortezaDevice, IFortezaStatesManagement, IFortezaCommandExecuter
{
     private readonly ILogger _logger;
    
    private int _address = -1;
    public int Address { get => _address; set => _address = value; }

    private int _productCode = -1;
    public int ProductCode { get => _productCode; set => _productCode = value; }

    private int _productType = -1;
    public int ProductType { get => _productType; set => _productType = value; }
    
    /// <summary>
    /// Holds the base control bits; both mode-setting methods OR their flags onto this value.
    /// </summary>
    private int _controlMode = -1;
    public int ControlMode { get => _controlMode; set => _controlMode = value; }

    public string? ProductTypeName { get; set; }
    public string? Serial { get; set; }
    public string? Antimask { get; set; }
    public int Brightness { get; set; }
    
    public SingleDeviceUnit(string uid, string name, ISettings @params, ILogger logger) : base(uid,
        "AX_FORTEZA_SINGLE", name, UnitType.Sensor, @params, GetStatesContainer(uid))
    {
        _logger = logger;
        // Every field is parsed; any field that fails to parse becomes 0.
        if (!int.TryParse(@params["child_address"]?.ToString(), out _address)
            | !int.TryParse(@params["prod_code"]?.ToString(), out _productCode)
            | !int.TryParse(@params["prod_type"]?.ToString(), out _productType)
            | !int.TryParse(@params["ctrl_mode"]?.ToString(), out _controlMode)
           )
            _logger.LogError(consts.PARAMS.LoggerID, "Error create children node with Uid: {0}", uid);
        
        // Antimask is kept as raw text; the mode methods compare it only with "1".
        ProductTypeName = @params["prod_type_name"]?.ToString();
        Serial = @params["serial"]?.ToString();
        Antimask = @params["antimask"]?.ToString();
    }

    /// <summary>
    /// The same state groups and third list as the sensor unit.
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
    /// Clears each fixed unbound state that newStates lacks and leaves the others untouched. For
    /// example, an empty newStates clears all four.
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
    /// A new list is returned on every call.
    /// </summary>
    public List<string> GetStatesListWithoutBinds() => ["ALARM_INIT", "ALARM_RC", "LOW_POWER", "TAMPER"];

    /// <summary>
    /// Each of these commands sends one code to Address cast to byte, and returns success once the
    /// send completes without throwing.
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

    public async ValueTask<ApiResult> SetAdjustMode(IFortezaApi api, CancellationToken token)
    {
        // The antivandalism bit is set only when Antimask is exactly "1"; any other value or null
        // leaves it clear.
        var control = ControlMode | (Antimask == "1" ? (byte)CtrlMask.Antivandalism : (byte)0);
        // The adjust-threshold bit is always added here. With ControlMode 0 and Antimask "1", the
        // control value is Antivandalism | AdjustModeThreshold. A ControlMode of -1 makes control
        // -1, which is sent as 255.
        control |= (byte)CtrlMask.AdjustModeThreshold;
        // The payload is the control-mode code, 0, the control byte, 0, 0, sent as a configuration
        // change.
        await api.SendActionToExecute(new FortezaReact((byte) Address, Proto.Commands.CmdConfigChange,
            [(byte)Proto.CmdCodes.CMD_SRV_CTRL_MODE, 0, (byte) control, 0, 0]), token);
        return new ApiResult(true, string.Empty);
    }

    /// <summary>
    /// Builds the same control value as SetAdjustMode but does not add AdjustModeThreshold. If
    /// ControlMode already contains that bit, it is still sent.
    /// </summary>
    public async ValueTask<ApiResult> SetWorkMode(IFortezaApi api, CancellationToken token)
    {
        var control = ControlMode | (Antimask == "1" ? (byte)CtrlMask.Antivandalism : (byte)0);
        await api.SendActionToExecute(new FortezaReact((byte) Address, Proto.Commands.CmdConfigChange,
            [(byte)Proto.CmdCodes.CMD_SRV_CTRL_MODE, 0, (byte)control, 0, 0]), token);
        return new ApiResult(true, string.Empty);
    }

    /// <summary>
    /// Mode, Treshold, Setup and brightness are not available for this device and throw.
    /// </summary>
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
/// A descriptor with the same fields as SingleDeviceUnit, read from a plain dictionary without
/// logging.
/// </summary>
public class SingleDevice : IFortezaDevice, IFortezaDeviceChild
{
    public IUnit Parent { get; set; }
    
    private int _address = -1;
    public int Address { get => _address; set => _address = value; }
    
    private int _productCode = -1;
    public int ProductCode { get => _productCode; set => _productCode = value; }
    
    private int _productType = -1;
    public int ProductType { get => _productType; set => _productType = value; }
    
    private int _controlMode = -1;
    public int ControlMode { get => _controlMode; set => _controlMode = value; }
    
    public string? ProductTypeName { get; set; }
    public string? Serial { get; set; }
    public string? Antimask { get; set; }
    public int Brightness { get; set; }

    public SingleDevice(IUnit root, Dictionary<string, object> @params)
    {
        Parent = root;
        // Each TryParse stores 0 on failure, replacing the -1 initializer.
        int.TryParse(@params["child_address"]?.ToString(), out _address);
        int.TryParse(@params["prod_code"]?.ToString(), out _productCode);
        int.TryParse(@params["prod_type"]?.ToString(), out _productType);
        // ctrl_mode is optional: an absent key keeps -1, and an unparsable value gives 0.
        if (@params.ContainsKey("ctrl_mode"))
            int.TryParse(@params["ctrl_mode"]?.ToString(), out _controlMode);
        ProductTypeName = @params["prod_type_name"].ToString();
        Serial = @params["serial"].ToString();
        // antimask is optional and stays null when absent, which the mode methods treat as not
        // "1".
        if (@params.ContainsKey("antimask"))
            Antimask = @params["antimask"].ToString();
    }
}
