/*
 * Registers the Cortex driver's brand, model, version and root internal type with the shared
 * UnitFactory base, and creates units whose UnitType is derived from their internal type string.
 */
using dralaria.driver.cortex.module.api;
using dralaria.driver.cortex.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.cortex.module.services;

public class CortexFactory : UnitFactory<CortexFactory>
{
   public override string Brand => Constants.BRAND;
   public override string Model => Constants.MODEL;
   public override string Version => Constants.VERSION;
   public override string ServiceOwner => Constants.CORTEX_ROOT;

   public CortexFactory(ILogger<ICortexApi> logger, IStringLocalizer<CortexFactory> stringLocalizer) : base(logger, stringLocalizer)
   {
   }

   /// <summary>
   /// The unit is created even when internalType is unknown, and it then carries
   /// UnitType.Undefined.
   /// </summary>
   public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
   {
      return new IxrarenUnit(uid, internalType, name, GetUnitType(internalType), settings);
   }

   /// <summary>
   /// Object units map to security partitions and zone units to detection loops, e.g.
   /// "AX_CORTEX_ZONE" gives DetectionLoop.
   /// </summary>
   internal static UnitType GetUnitType(string internalType)
   {
      return internalType switch
      {
         Constants.CORTEX_ROOT => UnitType.DriverRoot,
         Constants.CORTEX_OBJECT => UnitType.SecurityParition,
         Constants.CORTEX_ZONE => UnitType.DetectionLoop,
         Constants.CORTEX_OUTPUT => UnitType.Output,
         _ => UnitType.Undefined,
      };
   }
}
