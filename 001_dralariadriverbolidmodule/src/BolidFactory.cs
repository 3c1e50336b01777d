/*
 * Creates the driver's units from their internal type codes. CreateUnit maps each known
 * "AX_BOLID_…" code to its unit class and passes the uid, name and settings through unchanged. The
 * overridden properties give the brand, model, version and owner type the base UnitFactory reports
 * for the driver.
 */
using dralaria.driver.bolid.module.api;
using dralaria.driver.bolid.module.children;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module;

public class BolidFactory(ILogger<BolidFactory> logger, IStringLocalizer<BolidFactory> stringLocalizer)
  : UnitFactory<BolidFactory>(logger, stringLocalizer)
{
  public override string Brand       => "Bolid";
  public override string Model       => "SOAP Web-service";
  public override string Version     => "1.0.0";
  public override string ServiceOwner => "AX_BOLID_ROOT";

  public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
  {
    Logger.LogDebug(consts.Driver.LogId, "Create {uid} with type {internalType}", uid, internalType);

    // An empty or null name falls back to the localized resource key made from the type; for
    // example, "AX_BOLID_PORT" looks up "OBJECT_AX_BOLID_PORT".
    var unitName = string.IsNullOrEmpty(name) ? Localizer["OBJECT_" + internalType] : name;
    // Any code not listed below throws InvalidOperationException, so the caller sees an unknown
    // type in the tree as an error and gets no unit for it.
    return internalType switch
    {
      "AX_BOLID_AP"            => new AccessPointUnit(uid, unitName, settings),
      "AX_BOLID_AZ"            => new AccessZoneUnit(uid, unitName, settings),
      "AX_BOLID_PC"            => new PcUnit(uid, unitName, settings),
      "AX_BOLID_SECTION"       => new SectionUnit(uid, unitName, settings),
      "AX_BOLID_GROUP_SECTION" => new GroupSectionUnit(uid, unitName, settings),
      "AX_BOLID_PORT"          => new PortUnit(uid, unitName, settings),
      "AX_BOLID_DEVICE"        => new DeviceUnit(uid, unitName, settings),
      "AX_BOLID_READER"        => new ReaderUnit(uid, unitName, settings),
      "AX_BOLID_RELAY"         => new RelayUnit(uid, unitName, settings),
      "AX_BOLID_LOOP"          => new LoopUnit(uid, unitName, settings),
      "AX_BOLID_PKU"           => new PkuUnit(uid, unitName, settings),
      "AX_BOLID_PKU_LOOP"      => new PkuLoopUnit(uid, unitName, settings),
      "AX_BOLID_PKU_READER"    => new PkuReaderUnit(uid, unitName, settings),
      "AX_BOLID_PKU_RELAY"     => new PkuRelayUnit(uid, unitName, settings),
      _                        => throw new InvalidOperationException("Bad tree structure")
    };
  }
}
