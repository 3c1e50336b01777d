/*
 * Describes the four BCP user settings as typed config properties, keyed by name.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpUserPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments run 0, 1, 2, 4, so the UShort serial at 2 spans two before the element byte at
        // 4.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_user_config", new ByteConfigProperty(0)},
            { "bcp_user_hid_type", new ByteConfigProperty(1) },
            { "bcp_user_hid_serial", new UShortConfigProperty(2) },
            { "bcp_user_element", new ByteConfigProperty(4)}
        };
    }
}
