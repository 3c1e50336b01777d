   /*
    * Builds the unit object for each internal type string of the Streletz driver, and reports the
    * brand, model, version and service owner declared by the UnitFactory base. CreateUnit picks
    * one of the unit classes by exact, case-sensitive match on internalType and passes uid, name
    * and settings through unchanged, so one class can serve several types. Every internal type
    * that has commands in DeviceCommandMap is among the types created here.
    */
   using dralaria.driver.streletz.module.api;
   using dralaria.driver.streletz.module.consts;
   using dralaria.driver.streletz.module.units;
   using dralaria.lib.driver.abstraction;
   using dralaria.primitives.consts;
   using dralaria.primitives.poco;
   using dralaria.primitives.poco.interfaces;
   using Microsoft.Extensions.Localization;
   using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace dralaria.driver.streletz.module.service;

#pragma warning disable

internal class StreletzFactory( ILogger<StreletzFactory> logger, IStringLocalizer<StreletzFactory> stringLocalizer ) : UnitFactory<StreletzFactory>( logger, stringLocalizer )
   {
   /// <summary>
   /// Brand, Model and Version return the same text as DriverConst.BRAND, MODEL and VERSION, but as
   /// separate literals, so the two places must be edited together to stay equal.
   /// </summary>
   public override string Brand
      {
      get { return "TELVANOR-SPECTR"; }
      }

   public override string Model
      {
      get { return "ISB Streletz-Integral API"; }
      }

   public override string Version
      {
      get { return "1.0.0"; }
      }

   /// <summary>
   /// The owner value equals the internal type that CreateUnit turns into the Root unit.
   /// </summary>
   public override string ServiceOwner
      {
      get { return "AX_STRELETZ"; }
      }

   /// <summary>
   /// For example, "AX_STRELETZ_RROP_RADIO" yields an IxrarenUnit of UnitType.DEVICE, while
   /// "AX_STRELETZ_RROP_PARTITION" yields a Partition. Any other string reaches the discard arm and
   /// throws NotImplementedException, and so do null and a known name in another letter case. A new
   /// internal type therefore needs an arm here before units of it can be created.
   /// </summary>
   public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings )
      {
      // The root key and the zone groups give virtual or grouping units, while controller and
      // module keys give physical IxrarenUnit instances; several keys share one unit class and differ
      // only by the internalType passed on.
      return internalType switch
      {
  "AX_STRELETZ" =>  new IxrarenUnit( uid, internalType, name, UnitType.Root, settings ),
                "AX_STRELETZ_SEGMENT" =>  new Segment( uid, internalType, name, settings ),
                "AX_STRELETZ_LOCAL_ZONE_GROUP" =>  new DeviceGroup( uid, internalType, name, settings ),
                "AX_STRELETZ_GLOBAL_ZONE_GROUP" =>  new DeviceGroup( uid, internalType, name, settings ),
                "AX_STRELETZ_RROP_I" => new IxrarenUnit( uid, internalType, name, UnitType.DEVICE, settings ),
                "AX_STRELETZ_RROP_RADIO" => new IxrarenUnit( uid, internalType, name, UnitType.DEVICE, settings ),
                "AX_STRELETZ_RR_I_PRO" => new IxrarenUnit( uid, internalType, name, UnitType.DEVICE, settings ),
                "AX_STRELETZ_RROP_PARTITION" => new Partition( uid, internalType, name, settings ),
                "AX_STRELETZ_RROP_RADIO_RELAY" => new Relay( uid, internalType, name, settings ),
                "AX_STRELETZ_RROP_RADIO_INPUT" => new Sensor( uid, internalType, name, settings ),
                "AX_STRELETZ_RADIO_DEVICE" => new Sensor( uid, internalType, name, settings ),
                "AX_STRELETZ_IO_RADIO_DEVICE" => new IxrarenUnit( uid, internalType, name, UnitType.DEVICE, settings ),
                "AX_STRELETZ_IO_RADIO_DEVICE_INPUT" => new Sensor( uid, internalType, name, settings ),
                "AX_STRELETZ_BSL240_I" => new IxrarenUnit( uid, internalType, name, UnitType.DEVICE, settings ),
                "AX_STRELETZ_BSL240_I_DEVICE" => new IxrarenUnit( uid, internalType, name, UnitType.DEVICE, settings ),
                "AX_STRELETZ_BSL240_I_PARTITION" => new Partition( uid, internalType, name, settings ),
                "AX_STRELETZ_IO_DEVICE" => new IxrarenUnit( uid, internalType, name, UnitType.DEVICE, settings ),
                "AX_STRELETZ_IO_DEVICE_PARTITION" => new Partition( uid, internalType, name, settings ),
                "AX_STRELETZ_IO_DEVICE_RELAY" => new Relay( uid, internalType, name, settings ),
                "AX_STRELETZ_IO_DEVICE_INPUT" => new Sensor( uid, internalType, name, settings ),
                "AX_STRELETZ_DEVICE" => new Device( uid, internalType, name, settings ),
                "AX_STRELETZ_PARTITION" => new Partition( uid, internalType, name, settings ),
                "AX_STRELETZ_GROUP_OUTPUTS" => new Partition( uid, internalType, name, settings ),
                "AX_STRELETZ_SYSTEM_USER_GROUP" => new User( uid, internalType, name, settings ),
                "AX_STRELETZ_LOCAL_USER" => new User( uid, internalType, name, settings ),
                "AX_STRELETZ_BRACELETE" => new Bracelete( uid, internalType, name, settings ),
         _ => throw new NotImplementedException( "Unit type " + internalType + " not implemented" ),
      };
      }
}
