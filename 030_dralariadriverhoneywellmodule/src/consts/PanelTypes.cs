/*
 * Panel models are keyed by byte-sized codes that skip 0x02, 0x03 and 0x05. The default value 0 is
 * PT_23, not PT_UNKNOWN, which sits at 0xFF.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum PanelTypes
{
    [Description("PT_23")] PT_23 = 0x00,
    [Description("PT_VISTA")] PT_VISTA = 0x01,
    [Description("PT_FullControl23")] PT_FullControl23 = 0x04,
    [Description("PT_IPMPRO_Vista")] PT_IPMPRO_Vista = 0x06,
    [Description("PT_IPM_Vista_SuperII")] PT_IPM_Vista_SuperII = 0x07,
    [Description("PT_Compact4")] PT_Compact4 = 0x08,
    [Description("PT_UNKNOWN")] PT_UNKNOWN = 0xFF
}
