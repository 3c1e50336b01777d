/*
 * Identifies the generic SNMP unit model and turns configuration tree entries into units,
 * accepting only the variable unit type.
 */
using dralaria.driver.snmp.module.children;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;


namespace dralaria.driver.snmp.module;

internal class SnmpFactory : UnitFactory<SnmpFactory>
{
  public override string Brand => "Generic-protocols";
  public override string Model => "SNMP";
  public override string Version => "1.0.0";

  public override string ServiceOwner => "AX_SNMP_AGENT";

  public SnmpFactory(ILogger<SnmpFactory> logger, IStringLocalizer<SnmpFactory> stringLocalizer) : base(logger, stringLocalizer)
  {
  }

  public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
  {
    Logger.LogDebug(Driver.LogId, "Create {uid} with type {internalType}", uid, internalType);
    // A null or empty name falls back to the localized text under the key object_ plus the
    // internal type, lowercased by the localizer helper.
    name = string.IsNullOrEmpty(name) ? Localizer.GetUnitLocalization(internalType) : name;

    // Any other internal type aborts with InvalidOperationException, so trees under this factory
    // may hold only variable units.
    return internalType switch
    {
      VariableUnit.INTERNAL_TYPE => new VariableUnit(uid, name, settings),
      _ => throw new InvalidOperationException("Bad tree structure")
    };
  }
}
