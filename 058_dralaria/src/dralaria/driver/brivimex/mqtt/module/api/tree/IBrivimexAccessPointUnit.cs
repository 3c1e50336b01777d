namespace dralaria.driver.brivimex.mqtt.module.api.tree;

/// <summary>
/// Marks the units of access points, the only units that take the door commands.
/// </summary>
public interface IBrivimexAccessPointUnit
{
}
