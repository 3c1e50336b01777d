/*
 * Events for an input, numbered 0 to 4 by order, each labelled through DescriptionAttribute.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum InputEventsEnum
{
    [Description("OFF")] Off,
    [Description("ON")] On,
    [Description("CMD_FAIL")] CmdFail,
    [Description("CMD_DONE")] CmdDone,
    [Description("LINK_LOST")] LinkLost
}
