using dralaria.lib.core.module.containers;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.norrinix.module.tests;

/// <summary>
/// The module joined as the host joins it: the core services, NorrinixDi with the module's settings
/// section, and the controller found by its service owner as DriverContext finds it.
/// </summary>
public sealed class JoinedModule : IDisposable
{
    public ServiceProvider Provider { get; }
    public IDeviceController Driver { get; }

    public JoinedModule()
    {
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.norrinix"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new NorrinixDi().ConfigureServices(services, config);
        Provider = services.BuildServiceProvider();
        var context = Provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        Driver = context.GetDeviceControllerByOwner("SPHINX_SRV");
    }

    public void Dispose()
    {
        Driver.Dispose();
        Provider.Dispose();
    }
}
