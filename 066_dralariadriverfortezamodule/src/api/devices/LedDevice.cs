/*
 * Holds two LED types. LedDevice is a plain descriptor read from a parameter dictionary and tied
 * to a parent unit. LedDeviceUnit is a live unit with a connection state group and a brightness
 * state group. Through IFortezaApi it sends online/offline notices and brightness changes to its
 * address. Every other command method on it throws NotSupportedException.
 */
using dralaria.driver.forteza.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.forteza.module.api.devices;

public class LedDevice : IFortezaDevice, IFortezaDeviceChild
{
    public IUnit Parent { get; set; }
    
    private int _address = -1;
    public int Address { get => _address; set => _address = value; }
    
    private int _productCode = -1;
    public int ProductCode { get => _productCode; set => _productCode = value; }
    
    private int _productType = -1;
    public int ProductType { get => _productType; set => _productType = value; }
    
    private int _brightness = -1;
    public int Brightness { get => _brightness; set => _brightness = value; }
    
    public string? ProductTypeName { get; set; }
    public string? Serial { get; set; }

    public LedDevice(IUnit root, Dictionary<string, object> @params)
    {
        Parent = root;
        // TryParse writes its out field even when it fails, so an unparsable or null value leaves
        // 0 rather than the -1 initializer. The dictionary indexer throws KeyNotFoundException
        // when a key is absent, so all six keys are required.
        int.TryParse(@params["child_address"]?.ToString(), out _address);
        int.TryParse(@params["prod_code"]?.ToString(), out _productCode);
        int.TryParse(@params["prod_type"]?.ToString(), out _productType);
        int.TryParse(@params["brightness"]?.ToString(), out _brightness);
        // The string properties become null when the stored value is null.
        ProductTypeName = @params["prod_type_name"]?.ToString();
        Serial = @params["serial"]?.ToString();
    }
}

/// <summary>
/// A LED indicator: shows the line's online state and takes a brightness in steps of 10.
/// </summary>
public class LedDeviceUnit : dralaria.primitives.poco.IxrarenUnit, IFortezaDevice, IFortezaCommandExecuter
{
    /// <summary>
    /// Null until the first SetOnline call, so that first call always sends a command, whichever
    /// value it carries.
    /// </summary>
    private bool? _online;

    public int Address { get; set; }
    public int ProductCode { get; set; }
    public int ProductType { get; set; }
    public string ProductTypeName { get; set; }
    public string Serial { get; set; }
    public int Brightness { get; set; }

    /// <summary>
    /// The container has two groups: connection (UNKNOWN, CONNECTED, DISCONNECTED) and brightness
    /// in steps of 10 from 0 to 100. The third list holds DISCONNECTED alone.
    /// </summary>
    public LedDeviceUnit(string uid, string name, ISettings @params, Microsoft.Extensions.Logging.ILogger logger) : base(uid,
        consts.Objects.FORTEZA_LED, name, dralaria.primitives.consts.UnitType.LedDriver, @params,
        new dralaria.lib.driver.states.StatesContainer(uid,
        [
            [consts.States.UNKNOWN, consts.States.CONNECTED, consts.States.DISCONNECTED],
            [consts.States.BRIGHTNESS_0, consts.States.BRIGHTNESS_10, consts.States.BRIGHTNESS_20, consts.States.BRIGHTNESS_30,
             consts.States.BRIGHTNESS_40, consts.States.BRIGHTNESS_50, consts.States.BRIGHTNESS_60, consts.States.BRIGHTNESS_70,
             consts.States.BRIGHTNESS_80, consts.States.BRIGHTNESS_90, consts.States.BRIGHTNESS_100]
        ],
        [consts.States.DISCONNECTED]))
    {
        // Unset settings default to -1 for the identifiers, 0 for Brightness and an empty string
        // for the text fields.
        Address = @params.Get<int>(consts.PARAMS.ADDRESS, -1);
        ProductCode = @params.Get<int>(consts.PARAMS.PROD_CODE, -1);
        ProductType = @params.Get<int>(consts.PARAMS.TYPE, -1);
        Brightness = @params.Get<int>(consts.PARAMS.BRIGHTNESS, 0);
        ProductTypeName = @params.Get(consts.PARAMS.TYPE_NAME, string.Empty);
        Serial = @params.Get(consts.PARAMS.SERIAL, string.Empty);
    }

    /// <summary>
    /// Sends the device whether it is online when that changes.
    /// </summary>
    public async ValueTask SetOnline(IFortezaApi api, bool isOnline, CancellationToken token)
    {
        // A repeat of the current value returns without sending anything. The cache is updated
        // before the send is awaited, so if the send throws, the new value is still recorded and
        // the next identical call is skipped.
        if (_online == isOnline)
            return;
        _online = isOnline;
        await api.SendActionToExecute((byte)Address, isOnline ? Proto.CmdCodes.LedOnline : Proto.CmdCodes.LedOffline, token);
    }

    /// <summary>
    /// Sends a parameter-save command whose five-byte payload is the brightness code, the new value
    /// cast to byte, and three zeros. The cast keeps only the low byte, so 300 goes out as 44.
    /// Brightness is stored only after the send completes. The result is success whenever the send
    /// does not throw.
    /// </summary>
    public async ValueTask<ApiResult> SetBrightness(IFortezaApi api, int newBrightness, CancellationToken token)
    {
        await api.SendActionToExecute(new FortezaReact((byte)Address, Proto.Commands.CMD_PAR_SAVE,
            [(byte)Proto.CmdCodes.CMD_SRV_BRIGHTNESS, (byte)newBrightness, 0, 0, 0]), token);
        Brightness = newBrightness;
        return new ApiResult(true, string.Empty);
    }

    /// <summary>
    /// Only SetOnline and SetBrightness act on an LED; all of these throw.
    /// </summary>
    public ValueTask<ApiResult> Arm(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> Disarm(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> WorkMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> LearnMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> SetPower(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> UnsetPower(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> RemoteControl(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> SetAdjustMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> SetWorkMode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> Mode(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> Treshold(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<ApiResult> Setup(IFortezaApi api, CancellationToken token) => throw new NotSupportedException();
}
