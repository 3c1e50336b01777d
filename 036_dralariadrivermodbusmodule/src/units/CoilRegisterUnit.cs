/*
 * Describes one coil under a device. Every field is read from the unit's settings when it is
 * accessed, and each has a default for when it is missing. The Display attributes give the name,
 * description and ordering that are shown for each field.
 */
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.modbus.module.units;

internal sealed class CoilRegisterUnit : IxrarenUnit, ICoilUnit, IUniqueUnit
{
    internal const string INTERNAL_TYPE = "AX_MODBUS_COIL_REGISTER";

    public CoilRegisterUnit(
        string uid,
        string name,
        ISettings @params
    ) : base(
        uid: uid,
        internalType: "AX_MODBUS_COIL_REGISTER",
        name: name,
        type: UnitType.Undefined,
        @params: @params,
        states: new StatesContainer(
            uid: uid,
            binds: _binds
        )
    )
    {
    }

    [Display(Order = 100, Name = "GUID", Description = "Globally unique ID of the item")]
    public string Guid => Settings.Get<string>("guid", string.Empty);

    [Display(Order = 200, Name = "Register address", Description = "Index of register")]
    public ushort Address => (ushort)Settings.Get<int>("address", 0);

    [Display(Order = 300, Name = "Register value", Description = "Value of the register")]
    public bool Value => Settings.Get<bool>("register_value", false);

    /// <summary>
    /// Defaults to 1000 ms when unset.
    /// </summary>
    [Display(Order = 400, Name = "Polling interval", Description = "Interval in milliseconds")]
    public uint PollingInterval => Settings.Get<uint>("polling_interval", 1000);

    /// <summary>
    /// A single group of three states. The field is static, so all instances share it, and it is
    /// ready before any constructor hands it to StatesContainer.
    /// </summary>
    private static string[][] _binds = new string[][]
    {
        new string[] { "ENABLED", "DISABLED", "UNKNOWN" }
    };
}
