/*
 * Describes one discrete input under a device. Its GUID, register address, boolean value and
 * polling interval are read from the unit's settings each time they are accessed, and each falls
 * back to a default. It is bound to three states.
 */
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.modbus.module.units;

internal sealed class DiscreteInputRegisterUnit : IxrarenUnit, IDiscreteInputUnit, IUniqueUnit
{
    internal const string INTERNAL_TYPE = "AX_MODBUS_DISCRETE_INPUT_REGISTER";

    public DiscreteInputRegisterUnit(
        string uid,
        string name,
        ISettings @params
    ) : base(
        uid: uid,
        internalType: "AX_MODBUS_DISCRETE_INPUT_REGISTER",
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

    [Display(Order = 400, Name = "Polling interval", Description = "Interval in milliseconds")]
    public uint PollingInterval => Settings.Get<uint>("polling_interval", 1000);

    /// <summary>
    /// Static and shared by all instances; it holds one group of three states for StatesContainer.
    /// </summary>
    private static string[][] _binds = new string[][]
    {
        new string[] { "ENABLED", "DISABLED", "UNKNOWN" }
    };
}
