/*
 * Models a two-technology detector in two forms. DoubleDeviceUnit is the tree unit. Its
 * constructor reads address, product code, type, letter, type name and serial from the settings
 * with defaults, and sets up a states container with a connection group, an arming group and a
 * further list of states. Each of its command methods sends one action code to the device address
 * through the given api and reports success once the send returns; three commands this detector
 * lacks throw. DoubleDevice is a plain child record that holds the same six values, read from a
 * dictionary, and points back to its parent unit.
 */
using dralaria.driver.forteza.module.consts;
using dralaria.driver.forteza.module.interfaces;
using dralaria.driver.forteza.module.utils;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.forteza.module.api.devices;

/// <summary>
/// A double (two-technology) detector; a Format one is polled for its extended state.
/// </summary>
public class DoubleDeviceUnit : IxrarenUnit, IFortezaDevice, IFortezaStatesManagement, IFortezaCommandExecuter
{
    /// <summary>
    /// Bus address from the settings, -1 when missing; send passes it to the api as a byte.
    /// </summary>
    public int Address { get; set; }
    public int ProductCode { get; set; }
    public int ProductType { get; set; }
    public string ProductTypeName { get; set; }
    public string Serial { get; set; }
    public int Letter { get; set; }

    /// <summary>
    /// Compares the raw type code with TYPE_FORMAT.
    /// </summary>
    public bool IsFormatDevice => ProductType == (int)Proto.DeviceTypes.TYPE_FORMAT;

    public DoubleDeviceUnit(string uid, string name, ISettings @params, ILogger logger) : base(uid,
        Objects.FORTEZA_DOUBLE, name, UnitType.Sensor, @params, new StatesContainer(uid,
        [
            [States.UNKNOWN, States.CONNECTED, States.DISCONNECTED],
            [States.DISARMED, States.ARMED, States.ALARM, States.WAS_ALARM]
        ],
        [States.ALARM, States.DISCONNECTED, States.TAMPER, States.ALARM_INIT, States.LOW_POWER, States.WAS_ALARM]))
    {
        // Missing settings give -1 for address, code and type, 0 for the letter, and an empty
        // string for the type name and serial.
        Address = @params.Get<int>(PARAMS.ADDRESS, -1);
        ProductCode = @params.Get<int>(PARAMS.PROD_CODE, -1);
        ProductType = @params.Get<int>(PARAMS.TYPE, -1);
        Letter = @params.Get<int>(PARAMS.LETTER, 0);
        ProductTypeName = @params.Get(PARAMS.TYPE_NAME, string.Empty);
        Serial = @params.Get(PARAMS.SERIAL, string.Empty);
    }

    /// <summary>
    /// Sets false each unbound state that the new set lacks, one SetState call at a time. With
    /// newStates holding only TAMPER, ALARM_INIT, ALARM_RC, ALARM_IR, ALARM_RL and LOW_POWER go
    /// false and TAMPER is left. The match is by exact string.
    /// </summary>
    public async ValueTask DisableUnabledUnbindedStates(List<string> newStates, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        foreach (var state in GetStatesListWithoutBinds().Where(s => !newStates.Contains(s)))
            await this.SetState(bus, state, false, localizer, false, token);
    }

    /// <summary>
    /// A fresh list on every call, so callers cannot change the unit's set.
    /// </summary>
    public List<string> GetStatesListWithoutBinds() =>
        [States.ALARM_INIT, States.ALARM_RC, States.ALARM_IR, States.ALARM_RL, States.LOW_POWER, States.TAMPER];

    /// <summary>
    /// Success is reported as soon as the send completes; an exception from the api reaches the
    /// caller instead.
    /// </summary>
    private async ValueTask<ApiResult> send(IFortezaApi api, Proto.CmdCodes code, CancellationToken token)
    {
        await api.SendActionToExecute((byte)Address, code, token);
        return new ApiResult(true, string.Empty);
    }

    public ValueTask<ApiResult> Arm(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.Arm, token);

    public ValueTask<ApiResult> Disarm(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.Disarm, token);

    public ValueTask<ApiResult> WorkMode(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.WorkingMode, token);

    public ValueTask<ApiResult> LearnMode(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.StudyMode, token);

    public ValueTask<ApiResult> SetPower(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.SetPower, token);

    public ValueTask<ApiResult> UnsetPower(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.UnsetPower, token);

    public ValueTask<ApiResult> RemoteControl(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.SendRc, token);

    /// <summary>
    /// Back to duty mode.
    /// </summary>
    public ValueTask<ApiResult> Mode(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.DutyMode, token);

    /// <summary>
    /// Switches to threshold mode.
    /// </summary>
    public ValueTask<ApiResult> Treshold(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.ThresholdMode, token);

    /// <summary>
    /// Adjustment mode.
    /// </summary>
    public ValueTask<ApiResult> Setup(IFortezaApi api, CancellationToken token) => send(api, Proto.CmdCodes.AdjustMode, token);

    /// <summary>
    /// This detector has none of these three commands; each call throws NotSupportedException.
    /// </summary>
    public ValueTask<ApiResult> SetAdjustMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();

    public ValueTask<ApiResult> SetWorkMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();

    public ValueTask<ApiResult> SetBrightness(IFortezaApi api, int newBrightness, CancellationToken token) => throw new NotSupportedException();
}

public class DoubleDevice : IFortezaDevice, IFortezaDeviceChild
{
    public IUnit Parent { get; set; }
    public int Address { get; set; }
    public int ProductCode { get; set; }
    public int ProductType { get; set; }
    public string ProductTypeName { get; set; }
    public string Serial { get; set; }
    public int Letter { get; set; }

    /// <summary>
    /// Unlike the unit, this has no defaults: all six keys must be present, or the indexer throws
    /// KeyNotFoundException. Numbers go through Convert.ToInt32.
    /// </summary>
    public DoubleDevice(IUnit root, Dictionary<string, object> @params)
    {
        Parent = root;
        Address = Convert.ToInt32(@params[PARAMS.ADDRESS]);
        ProductCode = Convert.ToInt32(@params[PARAMS.PROD_CODE]);
        ProductType = Convert.ToInt32(@params[PARAMS.TYPE]);
        ProductTypeName = @params[PARAMS.TYPE_NAME].ToString() ?? string.Empty;
        Serial = @params[PARAMS.SERIAL].ToString() ?? string.Empty;
        Letter = Convert.ToInt32(@params[PARAMS.LETTER]);
    }
}
