/*
 * Maps each BCP access setting name to a typed config property descriptor, and GetProperties
 * builds a new dictionary on every call.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpAccessPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments run 0, 4, 5, 6, 7, leaving a span of four after the UInt entry before the
        // single-byte entries, which then follow one apart.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_access_admin_pass", new UIntConfigProperty(0) },
            { "bcp_access_try_number", new ByteConfigProperty(4) },
            { "bcp_access_lockout_time", new ByteConfigProperty(5) },
            { "bcp_access_auto_close_time", new ByteConfigProperty(6) },
            { "bcp_access_acs_reserved", new ByteConfigProperty(7) }
        };
    }
}
