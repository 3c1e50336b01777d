/*
 * Builds driver units for Beltano devices. CreateUnit passes the caller's internal type code to
 * getUnitType, which turns it into a UnitType category. It then wraps the uid, the code, the name,
 * that category and the settings in a new IxrarenUnit. Brand, Model, Version and ServiceOwner are
 * fixed strings, and ServiceOwner equals the one code that getUnitType classifies as
 * UnitType.Service.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.service
{
    public class BeltanoFactory : UnitFactory<BeltanoFactory>
    {

        public override string Brand => "Beltano";
        public override string Model => "Beltano";
        public override string Version => "1.0.0";

        /// <summary>
        /// This value is the same string as the "AX_BELTANO" case in getUnitType, so a unit created
        /// with the owner's code comes out as UnitType.Service.
        /// </summary>
        public override string ServiceOwner => "AX_BELTANO";

        public BeltanoFactory(
          ILogger<BeltanoFactory> logger,
          IStringLocalizer<BeltanoFactory> stringLocalizer)
          : base(logger, stringLocalizer)
        {

        }

        /// <summary>
        /// Every type code, including unknown ones, yields an IxrarenUnit; only the assigned category
        /// differs.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) {
            // Example: "AX_BELTANO_KEY" gives Group, not Peripheral. "ax_beltano_door" gives
            // Undefined. A null code also reaches the discard arm and gives Undefined instead of
            // throwing.
            var type = getUnitType(internalType);
            // The raw internalType is stored next to the derived category, so a unit classed
            // Undefined still carries the code it was created from.
            return new IxrarenUnit(uid, internalType, name, type, settings);
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any unlisted or differently cased type code falls
        /// to UnitType.Undefined rather than throwing, so a new device kind still builds a unit.
        /// </summary>
        private static UnitType getUnitType(string internalType) => internalType switch
        {
            "AX_BELTANO" => UnitType.Service,
            "AX_BELTANO_NET" => UnitType.Group,
            "AX_BELTANO_SERVER" => UnitType.Group,
            "AX_BELTANO_LAN_CONTROLLER" => UnitType.Controller,
            "AX_BELTANO_VIRTUAL_CONTROLLER" => UnitType.Controller,
            "AX_BELTANO_CAN_CONTROLLER" => UnitType.Controller,
            "AX_BELTANO_LAN_CONVERTER" => UnitType.Converter,
            "AX_BELTANO_LAN_CONVERTERS_GROUP" => UnitType.Group,
            "AX_BELTANO_LAN_CONTROLLERS_GROUP" => UnitType.Group,
            "AX_BELTANO_KEYS_GROUP" => UnitType.Group,
            "AX_BELTANO_KEY" => UnitType.Group,
            "AX_BELTANO_VIRTUAL_CONTROLLERS_GROUP" => UnitType.Group,
            "AX_BELTANO_FACETERMINALS_GROUP" => UnitType.Group,
            "AX_BELTANO_FACETERMINAL" => UnitType.Peripheral,
            "AX_BELTANO_DOOR" => UnitType.Peripheral,
            "AX_BELTANO_TOURNIQUET" => UnitType.Peripheral,
            _ => UnitType.Undefined
        };


    }
}
