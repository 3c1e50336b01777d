/*
 * Describes the BCP PC interface settings, keyed by name: four config bytes, four UShort licence
 * fields and two reserved bytes.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpPcLinkPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments 0 to 3 step by one byte, the licence entries sit 2 apart at 4, 6, 8 and 10,
        // and the reserved bytes follow at 12 and 13.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_pc_itf_config", new ByteConfigProperty(0) },
            { "bcp_pc_itf_mode", new ByteConfigProperty(1) },
            { "bcp_pc_itf_baud", new ByteConfigProperty(2) },
            { "bcp_pc_itf_itf", new ByteConfigProperty(3) },
            { "bcp_pc_itf_p_licence0", new UShortConfigProperty(4) },
            { "bcp_pc_itf_p_licence1", new UShortConfigProperty(6) },
            { "bcp_pc_itf_c_licence0", new UShortConfigProperty(8) },
            { "bcp_pc_itf_c_licence1", new UShortConfigProperty(10) },
            { "bcp_pc_itf_reserved1", new ByteConfigProperty(12) },
            { "bcp_pc_itf_reserved2", new ByteConfigProperty(13) }
        };
    }
}
