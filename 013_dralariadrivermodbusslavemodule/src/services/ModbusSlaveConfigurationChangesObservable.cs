/*
 * Fans each node addition, removal or change out to the listed observers, and Subscribe hands back
 * a disposable that removes the observer again.
 */
using dralaria.driver.modbus_slave.module.interfaces;
using dralaria.lib.driver.utility;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.modbus_slave.module.services;

/// <summary>
/// Passes the driver's node changes on to every subscribed observer, in subscription order.
/// </summary>
internal sealed class ModbusSlaveConfigurationChangesObservable : IModbusSlaveConfigurationChangesObservable
{
    private readonly List<IModbusSlaveConfigurationChangesObserver> _observers = new();

    /// <summary>
    /// Observers must not subscribe or unsubscribe from inside a callback, because List.ForEach
    /// throws when the list changes during the walk.
    /// </summary>
    public void NodeIsAdded(IUnit root, IUnit parent, IUnit unit) => _observers.ForEach(o => o.NodeIsAdded(root, parent, unit));

    public void NodeIsRemoved(IUnit root, IUnit unit) => _observers.ForEach(o => o.NodeIsRemoved(root, unit));

    public void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object Old, object New)> changes) =>
        _observers.ForEach(o => o.NodeIsChanged(root, unit, changes));

    public IDisposable Subscribe(IModbusSlaveConfigurationChangesObserver observer)
    {
        _observers.Add(observer);
        // An observer subscribed twice is notified twice, and one disposal removes one entry.
        return Defer.Make(() => _observers.Remove(observer));
    }
}
