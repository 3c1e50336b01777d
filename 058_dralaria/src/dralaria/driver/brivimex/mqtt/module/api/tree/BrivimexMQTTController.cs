/*
 * Models Brivimex MQTT controllers in two forms: mutable records holding title, name, signature
 * and description, which feed a settings dictionary, and IxrarenUnit tree units. Each record
 * subtype overrides only DeviceType. Each unit class passes that same string to its base, so a
 * record and its unit pair up by that string.
 */
using System.Collections.Concurrent;
using dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.brivimex.mqtt.module.api.tree;

public record BrivimexMQTTController : IMQTTHardwareChild
{
    public string Title { get; set; }

    public string Name { get; set; }

    public string Signature { get; set; }

    public string Description { get; set; }
    
    public bool Enabled { get; set; }

    /// <summary>
    /// Starts every text field empty rather than null, so Settings holds no null for a field left
    /// unset.
    /// </summary>
    public BrivimexMQTTController()
    {
        Title = string.Empty;
        Name = string.Empty;
        Signature = string.Empty;
        Description = string.Empty;
    }

    public virtual string DeviceType => "BRIVIMEX_MQTT_CONTROLLER";
    
    /// <summary>
    /// Builds a new dictionary from the current field values on each read, so edits to the returned
    /// dictionary do not reach the record; Enabled is not included.
    /// </summary>
    public IDictionary<string, object?> Settings
    {
        get
        {
            var settings = new ConcurrentDictionary<string, object?>();
            settings.TryAdd("controller_sig", Signature);
            settings.TryAdd("controller_name", Name);
            settings.TryAdd("controller_title", Title);
            settings.TryAdd("controller_desc", Description);
            return settings;
        }
    }
}

public record BrivimexMQTTControllerNC8K : BrivimexMQTTController
{
    public override string DeviceType => "BRIVIMEX_MQTT_CONTROLLER_NC8K";
}

public record BrivimexMQTTControllerNC60KM : BrivimexMQTTController
{
    public override string DeviceType => "BRIVIMEX_MQTT_CONTROLLER_NC60KM";
}

public record BrivimexMQTTControllerNC100K : BrivimexMQTTController
{
    public override string DeviceType => "BRIVIMEX_MQTT_CONTROLLER_NC100K";
}

/// <summary>
/// This string matches the base record's DeviceType, as each of the three model-specific units
/// below matches its record.
/// </summary>
public class BrivimexMQTTControllerUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_CONTROLLER", name, unitType, settings);

public class BrivimexMQTTControllerNC8KUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_CONTROLLER_NC8K", name, unitType, settings);

public class BrivimexMQTTControllerNC60KMUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_CONTROLLER_NC60KM", name, unitType, settings);

public class BrivimexMQTTControllerNC100KUnit(string uid, string name, UnitType unitType, ISettings settings) : IxrarenUnit(uid, "BRIVIMEX_MQTT_CONTROLLER_NC100K", name, unitType, settings);
