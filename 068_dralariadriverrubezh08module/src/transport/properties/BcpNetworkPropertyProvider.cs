/*
 * Builds the BCP network descriptor from fixed header fields, three row counters capped at 32, and
 * a link table number, serial and IP entry for each row, generated in a loop.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpNetworkPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // The three counter entries and the loop bound share this value, so the row count only has
        // to change in one place.
        const int COUNT_OF_ROWS = 32;
        var propertyDict = new Dictionary<string, ConfigProperty>() {
            { "bcp_net_config", new ByteConfigProperty(0) },
            { "bcp_net_reserved", new ByteConfigProperty(1) },
            { "bcp_net_send", new UShortConfigProperty(2) },
            { "bcp_net_ack", new UShortConfigProperty(4) },
            { "bcp_net_lost", new UShortConfigProperty(6) },
            { "bcp_net_notconn", new UShortConfigProperty(8) },
            { "bcp_net_check", new UShortConfigProperty(10) },
            { "links.table_number.count", new ExTableCounterConfigProperty(COUNT_OF_ROWS) },
            { "links.serial.count", new ExTableCounterConfigProperty(COUNT_OF_ROWS) },
            { "links.ip.count", new ExTableCounterConfigProperty(COUNT_OF_ROWS) }
        };

        // Each i yields distinct keys, so Add never meets a duplicate, and the result holds 10
        // fixed entries plus 96 generated ones.
        for (int i = 0; i < COUNT_OF_ROWS; i++) {
            var tableNumberName = $"links.table_number.{i}";
            var serialName = $"links.serial.{i}";
            var ipName = $"links.ip.{i}";
            // Here the argument is the 1-based row number rather than a position, so row 0 gets 1
            // and row 31 gets 32.
            propertyDict.Add(tableNumberName, new ExTableCounterConfigProperty(i + 1));
            // Rows are 6 apart and start at 12, right after bcp_net_check at 10: row 0 has its
            // serial at 12 and IP at 14, row 1 at 18 and 20, and row 31 at 198 and 200.
            propertyDict.Add(serialName, new UShortConfigProperty(2 + 10 + i * 6));
            propertyDict.Add(ipName, new IpAddressConfigProperty(2 + 12 + i * 6));
        }

        return propertyDict;
    }
}
