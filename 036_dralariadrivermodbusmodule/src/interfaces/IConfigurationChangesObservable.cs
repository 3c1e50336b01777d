/*
 * An observer that also accepts subscribers, giving back an IDisposable.
 */
namespace dralaria.driver.modbus.module.interfaces;

public interface IConfigurationChangesObservable : IConfigurationChangesObserver
{
    IDisposable Subscribe(IConfigurationChangesObserver observer);
}
