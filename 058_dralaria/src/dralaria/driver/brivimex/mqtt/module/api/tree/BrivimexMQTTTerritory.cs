/*
 * Territory node of the API tree: a record with an ID, a parent link, a group name and a title,
 * and a fixed device type. Settings rebuilds a dictionary of these values under territory_* keys
 * each time it is read.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.tree;
using System.Collections.Concurrent;
using dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;

/// <summary>
/// Api Tree Item для территорий
/// </summary>
public record BrivimexMQTTTerritory : IMQTTTerritoryBase
{
    /// <inheritdoc />
    public string ID { get; set; } = string.Empty;

    /// <inheritdoc />
    public string ParentID { get; set; } = string.Empty;

    /// <inheritdoc />
    public string ParentGroupName { get; set; } = string.Empty;

    /// <inheritdoc />
    public string Title { get; set; } = string.Empty;

    /// <inheritdoc />
    public string DeviceType => "BRIVIMEX_MQTT_TERRITORY";

    /// <inheritdoc />
    public IDictionary<string, object> Settings
    {
        get
        {
            // A fresh dictionary is built on each get, so edits to the returned map never write
            // back to the properties. Its four keys are distinct, so every TryAdd succeeds.
            var result = new ConcurrentDictionary<string, object>();
            result.TryAdd("territory_id", ID);
            result.TryAdd("territory_parent_id", ParentID);
            result.TryAdd("territory_parent_group_name", ParentGroupName);
            result.TryAdd("territory_name", Title);
            return result;
        }
    }
}
