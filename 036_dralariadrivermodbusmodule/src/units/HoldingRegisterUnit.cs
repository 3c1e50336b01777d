/*
 * Describes a holding register. The top-level settings hold the address, the reverse flag, the
 * value, the polling interval and the interpretation type. A nested "number_settings" section
 * holds the min and max bounds, the interval type and the interpretation format. The key used for
 * the format is derived from InterpretationType, so the same number settings can give different
 * formats depending on how the register is interpreted.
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

internal sealed class HoldingRegisterUnit : IxrarenUnit, IHoldingUnit, IUniqueUnit
{
    internal const string INTERNAL_TYPE = "AX_MODBUS_HOLDING_REGISTER";

    public HoldingRegisterUnit(
        string uid,
        string name,
        ISettings @params
    ) : base(
        uid: uid,
        internalType: "AX_MODBUS_HOLDING_REGISTER",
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
    /// The int is cast to the enum without a range check, so an unnamed number comes back as an
    /// unnamed enum value.
    /// </summary>
    public IntervalType IntervalType => (IntervalType)_settingsByInterpretationType.Get<int>("interval_type", 0);

    public InterpretationType InterpretationType => (InterpretationType)Settings.Get<int>("interpretation_type", 0);

    
    /// <summary>
    /// The key comes from GetInterpretationFormatParamName on the current interpretation type, so
    /// changing that type changes which setting is read. A missing key gives 0.
    /// </summary>
    public InterpretationFormat InterpretationFormat => (InterpretationFormat)_numberSettings.Get<int>(InterpretationType.GetInterpretationFormatParamName(), 0);
    

    /// <summary>
    /// When the section is absent, a new empty settings object is built on every read, so all
    /// nested getters return their defaults.
    /// </summary>
    private ISettings _numberSettings => Settings.Get<ISettings>("number_settings", new IxrarenSettings<object>());

    /// <summary>
    /// Another name for _numberSettings; both read the same section.
    /// </summary>
    private ISettings _settingsByInterpretationType => _numberSettings;

    /// <summary>
    /// One group of three states, shared by all instances.
    /// </summary>
    private static string[][] _binds = new string[][]
    {
        new string[] { "NORMAL", "ALARM", "UNKNOWN" }
    };
}
