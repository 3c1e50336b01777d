/*
 * Tree of device descriptions: a type, a settings map and child devices, all set only at
 * initialisation.
 */
namespace dralaria.driver.solderel.module.interfaces;

public interface IInternalDevice
{
    string DeviceType { get; init; }
    IDictionary<string, object> Settings { get; init; }
    IEnumerable<IInternalDevice> Children { get; init; }
}
