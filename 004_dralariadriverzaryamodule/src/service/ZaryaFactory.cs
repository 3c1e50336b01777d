using System;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.zarya.module.tree;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zarya.module.service
{
    /// <summary>
    /// Builds Zarya device tree nodes from their type codes.
    /// </summary>
    public class ZaryaFactory : UnitFactory<ZaryaFactory>
    {
        private readonly ILogger _logger;
        public override string Version { get => "1.0.0"; }
        public override string Brand { get; } = "Brinetix";
        public override string Model { get; } = "Zarya";
        /// <summary>
        /// Matches the "ZARYA_ROOT" type code that CreateUnit turns into the root unit.
        /// </summary>
        public override string ServiceOwner { get; } = "ZARYA_ROOT";

        public ZaryaFactory(ILogger<ZaryaFactory> logger, IStringLocalizer<ZaryaFactory> stringLocalizer) :
            base(logger, stringLocalizer)
        {
            _logger = logger;
        }

        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Event id 112 lets this message be filtered apart from others.
            _logger.LogDebug(112, "Create {uid} with internalType {internalType}", uid, internalType);
            // Every node type code maps to its own class except the root, which becomes a generic
            // IxrarenUnit of UnitType.Program. Any other code, including null or a differently cased
            // string, throws InvalidOperationException, so the whole tree load fails instead of
            // skipping the node.
            return internalType switch
            {
                "ZARYA_ROOT" => new IxrarenUnit(uid, internalType, name, UnitType.Program, settings),
                "ZARYA_LINE" => new ZaryaLine(uid, name, settings),
                "ZARYA_KLS" => new KLS(uid, name, settings),
                "ZARYA_SENSOR" => new Sensor(uid, name, settings),
                "ZARYA_RELAY" => new Relay(uid, name, settings),
                "ZARYA_GROUP" => new LampGroup(uid, name, settings),
                "ZARYA_LAMP" => new Lamp(uid, name, settings),
                "ZARYA_LAMP_SENSOR" => new LampSensor(uid, name, settings),
                _ => throw new InvalidOperationException("Bad tree structure"),
            };
        }
    }
}
