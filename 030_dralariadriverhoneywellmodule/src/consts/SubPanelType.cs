/*
 * Sub-panel models are numbered 0x00 to 0x06, each with Description text. SPT_Unknown is 0, so an
 * unset value reads as unknown.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum SubPanelType
{
    [Description("SPT_Unknown")] SPT_Unknown = 0x00,

    [Description("SPT_238C")]
    SPT_238C = 0x01,

    [Description("SPT_236TL")]
    SPT_236TL = 0x02,

    [Description("SPT_2316TL")]
    SPT_2316TL = 0x03,

    [Description("SPT_238CPLUS")]
    SPT_238CPLUS = 0x04,

    [Description("SPT_236PLUS")]
    SPT_236PLUS = 0x05,

    [Description("SPT_2316PLUS")]
    SPT_2316PLUS = 0x06,
}
