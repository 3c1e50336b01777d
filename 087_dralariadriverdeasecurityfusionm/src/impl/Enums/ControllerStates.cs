/*
 * Controller states numbered 0 to 5 in declaration order, each tagged with an upper-case label
 * through DescriptionAttribute.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum ControllerStates
{
    [Description("LINK_SET")] LinkSet,
    [Description("LINK_LOST")] LinkLost,
    [Description("UNKNOWN")] Unknown,
    [Description("ERROR")] Error,
    [Description("DISABLED")] Disabled,
    [Description("STARTUP")] Startup
}
