/*
 * Describes the BCP extra settings, most of them reserved, as typed config properties keyed by
 * name, and each call returns a new dictionary.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.properties;

internal class BcpExtraPropertyProvider : IPropertyProvider {
    public IReadOnlyDictionary<string, ConfigProperty> GetProperties() {
        // Arguments rise from 0 to 64: single bytes up to 7, the two ULong entries at 8 and 12,
        // bytes at 16 and 17, a UShort at 18, seven SixBytes entries from 20 to 56 in steps of 6,
        // then a UShort at 62 and a final byte at 64, so changing one entry's span shifts every
        // number after it.
        return new Dictionary<string, ConfigProperty>() {
            { "bcp_extra_config", new ByteConfigProperty(0) },
            { "bcp_extra_reserved1", new ByteConfigProperty(1) },
            { "bcp_extra_line1_mode", new ByteConfigProperty(2) },
            { "bcp_extra_line1_baud", new ByteConfigProperty(3) },
            { "bcp_extra_line2_mode", new ByteConfigProperty(4) },
            { "bcp_extra_line2_baud", new ByteConfigProperty(5) },
            { "bcp_extra_gsm_prefix", new ByteConfigProperty(6) },
            { "bcp_extra_logic_time", new ByteConfigProperty(7) },
            { "bcp_extra_reserved2", new ULongConfigProperty(8) },
            { "bcp_extra_reserved3", new ULongConfigProperty(12) },
            { "bcp_extra_su_ta", new ByteConfigProperty(16) },
            { "bcp_extra_su_vs", new ByteConfigProperty(17) },
            { "bcp_extra_reserved4", new UShortConfigProperty(18) },
            { "bcp_extra_reserved5", new SixBytesConfigProperty(20) },
            { "bcp_extra_reserved6", new SixBytesConfigProperty(26) },
            { "bcp_extra_reserved7", new SixBytesConfigProperty(32) },
            { "bcp_extra_reserved8", new SixBytesConfigProperty(38) },
            { "bcp_extra_reserved9", new SixBytesConfigProperty(44) },
            { "bcp_extra_reserved10", new SixBytesConfigProperty(50) },
            { "bcp_extra_reserved11", new SixBytesConfigProperty(56) },
            { "bcp_extra_reserved12", new UShortConfigProperty(62) },
            { "bcp_extra_reserved13", new ByteConfigProperty(64) }
        };
    }
}
