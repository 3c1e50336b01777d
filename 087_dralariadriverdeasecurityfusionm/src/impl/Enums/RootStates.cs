/*
 * Root states 0 to 4, using the ControllerStates labels minus Disabled, so Startup is 4 here but 5
 * there.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum RootStates
{
    [Description("LINK_SET")] LinkSet,
    [Description("LINK_LOST")] LinkLost,
    [Description("UNKNOWN")] Unknown,
    [Description("ERROR")] Error,
    [Description("STARTUP")] Startup
}
