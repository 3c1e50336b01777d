using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Reads door events through a Norrinix API and pushes them onto the supplied bus, under the given
/// root unit.
/// </summary>
public interface IEventApi
{
    public Task GetAllParsedEvents(IDataBus<IIxrarenModel> bus, IUnit root, ConnectionInfo connectionInfo,
        CancellationToken token);
}
