/*
 * Describes a Modbus slave device. The slave address comes from the top-level settings, and the
 * expected count of each register kind comes from a nested "configuration_settings" section.
 * RegisterTypes lists the four register internal types, and GetRequiredNumOfRegisters maps each
 * one to its count, so a caller can go through the kinds and ask how many registers of each it
 * should expect.
 */
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.modbus.module.units;

internal sealed class DeviceUnit : IxrarenUnit, IDeviceUnit, IUniqueUnit
{
    internal const string INTERNAL_TYPE = "AX_MODBUS_DEVICE";

    public DeviceUnit(
        string uid,
        string name,
        ISettings @params
    ) : base(
        uid: uid,
        internalType: "AX_MODBUS_DEVICE",
        name: name,
        type: UnitType.DEVICE,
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


    /// <summary>
    /// Has the same Order value (100) as Guid.
    /// </summary>
    [Display(Order = 100, Name = "Address", Description = "Slave address of device")]
    
    public byte Address => Settings.Get<byte>("address", 0);

    [Display(Order = 200, Name = "Count of COILS", Description = "How many COILS does this device have?")]

    public ushort CoilCount => _configurationSettings.Get<ushort>("coil_count", 0);

    [Display(Order = 300, Name = "Count of DISCRETE_INPUTS", Description = "How many DISCRETE_INPUTS does this device have?")]

    public ushort DiscreteInputCount => _configurationSettings.Get<ushort>("discrete_input_count", 0);

    [Display(Order = 400, Name = "Count of INPUT_REGISTERS", Description = "How many INPUT_REGISTERS does this device have?")]

    public ushort InputCount => _configurationSettings.Get<ushort>("input_count", 0);

    [Display(Order = 500, Name = "Count of HOLDING_REGISTERS", Description = "How many HOLDING_REGISTERS does this device have?")]

    public ushort HoldingCount => _configurationSettings.Get<ushort>("holding_count", 0);

    public IEnumerable<string> RegisterTypes
    {
        get
        {
            // These strings must match the INTERNAL_TYPE constants of the register unit classes
            // and the cases in GetRequiredNumOfRegisters.
            yield return "AX_MODBUS_COIL_REGISTER";
            yield return "AX_MODBUS_DISCRETE_INPUT_REGISTER";
            yield return "AX_MODBUS_HOLDING_REGISTER";
            yield return "AX_MODBUS_INPUT_REGISTER";
        }
    }

    public int GetRequiredNumOfRegisters(string registerType)
    {
        // For example "AX_MODBUS_HOLDING_REGISTER" returns HoldingCount. Any other string,
        // including null, falls to the discard and returns 0.
        return registerType switch
        {
            "AX_MODBUS_COIL_REGISTER" => CoilCount,
            "AX_MODBUS_DISCRETE_INPUT_REGISTER" => DiscreteInputCount,
            "AX_MODBUS_HOLDING_REGISTER" => HoldingCount,
            "AX_MODBUS_INPUT_REGISTER" => InputCount,
            _ => 0
        };
    }

    /// <summary>
    /// A new empty IxrarenSettings is built on every read when the section is absent.
    /// </summary>
    private ISettings _configurationSettings => Settings.Get<ISettings>("configuration_settings", new IxrarenSettings<object>());

    /// <summary>
    /// A device has one group of two states.
    /// </summary>
    private static string[][] _binds = new string[][]
    {
        new string[] { "CONNECTED", "DISCONNECTED" }
    };
}
