using System.Collections.Concurrent;
using dralaria.driver.brivimex.mqtt.module.api.enums;
using dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;
using dralaria.driver.brivimex.mqtt.module.consts;

namespace dralaria.driver.brivimex.mqtt.module.api.tree;

/// <summary>
/// Api tree item of an access point; the door, gateway and turnstile records derive from it, each
/// with the device type of its unit.
/// </summary>
public record BrivimexMQTTAccessPoint : IMQTTHardwareChild
{
    public string Title { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public bool Enabled { get; set; }

    public virtual BrivimexAccessPointType Type => BrivimexAccessPointType.Undefined;

    public virtual string DeviceType => "BRIVIMEX_MQTT_ACCESS_POINT";

    /// <summary>
    /// Built fresh on every read; commands and states find the access point by acc_name, events
    /// by acc_title.
    /// </summary>
    public IDictionary<string, object> Settings
    {
        get
        {
            var settings = new ConcurrentDictionary<string, object>();
            settings.TryAdd(PARAMS.AccessName, Name);
            settings.TryAdd(PARAMS.AccessTitle, Title);
            settings.TryAdd(PARAMS.AccessDescription, Description);
            return settings;
        }
    }
}

public record BrivimexMQTTAccessPointDoor : BrivimexMQTTAccessPoint
{
    public const string Prefix = "_ap_door_";

    public override BrivimexAccessPointType Type => BrivimexAccessPointType.Door;

    public override string DeviceType => "BRIVIMEX_MQTT_ACCESS_POINT_DOOR";
}

public record BrivimexMQTTAccessPointGateway : BrivimexMQTTAccessPoint
{
    public const string Prefix = "_ap_gateway_";

    public override BrivimexAccessPointType Type => BrivimexAccessPointType.Gateway;

    public override string DeviceType => "BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY";
}
