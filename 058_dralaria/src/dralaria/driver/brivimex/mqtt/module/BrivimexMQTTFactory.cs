/*
 * Builds the driver's units from tree nodes. CreateUnit reads a node's internal type string and
 * returns the matching unit object for a territory, a territory group, a controller model or an
 * access point kind, passing the uid, name and settings through unchanged. The brand, model and
 * service owner that this class overrides from UnitFactory come from the Objects constants, while
 * the version is fixed here.
 */
using dralaria.driver.brivimex.mqtt.module.api.tree;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using System;
using dralaria.driver.brivimex.mqtt.module.consts;

namespace dralaria.driver.brivimex.mqtt.module
{
    public class BrivimexMQTTFactory : UnitFactory<BrivimexMQTTFactory>
    {
        /// <summary>
        /// Kept next to the base class copy so that CreateUnit can log; the same logger instance is
        /// also passed to the base constructor.
        /// </summary>
        private readonly ILogger _logger;

        public override string Brand => Objects.BRAND;

        public override string Model => Objects.MODEL;

        public override string Version => "1.0.0";

        /// <summary>
        /// Reports the root node type constant as the owner.
        /// </summary>
        public override string ServiceOwner => Objects.BRIVIMEX_MQTT_ROOT;

        public BrivimexMQTTFactory(ILogger<BrivimexMQTTFactory> logger, IStringLocalizer<BrivimexMQTTFactory> localizer) : base(logger, localizer)
        {
            _logger = logger;
        }
        
        /// <summary>
        /// Each internal type maps to one unit class and one UnitType; the three controller models
        /// all become Controller, and the three access points all become Lock.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Logged with the driver's event id before the type is checked, so an unknown type
            // still leaves a debug entry with its uid.
            _logger.LogDebug(new EventId(Objects.BRIVIMEX_LOGGER_ID, "BrivimexMQTT"), "Create {uid} with type {internalType}", uid, internalType);

            // Plain string switch: matching is exact and case-sensitive, and a null internalType
            // matches no case and reaches the throw.
            switch (internalType)
            {
                case Objects.BRIVIMEX_MQTT_TERRITORY:
                    return new BrivimexMQTTTerritoryUnit(uid, name, UnitType.Area, settings);
                case Objects.BRIVIMEX_MQTT_TERRITORY_GROUP:
                    return new BrivimexMQTTTerritoryGroupUnit(uid, name, UnitType.GroupArea, settings);
                case Objects.BRIVIMEX_MQTT_CONTROLLER_NC8K:
                    return new BrivimexMQTTControllerNC8KUnit(uid, name, UnitType.Controller, settings);
                case Objects.BRIVIMEX_MQTT_CONTROLLER_NC60KM:
                    return new BrivimexMQTTControllerNC60KMUnit(uid, name, UnitType.Controller, settings);
                case Objects.BRIVIMEX_MQTT_CONTROLLER_NC100K:
                    return new BrivimexMQTTControllerNC100KUnit(uid, name, UnitType.Controller, settings);
                case Objects.BRIVIMEX_MQTT_ACCESS_POINT_DOOR:
                    return new BrivimexMQTTAccessPointDoorUnit(uid, name, UnitType.Lock, settings);
                case Objects.BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY:
                    return new BrivimexMQTTAccessPointGatewayUnit(uid, name, UnitType.Lock, settings);
                case Objects.BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE:
                    return new BrivimexMQTTAccessPointTurnstileUnit(uid, name, UnitType.Lock, settings);
                // The bare BRIVIMEX_MQTT_ACCESS_POINT and BRIVIMEX_MQTT_CONTROLLER constants have no
                // case here, so a node carrying either of them throws like any unknown type.
                default:
                    throw new InvalidOperationException("Bad tree structure");
            }
        }
    }
}
