/*
 * Line actions numbered 0 to 3, each carrying an upper-case DescriptionAttribute label.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum LineActions
{
    [Description("CLEAR_ALARM")] ClearAlarm,
    [Description("ACTIVATE")] Activate,
    [Description("DEACTIVATE")] Deactivate,
    [Description("BYPASS")] Bypass
}
