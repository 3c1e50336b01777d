using dralaria.driver.integral.module.consts;
using dralaria.driver.integral.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.integral.module.devices.childs;

/// <summary>
/// A subsystem below the controller; its identity comes from its settings, its class from the
/// section's ClassDevices by its type.
/// </summary>
public class SsoiChild : IxrarenUnit, ISsoiChild
{
    public string Address { get; init; }
    public string Model { get; init; }
    public string Serial { get; init; }
    public bool Active { get; set; }
    public int DeviceClass { get; init; }

    public SsoiChild(string uid, string internalType, string name, UnitType type, IDictionary<string, int> classDevices, ISettings settings)
        : base(uid, internalType, name, type, settings)
    {
        Address = settings.Get(PARAMS.Address, "") ?? "";
        Model = settings.Get(PARAMS.Model, "") ?? "";
        Serial = settings.Get(PARAMS.Serial, "") ?? "";
        Active = settings.Get(PARAMS.Active, false);
        DeviceClass = classDevices.TryGetValue(internalType, out var deviceClass) ? deviceClass : 0;
    }
}
