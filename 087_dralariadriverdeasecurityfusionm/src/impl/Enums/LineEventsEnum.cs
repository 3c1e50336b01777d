/*
 * Command outcome events for a line: CmdFail is 0 and CmdDone is 1.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum LineEventsEnum
{
    [Description("CMD_FAIL")] CmdFail,
    [Description("CMD_DONE")] CmdDone
}
