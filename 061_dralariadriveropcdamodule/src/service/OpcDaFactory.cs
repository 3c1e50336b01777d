/*
 * Builds OPC DA units from their internal type strings. The group, server and four item types
 * (integer, double, string, boolean) each map to their own class, and every class gets the same
 * uid, type, name and settings. A debug line is logged before the match, so unknown types are
 * logged too. Any unknown type then throws InvalidOperationException.
 */
using dralaria.driver.opc.da.module.units;
using dralaria.driver.opc.da.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using System;

namespace dralaria.driver.opc.da.module.service;

public class OpcDaFactory : UnitFactory<OpcDaFactory>
{
    public override string Brand      => "OPC";
    public override string Model      => "DA";
    public override string Version    => "1.0.0";
    public override string ServiceOwner => "DRALARIA_OPC_DA";

    public OpcDaFactory(
      ILogger<OpcDaFactory>         logger,
      IStringLocalizer<OpcDaFactory> stringLocalizer
    ) : base( logger, stringLocalizer ) { }

    public override IUnit CreateUnit(
      string   uid,
      string   internalType,
      string   name,
      ISettings settings
    )
    {
      void log()
          => base.Logger.Debug(
               "Create {0} with type {1}",
               uid,
               internalType
             );

      log();
      return internalType switch
      {
        "DRALARIA_OPC_DA_GROUP" => new Group( uid,
                                            internalType,                                                   
                                            name,
                                            settings),

      "DRALARIA_OPC_DA_SERVER" => new Server( uid, internalType, name, settings ),

      "DRALARIA_OPC_DA_INTEGER_ITEM" => new IntegerItem( uid, internalType, name, settings ),
      "DRALARIA_OPC_DA_DOUBLE_ITEM"  => new DoubleItem( uid, internalType, name, settings ),
      "DRALARIA_OPC_DA_STRING_ITEM"  => new StringItem( uid, internalType, name, settings ),
      "DRALARIA_OPC_DA_BOOLEAN_ITEM" => new BooleanItem( uid, internalType, name, settings ),

      _ => throw new InvalidOperationException( "Bad tree structure" ),
      };
    }
}
