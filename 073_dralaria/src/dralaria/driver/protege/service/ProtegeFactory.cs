/*
 * Builds units for the Protege driver. It identifies itself to the base factory by brand, model,
 * version and service owner key. CreateUnit maps each internal type string onto a unit category
 * and wraps the result in an IxrarenUnit that keeps the given id, name and settings.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.protege.service
{
    public class ProtegeFactory : UnitFactory<ProtegeFactory>
    {
        public override string Brand => "ICT";
        public override string Model => "ProtegeGX";
        public override string Version => "1.0.0";
        public override string ServiceOwner => "PROTEGE_ROOT";

        public ProtegeFactory(
            ILogger<ProtegeFactory> logger,
            IStringLocalizer<ProtegeFactory> stringLocalizer)
            : base(logger, stringLocalizer)
        {
        }

        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Several strings share a category: inputs, trouble inputs, elevators and modules all
            // become Sensor, and PROTEGE_SITE becomes GroupArea. An unrecognised string still
            // yields a unit, with category Undefined and the string kept as its internal type.
            return internalType switch
            {
                "PROTEGE_SITE" => new IxrarenUnit(uid, "PROTEGE_SITE", name, UnitType.GroupArea, settings),
                "PROTEGE_CONTROLLER" => new IxrarenUnit(uid, "PROTEGE_CONTROLLER", name, UnitType.Controller, settings),
                "PROTEGE_DOOR" => new IxrarenUnit(uid, "PROTEGE_DOOR", name, UnitType.Lock, settings),
                "PROTEGE_AREA" => new IxrarenUnit(uid, "PROTEGE_AREA", name, UnitType.Zone, settings),
                "PROTEGE_OUTPUT" => new IxrarenUnit(uid, "PROTEGE_OUTPUT", name, UnitType.Relay, settings),
                "PROTEGE_INPUT" => new IxrarenUnit(uid, "PROTEGE_INPUT", name, UnitType.Sensor, settings),
                "PROTEGE_TROUBLE_INPUT" => new IxrarenUnit(uid, "PROTEGE_TROUBLE_INPUT", name, UnitType.Sensor, settings),
                "PROTEGE_ELEVATOR" => new IxrarenUnit(uid, "PROTEGE_ELEVATOR", name, UnitType.Sensor, settings),
                "PROTEGE_MODULE" => new IxrarenUnit(uid, "PROTEGE_MODULE", name, UnitType.Sensor, settings),
                _ => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings)
            };
        }
    }
}
