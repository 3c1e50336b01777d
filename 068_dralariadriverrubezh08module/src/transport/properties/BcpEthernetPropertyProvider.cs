/*
 * Describes the BCP Ethernet settings as typed properties keyed by name: a config byte, four IP
 * addresses, three ports and reserved fields.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpEthernetPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments advance by the span each type takes here: 1 for a byte, 4 for an IP (1, 5, 9,
        // 13), 2 for a UShort (17, 19, 21) and 6 for the six-byte field (23 to 29), so reordering
        // entries means recomputing every later number.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_ethernet_config", new ByteConfigProperty(0) },
            { "bcp_ethernet_ip", new IpAddressConfigProperty(1) },
            { "bcp_ethernet_subnet", new IpAddressConfigProperty(5) },
            { "bcp_ethernet_gate", new IpAddressConfigProperty(9) },
            { "bcp_ethernet_pc_ip", new IpAddressConfigProperty(13) },
            { "bcp_ethernet_pc_port", new UShortConfigProperty(17) },
            { "bcp_ethernet_bcp_port", new UShortConfigProperty(19) },
            { "bcp_ethernet_out_port", new UShortConfigProperty(21) },
            { "bcp_ethernet_reserved1", new SixBytesConfigProperty(23) },
            { "bcp_ethernet_reserved2", new ByteConfigProperty(29) }
        };
    }
}
