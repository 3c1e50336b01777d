/*
 * Describes the BCP SU line settings, keyed by name: a config byte, a reserved byte, and a mode
 * byte and a baud byte for each of two lines.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpSuLinesPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments 0 to 5 step by one, and each line's mode comes directly before its baud.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_su_lines_config", new ByteConfigProperty(0) },
            { "bcp_su_lines_reserved", new ByteConfigProperty(1) },
            { "bcp_su_line1_mode", new ByteConfigProperty(2) },
            { "bcp_su_line1_baud", new ByteConfigProperty(3) },
            { "bcp_su_line2_mode", new ByteConfigProperty(4) },
            { "bcp_su_line2_baud", new ByteConfigProperty(5) }
        };
    }
}
