/*
 * Maps each of the three internal types the driver uses to a unit with the matching tree role.
 * Each unit gets a state container obtained from its uid and internal type.
 */
using dralaria.driver.bacnet_server.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bacnet_server.module.services;

internal class BacnetServerFactory(
    ILogger<BacnetServerFactory> logger,
    IStringLocalizer<BacnetServerFactory> stringLocalizer) : UnitFactory<BacnetServerFactory>(logger, stringLocalizer)
{
  public override string Brand => "Generic-protocols";

  public override string Model => "BACnet Server";

  public override string Version => "1.0.0";

  public override string ServiceOwner => "AX_BACNET_SERVER_SYSTEM";

  public override IUnit CreateUnit(
      string uid,
      string internalType,
      string name,
      ISettings settings)
  {
    IStates states = uid.GetStateContainer(internalType);

    // Root, device and binary input map to the Root, DEVICE and Sensor unit types. Any other
    // internal type throws, so an unknown type is never turned into a unit.
    return internalType switch
    {
      "AX_BACNET_SERVER_SYSTEM" => new IxrarenUnit(uid, internalType, name, UnitType.Root, settings, states),
      "AX_BACNET_SRV_DEVICE" => new IxrarenUnit(uid, internalType, name, UnitType.DEVICE, settings, states),
      "AX_BACNET_BINARY_INPUT" => new IxrarenUnit(uid, internalType, name, UnitType.Sensor, settings, states),
      _ => throw new InvalidOperationException("Bad tree structure"),
    };
  }
}
