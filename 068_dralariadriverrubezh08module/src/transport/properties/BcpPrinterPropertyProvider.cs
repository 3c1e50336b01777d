/*
 * Lists the four single-byte BCP printer settings, keyed by name, in a new dictionary on each
 * call.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpPrinterPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments 0 to 3 step by one, one for each ByteConfigProperty.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_printer_printer_cfg", new ByteConfigProperty(0) },
            { "bcp_printer_printer_mode", new ByteConfigProperty(1) },
            { "bcp_printer_printer_eol", new ByteConfigProperty(2) },
            { "bcp_printer_printer_filter", new ByteConfigProperty(3) }
        };
    }
}
