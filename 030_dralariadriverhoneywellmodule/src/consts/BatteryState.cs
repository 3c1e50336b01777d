/*
 * Battery levels start at 1, so the default value 0 names no state.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum BatteryState
{
    BS_NORMAL = 1,
    BS_LOW = 2
}
