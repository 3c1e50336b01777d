/*
 * Lists the six single-byte BCP common settings, keyed by name, in a dictionary that is built
 * fresh on each call.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpCommonPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Every entry is a ByteConfigProperty, and their arguments run from 0 to 5 in steps of
        // one, with no gaps or repeats.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_common_config", new ByteConfigProperty(0) },
            { "bcp_common_language", new ByteConfigProperty(1) },
            { "bcp_common_backlight", new ByteConfigProperty(2) },
            { "bcp_common_fast_rs", new ByteConfigProperty(3) },
            { "bcp_common_reserved1", new ByteConfigProperty(4) },
            { "bcp_common_reserved2", new ByteConfigProperty(5) }
        };
    }
}
