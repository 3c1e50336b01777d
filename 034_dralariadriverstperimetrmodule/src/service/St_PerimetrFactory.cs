/*
 * Supplies the ST-Perimetr PUI-32 driver's identity strings and builds unit objects from their
 * internal type strings. These type strings are the same ones RootExt matches when it finds loops
 * and channels, and ServiceOwner equals the root type that SetDefState leaves without an UNKNOWN
 * state.
 */
using dralaria.driver.st_perimetr.module.consts;
using dralaria.driver.st_perimetr.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.st_perimetr.module.service
{
    internal class St_PerimetrFactory : UnitFactory<St_PerimetrFactory>
    {
        /// <summary>
        /// The logger and localizer go straight to the UnitFactory base.
        /// </summary>
        public St_PerimetrFactory(ILogger<St_PerimetrFactory> logger, IStringLocalizer<St_PerimetrFactory> stringLocalizer)
            : base(logger, stringLocalizer)
        {
        }

        #region Overrides of UnitFactory<St_PerimetrFactory>

        public override string Brand => "ST-Perimetr";

        public override string Model => "PUI-32";

        public override string Version => "1.0.0";

        public override string ServiceOwner => "ST_PERIMETR_PUI_32";

        /// <summary>
        /// Maps each device-tree type string to its unit class. An unrecognized type still yields a
        /// plain IxrarenUnit with a default UnitType, so building the tree never fails on an unknown
        /// type.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Segment channels get the VibroChannel class, while plain channels get Channel.
            return internalType switch
                   {
                       "ST_PERIMETR_PUI_32" => new Pui_32(uid, name, settings),
                       "ST_PERIMETR_LOOP" => new Loop(uid, name, settings),
                       "ST_PERIMETR_SEGMENT_CHANNEL" => new VibroChannel(uid, name, settings),
                       "ST_PERIMETR_CHANNEL" => new Channel(uid, name, settings),
                       _ => new IxrarenUnit(uid, internalType, name, default(UnitType), settings),
                   };
        }

        #endregion
    }
}
