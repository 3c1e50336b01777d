/*
 * Defines an observer of configuration-tree changes that is told about added, removed and changed
 * units together with their root. It also defines an observable that registers such observers and
 * is itself an observer.
 */
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Generic;

namespace dralaria.driver.modbus_slave.module.interfaces;

public interface IModbusSlaveConfigurationChangesObservable : IModbusSlaveConfigurationChangesObserver
{
    public IDisposable Subscribe(IModbusSlaveConfigurationChangesObserver observer);
}

public interface IModbusSlaveConfigurationChangesObserver
{
    void NodeIsAdded(IUnit root, IUnit parent, IUnit unit);
    void NodeIsRemoved(IUnit root, IUnit unit);
    /// <summary>
    /// The changes dictionary maps each altered key to its old and new value.
    /// </summary>
    void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object Old, object New)> changes);
}
