using dralaria.driver.brivimex.mqtt.module.api.enums;

namespace dralaria.driver.brivimex.mqtt.module.api.tree;

/// <summary>
/// The device type string and prefix must match those of BrivimexMQTTAccessPointTurnstileUnit so the
/// record and its tree unit stay paired.
/// </summary>
public record BrivimexMQTTAccessPointTurnstile : BrivimexMQTTAccessPoint
{
    public const string Prefix = "_ap_turnstile_";

    public override BrivimexAccessPointType Type => BrivimexAccessPointType.Turnstile;

    public override string DeviceType => "BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE";
}
