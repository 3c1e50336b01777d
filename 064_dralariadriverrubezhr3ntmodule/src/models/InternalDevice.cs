/*
 * Recursive device description in which each device carries its own settings and child devices.
 */
namespace dralaria.driver.rubezh_r3_nt.module.models;

public record InternalDevice(string Guid, string Name, string InternalType, IDictionary<string, object> Settings, IReadOnlyCollection<InternalDevice> Children);
