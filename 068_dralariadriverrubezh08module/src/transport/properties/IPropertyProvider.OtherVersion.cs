using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties {

    /// <summary>
    /// Describes one configuration block as a map from property name to typed field at a byte
    /// offset.
    /// </summary>
    internal interface IPropertyProvider {
        /// <summary>
        /// Returns a config property description.
        /// </summary>
        IReadOnlyDictionary<string, ConfigProperty> GetProperties();
    }
}
