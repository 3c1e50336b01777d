/*
 * Builds units for the Norrinix driver from an internal type name and registers under the same
 * brand, model, version and service owner as the driver. A reader is created as a DEVICE unit with
 * the given uid, name and settings. Any other type is rejected.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module.services
{
    public class Norrinix2Factory : UnitFactory<Norrinix2Factory>
    {
        public override string Brand => Consts.BRAND;

        public override string Model => Consts.MODEL;

        public override string Version => Consts.VERSION;

        public override string ServiceOwner => Consts.OBJ_NORRINIX2_SERVER;

        public Norrinix2Factory(
            ILogger<Norrinix2Factory> logger,
            IStringLocalizer<Norrinix2Factory> localizer

        ) : base(logger, localizer)
        {

        }

        /// <summary>
        /// Only AX_NORRINIX2_READER can be built here; any other type throws, so every type yielded
        /// from the driver's download must be handled by this method.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            IxrarenUnit unit;
            if (internalType == Consts.OBJ_NORRINIX2_READER)
            {
                // The constant is passed as the unit's type rather than the internalType argument,
                // though the two are equal on this branch. The settings object is handed on as
                // received.
                unit = new (uid, Consts.OBJ_NORRINIX2_READER, name, UnitType.DEVICE, settings);
            }
            else throw new InvalidOperationException("Bad tree structure");
            return unit;
        }
    }
}
