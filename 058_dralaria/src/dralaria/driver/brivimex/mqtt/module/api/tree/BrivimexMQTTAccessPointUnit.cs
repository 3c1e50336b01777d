/*
 * Defines the tree units for access points: a generic unit plus door, gateway and turnstile
 * variants. Each is an IxrarenUnit tagged with a fixed device type string and marked
 * IBrivimexAccessPointUnit, so callers can handle all four together.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.brivimex.mqtt.module.api.tree;

/// <summary>
/// Generic access point unit; its device type string has no type suffix, unlike the three variants
/// below.
/// </summary>
public class BrivimexMQTTAccessPointUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_ACCESS_POINT", name, unitType, settings), IBrivimexAccessPointUnit;

/// <summary>
/// Each subtype passes its own device type string to IxrarenUnit; it must equal the DeviceType of the
/// matching record.
/// </summary>
public class BrivimexMQTTAccessPointDoorUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_ACCESS_POINT_DOOR", name, unitType, settings), IBrivimexAccessPointUnit
{
    public const string Prefix = "_ap_door_";
}

public class BrivimexMQTTAccessPointGatewayUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY", name, unitType, settings), IBrivimexAccessPointUnit
{
    public const string Prefix = "_ap_gateway_";
}

public class BrivimexMQTTAccessPointTurnstileUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE", name, unitType, settings), IBrivimexAccessPointUnit
{
    /// <summary>
    /// Must equal BrivimexMQTTAccessPointTurnstile.Prefix so the record and its unit stay paired.
    /// </summary>
    public const string Prefix = "_ap_turnstile_";
}
