/*
 * Extends the child contract with a settable name, description and enabled flag.
 */
namespace dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;

public interface IMQTTHardwareChild : IMQTTChildBase
{
    public string Name { get; set; }
    public string Description { get; set; }
    public bool Enabled { get; set; }
}
