/*
 * Builds the units of the heart driver's tree from their internal type string. The root type
 * becomes a container unit and the controller type becomes a controller unit, and both get the
 * same state container lookup. Any other type stops creation with an exception.
 */
using dralaria.driver.heart.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;

namespace dralaria.driver.heart.module.services
{
    internal class HeartFactory : UnitFactory<HeartFactory>
    {
        public override string Brand => "FINE";

        public override string Model => "FN-6535A";

        public override string Version => "1.0.0";

        /// <summary>
        /// Same string as the internal type of the root unit that CreateUnit accepts.
        /// </summary>
        public override string ServiceOwner => "AX_HEART_ROOT";

        public HeartFactory(ILogger<HeartFactory> logger, IStringLocalizer<HeartFactory> stringLocalizer)
            : base(logger, stringLocalizer) { }

        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Looked up before the type is checked, so an unknown type still reaches
            // GetStateContainer before the throw below.
            var container = uid.GetStateContainer(internalType);

            // Both arms pass the same uid, name, settings and container, and differ only in
            // UnitType.
            return internalType switch
            {
                "AX_HEART_ROOT" => new IxrarenUnit(uid, internalType, name, UnitType.Container, settings, container),
                "AX_HEART_CONTROLLER" => new IxrarenUnit(uid, internalType, name, UnitType.Controller, settings, container),
                _ => throw new InvalidOperationException("Bad tree structure")
            };
        }
    }
}
