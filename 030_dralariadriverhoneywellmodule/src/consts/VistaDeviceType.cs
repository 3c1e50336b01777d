/*
 * Device kinds carry display text. Values 2 and 7 have no member, so casting either of them yields
 * an unnamed value for which Enum.IsDefined returns false.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum VistaDeviceType
{
    [Description("Unused Device")]
    VDT_UNUSEDDEVICE = 0,
    [Description("Alpha Keypad")]
    VDT_ALPHA_KEYPAD = 1,
    [Description("RF Receiver")]
    VDT_RF_RECEIVER = 3,
    [Description("Output Relay")]
    VDT_OUTPUT_RELAY = 4,
    [Description("Voice Module")]
    VDT_VOICE_MODULE = 5,
    [Description("Local Repeater and Network Interface")]
    VDT_LRR_AND_NI = 6,
    [Description("Fire Display")]
    VDT_FIRE_DISPLAY = 8,
    [Description("Gateway Module")]
    VDT_GATEWAY_MODULE = 9,
    [Description("Panel Link Module")]
    VDT_PANELLINK_MODULE = 10
}
