/*
 * AC power states start at 1, so the default value 0 matches neither of them.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum PowerState
{
    PS_ACON = 1, PS_ACLOSS = 2
}
