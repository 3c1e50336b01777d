/*
 * Declares a settable title and a read-only device type for tree children.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;

public interface IMQTTChildBase
{
    public string Title { get;set; }
    public string DeviceType { get; }
}
