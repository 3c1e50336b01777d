/*
 * Relays configuration change notifications (node added, removed or changed) to every subscribed
 * observer, so it serves both as an observer receiving changes and as the observable that repeats
 * them. Subscribers sit in a plain list, and the handle returned by Subscribe removes them again.
 * Change values wrapped in Param are turned into plain values before they are passed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.lib.driver.utility;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.@extension;

namespace dralaria.driver.snmp.module.services;

internal sealed class ConfigurationChangesObservable : IConfigurationChangesObservable, IConfigurationChangesObserver
{
    public void NodeIsAdded(IUnit root, IUnit parent, IUnit unit)
    {
        foreach(var o in _observers)
            o.NodeIsAdded(root, parent, unit);
    }

    public void NodeIsRemoved(IUnit root, IUnit unit)
    {
        foreach(var o in _observers)
            o.NodeIsRemoved(root, unit);
    }

    public void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object OldValue, object NewValue)> changes)
    {
        // A new dictionary is built so observers get plain values: an old or new value that is a
        // Param becomes its ToValue() result, and any other value passes through as is.
        changes = changes.ToDictionary(x => x.Key, x => (x.Value.OldValue is Param oldParam ? oldParam.ToValue() : x.Value.OldValue, x.Value.NewValue is Param newParam ? newParam.ToValue() : x.Value.NewValue));

        foreach (var o in _observers)
            o.NodeIsChanged(root, unit, changes);
    }

    private readonly List<IConfigurationChangesObserver> _observers = new ();

    public IDisposable Subscribe(IConfigurationChangesObserver observer)
    {
        _observers.Add(observer);
        // Disposing the returned handle removes this observer from the list.
        return Defer.Make(() => _observers.Remove(observer));
    }
}
