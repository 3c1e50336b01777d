/*
 * Relays configuration-tree events (node added, removed or changed) to every subscribed observer,
 * in the order they subscribed. Subscribe returns a handle whose disposal takes the observer off
 * the list. Before a change is relayed, Param values in it are turned into plain values.
 */
using dralaria.driver.modbus.module.interfaces;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using static dralaria.lib.driver.utility.Defer;

namespace dralaria.driver.modbus.module.services;
internal sealed class ConfigurationChangesObservable : IConfigurationChangesObservable
{
    /// <summary>
    /// Duplicates are allowed, and an observer that was added twice is notified twice.
    /// </summary>
    private List<IConfigurationChangesObserver> _observers = 
        new List<IConfigurationChangesObserver> ();

    public void NodeIsAdded(IUnit root, IUnit parent, IUnit unit)
    {
        foreach (var observer in _observers)
            observer.NodeIsAdded(root, parent, unit);
    }

    public void NodeIsRemoved(IUnit root, IUnit unit)
    {
        foreach (var observer in _observers)
            observer.NodeIsRemoved(root, unit);
    }

    public void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object old, object curr)> changes)
    {
        // Builds a new dictionary and leaves the caller's one unchanged. Each Param old or current
        // value is replaced by its ToValue(), and any other value passes through as it is, null
        // included.
        changes = changes.ToDictionary(x => x.Key,
            x =>
            {
                object from;
                if (x.Value.old is Param fromParam)
                {
                    from = fromParam.ToValue();
                }
                else
                {
                    from = x.Value.old;
                }
                object to;
                if (x.Value.curr is Param toParam)
                {
                    to = toParam.ToValue();
                }
                else
                {
                    to = x.Value.curr;
                }
                return (from, to);
            }
        );

        foreach (var observer in _observers)
            observer.NodeIsChanged(root, unit, changes);
    }

    public IDisposable Subscribe(IConfigurationChangesObserver observer)
    {
        _observers.Add(observer);

        return Make(() => {
            // List.Remove drops only the first matching entry, so an observer that subscribed
            // twice stays subscribed once.
            _observers.Remove(observer);
        });
    }
}
