/*
 * Builds driver units for the Rubezh Strazh integration. CreateUnit maps an internal type string
 * to a unit role and a state layout, then wraps both with the id, name and settings. Three type
 * strings are known; any other string yields a NONE unit whose only state is UNKNOWN.
 */
using System;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.services
{

    public class RubezhStrazhFactory : UnitFactory<RubezhStrazhFactory>
    {
        public RubezhStrazhFactory(ILogger<RubezhStrazhFactory> logger, IStringLocalizer<RubezhStrazhFactory> stringLocalizer)
            : base(logger, stringLocalizer)
        { }

        public override string Brand => "Rubezh";

        public override string Model => "RUBEZH STRAZH";

        public override string Version => "1.0.0";

        public override string ServiceOwner => "AX_RUBEZH_STRAZH";

        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // The states come from the same type string as the role below, so the two switches
            // must list the same strings. A string added to only one of them gets default states
            // or the role NONE.
            var states = GetStateContainer(uid, internalType);

            var unitType = internalType switch
            {
                "AX_RUBEZH_STRAZH" => UnitType.Root,
                "AX_RUBEZH_STRAZH_DEVICE" => UnitType.Controller,
                "AX_RUBEZH_STRAZH_AP" => UnitType.Lock,
                _ => UnitType.NONE
            };

            return new dralaria.primitives.poco.IxrarenUnit(uid, internalType, name, unitType, settings, states);
        }

        /// <summary>
        /// Each container gets the uid, an array of state groups, and a second array of names taken
        /// from those groups. The root passes DISCONNECTED, while the device and the access point
        /// both pass ALERT and WARN.
        /// </summary>
        private static StatesContainer GetStateContainer(string uid, string internalType) =>
            internalType switch
            {
                "AX_RUBEZH_STRAZH" => new StatesContainer(
                    uid!, new[] { new[] { "UNKNOWN", "CONNECTED", "DISCONNECTED" } }, new[] { "DISCONNECTED" }),
                "AX_RUBEZH_STRAZH_DEVICE" => new StatesContainer(
                    uid!,
                    new[] { new[] { "UNKNOWN", "CONNECTED", "DISCONNECTED" },
                        new[] { "TAMPER" },
                        new[] { "TROUBLE" },
                        new[] { "ALERT" },
                        new[] { "WARN" } },
                    new[] { "ALERT", "WARN" }),
                "AX_RUBEZH_STRAZH_AP" => new StatesContainer(
                    uid!,
                    new[] { new[] { "UNKNOWN", "NORMAL", "BLOCKED", "GUARDED", "BLOCKED_SIDE_A", "BLOCKED_SIDE_B", "UNBLOCKED" },
                        new[] { "ALERT" },
                        new[] { "WARN" } },
                    new[] { "ALERT", "WARN" }),
                _ => new StatesContainer(
                        uid!, new[] { new[] { "UNKNOWN" } }, Array.Empty<string>())
            };
    }
}
