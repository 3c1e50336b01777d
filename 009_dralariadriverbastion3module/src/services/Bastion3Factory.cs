/*
 * Builds units for the TwinPro Bastion-3 driver. It turns each unit's internal type string into a
 * unit category. The brand, model, version and service-owner strings identify this driver, and the
 * base factory receives the logger and localizer. CreateUnit keeps only the text after the last
 * underscore of the internal type and maps that suffix to a UnitType.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.bastion3.module.services;

public class Bastion3Factory : UnitFactory<Bastion3Factory> 
{ 
    public override string Brand => "TwinPro";
    public override string Model => "Bastion-3";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "AX_BASTION3";
    
    public Bastion3Factory(ILogger<Bastion3Factory> logger, IStringLocalizer<Bastion3Factory> localizer) 
        : base(logger, localizer) {}
        
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) 
    {
        // With no underscore, LastIndexOf returns -1, so the whole string is used. For example
        // "B3_READER" and "READER" both give "READER", while a trailing underscore leaves an empty
        // suffix that maps to Undefined.
        var type = internalType.Substring(internalType.LastIndexOf('_') + 1);
        // Matching is case-sensitive, and any suffix not listed here becomes Undefined rather than
        // failing.
        var unitType = type switch
        {
            "DEVICE" or "MODULE" or "HOST" or "INSTANCE" or "SERVICE" or "KLS" or "CONTROLLER" => UnitType.Service,
            "GROUP" or "PERIMETER" or "PARTITION" => UnitType.Group,
            "SEGMENT" => UnitType.INTRUSION_ALARM,
            "DOOR" or "GATE" or "TURNSTILE" => UnitType.Lock,
            "READER" => UnitType.READER,
            "OUTPUT" or "LAMP" or "RELAY" => UnitType.OUTPUT,
            "LINE" => UnitType.LINE,
            "INPUT" => UnitType.INPUT,
            "SENSOR" => UnitType.SENSOR,
            _ => UnitType.Undefined
        };

        // Every kind, including Undefined, is built as the same unit class; only the unit type
        // differs.
        return new IxrarenUnit(uid, internalType, name, unitType, settings);
    }
}
