/*
 * Builds an IUnit asynchronously from its id, internal type, name, settings dictionary and the
 * root unit.
 */
using System.Threading.Tasks;
using dralaria.primitives.poco.interfaces;
using System.Collections.Generic;

namespace dralaria.driver.start7.module.api.interfaces {
    public interface IUnitConstructor {
        ValueTask<IUnit> Construct (string Uid, string internalType, string name, IDictionary<string, object> settings, IUnit rootNode);
    }
}
