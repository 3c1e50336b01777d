/*
 * Opens a fresh connection for a controller. Any client already registered under its serial number
 * is removed first. A new client is then created and initialised with the timeout. The child
 * readers it reports are recorded in the registry under the controller's serial number, for later
 * lookups by reader.
 */
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.sdk;

namespace dralaria.driver.biosmart2.module.api;

internal sealed class BioSmartApiConnectionCoordinator
{
    private readonly IControllerClientRegistry _registry;

    public BioSmartApiConnectionCoordinator(IControllerClientRegistry registry)
    {
        _registry = registry;
    }

    public async Task ConnectControllerAsync(BaseBioSmartController controller, ushort connectTimeout, CancellationToken cancellationToken = default)
    {
        await _registry.RemoveClientAsync(controller.SerialNumber, cancellationToken);
        var client = _registry.GetOrCreateClient(controller.SerialNumber);
        var childReaders = await client.InitializeAsync(controller, connectTimeout, cancellationToken);
        _registry.RegisterChildMapping(controller.SerialNumber, childReaders);
    }
}
