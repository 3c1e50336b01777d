/*
 * Defines how a driver sets up its root unit after start, streams configuration read from a device
 * as reaction names with unit arguments, and loads the device's metadata tree.
 */
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.lib.driver.services.configuration;

public interface IConfigurationProvider
{
    ValueTask PostInitialize(IUnit root, IDataBus<IIxrarenModel> dataBus, CancellationToken token);

    IAsyncEnumerable<(string Reaction, IUnit Args)> DownloadConfiguration(IUnit root, IUnit unit, CancellationToken token);
    
    ValueTask<MetaDevice> GetTree(CancellationToken token);
}
