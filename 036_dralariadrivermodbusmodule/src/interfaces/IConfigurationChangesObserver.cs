/*
 * Callbacks for unit-tree edits; NodeIsChanged maps each changed key to its old and current value.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.modbus.module.interfaces
{
    public interface IConfigurationChangesObserver
    {
        void NodeIsAdded(IUnit root, IUnit parent, IUnit unit);
        void NodeIsRemoved(IUnit root, IUnit unit);
        void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object old, object curr)> changes);
    }
}
