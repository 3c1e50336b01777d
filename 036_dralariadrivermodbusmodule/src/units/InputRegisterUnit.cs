/*
 * Describes an input register, read from its settings in the same way as HoldingRegisterUnit. The
 * address, reverse flag, string value, polling interval and interpretation type are top-level
 * settings. The bounds, interval type and format are read from the nested "number_settings"
 * section, and the format's key depends on the interpretation type.
 */
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.modbus.module.units;

internal sealed class InputRegisterUnit : IxrarenUnit, IInputUnit, IUniqueUnit
{
    internal const string INTERNAL_TYPE = "AX_MODBUS_INPUT_REGISTER";

    public InputRegisterUnit(
        string uid,
        string name,
        ISettings @params
    ) : base(
        uid: uid,
        internalType: "AX_MODBUS_INPUT_REGISTER",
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

    [Display(Order = 300, Name = "Reverse", Description = "Should values be reversed?")]
    public bool Reverse => Settings.Get<bool>("reverse", true);

    [Display(Order = 400, Name = "Register value", Description = "Value of the register")]
    public string Value => Settings.Get<string>("register_value", "0");

    [Display(Order = 500, Name = "Min value", Description = "Minimal value")]
    public double MinValue => _numberSettings.Get<double>("min_value", 0.0);

    [Display(Order = 600, Name = "Max value", Description = "Maximum value")]
    public double MaxValue => _numberSettings.Get<double>("max_value", 0.0);

    [Display(Order = 700, Name = "Polling interval", Description = "Interval in milliseconds")]
    public uint PollingInterval => Settings.Get<uint>("polling_interval", 1000);

    /// <summary>
    /// Casts the stored int directly to IntervalType, so values the enum does not name pass through
    /// unchanged.
    /// </summary>
    public IntervalType IntervalType => (IntervalType)_settingsByInterpretationType.Get<int>("interval_type", 0);

    public InterpretationType InterpretationType => (InterpretationType)Settings.Get<int>("interpretation_type", 0);

    /// <summary>
    /// The setting key is chosen from InterpretationType, so each interpretation type reads its own
    /// format key from the same section, with 0 when that key is missing.
    /// </summary>
    public InterpretationFormat InterpretationFormat => (InterpretationFormat)_numberSettings.Get<int>(InterpretationType.GetInterpretationFormatParamName(), 0);

    /// <summary>
    /// A fresh empty settings object stands in on every read when the section is missing.
    /// </summary>
    private ISettings _numberSettings => Settings.Get<ISettings>("number_settings", new IxrarenSettings<object>());

    /// <summary>
    /// The same section as _numberSettings.
    /// </summary>
    private ISettings _settingsByInterpretationType => _numberSettings;

    /// <summary>
    /// Three states in one group, static and shared by all instances.
    /// </summary>
    private static string[][] _binds = new string[][]
    {
        new string[] { "NORMAL", "ALARM", "UNKNOWN" }
    };
}
