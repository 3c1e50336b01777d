/*
 * Upgrade outcomes are numbered 0 to 3, and each carries a Description string that can be read
 * through reflection.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum IPMUpgradeResult : int 
{
    [Description("UpgradeCannotStart")]UpgradeCannotStart = 0,
    [Description("UpgradeFailed")]UpgradeFailed = 1,
    [Description("UpgradeInvalidate")]UpgradeInvalidate = 2,
    [Description("UpgradeSuccess")]BypassedZone = 3
}
