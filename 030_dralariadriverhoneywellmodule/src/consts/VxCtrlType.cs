/*
 * Control commands are numbered 1 to 5, each with Description text, so the default value 0 matches
 * no command.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum VxCtrlType
{
    [Description("Single Arm")]
    VX_SINGLE_ARM = 1,
    [Description("Single Disarm")]
    VX_SINGLE_DISARM = 2,
    [Description("Perimeter Arm")]
    VX_PERIMETER_ARM = 3,
    [Description("Set Real-Time Clock")]
     VX_RTC_SET = 4,
    [Description("Enter Programming Mode")]
    VX_ENTER_PROGRAM = 5
}
