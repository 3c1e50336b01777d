using dralaria.driver.modbus.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.modbus.module.api.interfaces;

/// <summary>
/// Polls the registers of a root and streams the states and events their values give; it follows
/// the configuration changes it observes.
/// </summary>
public interface IEventApi : IConfigurationChangesObserver, IDisposable
{
    IAsyncEnumerable<IIxrarenModel> Handle(CancellationToken token);
}
