/*
 * Callbacks for configuration tree changes: a unit added under a parent, a unit removed, or a unit
 * changed. Changes map string keys to old and new values.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface IConfigurationChangesObserver { 
    void NodeIsAdded(IUnit root, IUnit parent, IUnit unit);

    void NodeIsRemoved(IUnit root, IUnit unit);

    void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object OldValue, object NewValue)> changes);
}
