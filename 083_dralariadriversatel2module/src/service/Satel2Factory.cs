/*
 * Turns a stored unit description into a live unit object for the Satel panel driver. CreateUnit
 * picks the concrete class by matching the internalType string and passes uid, name and settings
 * through unchanged.
 */
using dralaria.driver.satel2.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel2.module.service
{
    internal class Satel2Factory(ILogger<Satel2Factory> logger, IStringLocalizer<Satel2Factory> stringLocalizer)
        : UnitFactory<Satel2Factory>(logger, stringLocalizer)
    {
        /// <summary>
        /// Brand and Model repeat the DriverConst BRAND and MODEL values as literals.
        /// </summary>
        public override string Brand => "Satel";

        public override string Model => "Panel";

        public override string Version => "1.0.0";

        public override string ServiceOwner => "SATEL2";
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Matching is exact and case-sensitive. Any unlisted type, such as "SATEL2_PHONE",
            // yields a generic IxrarenUnit with UnitType.Undefined that keeps the given
            // internalType.
            IUnit output = internalType switch
            {
                "SATEL2_DOOR" => new Door(uid, name, settings),

                "SATEL2_EXPANDER" => new Expander(uid, name, settings),

                "SATEL2_LCD" => new LCD(uid, name, settings),

                "SATEL2_RELAY" => new Relay(uid, name, settings),

                "SATEL2_OBJECT" => new module.units.Object(uid, name, settings),

                "SATEL2_GROUP" => new module.units.Group(uid, name, settings),

                "SATEL2_ZONE" => new module.units.Zone(uid, name, settings),

                _ => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings),
            };
            return output;
        }
    }
}
