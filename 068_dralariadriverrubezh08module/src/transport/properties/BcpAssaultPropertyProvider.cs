/*
 * Describes the three BCP assault settings as typed config properties, keyed by name.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpAssaultPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments 0, 1, 5 leave a span of four between the UInt pin and the trailing reserved
        // byte.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_assault_config", new ByteConfigProperty(0)},
            { "bcp_assault_pin", new UIntConfigProperty(1) },
            { "bcp_assault_reserved", new ByteConfigProperty(5)}
        };
    }
}
