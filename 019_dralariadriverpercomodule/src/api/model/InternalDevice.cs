/*
 * Holds one device node in a tree: an address, a type string, a settings dictionary and child
 * nodes, where settings and children start out empty rather than null.
 */
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model;

internal class InternalDevice : IInternalDevice
{
    public int Address { get; set; }

    public string DeviceType { get; set; }

    public IDictionary<string, object> Settings { get; init; } = new Dictionary<string, object>();

    public IEnumerable<IInternalDevice> Children { get; init; } = Enumerable.Empty<IInternalDevice>();
}
