/*
 * Communication states start at 1, so the default value 0 matches none of them.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum CommState
{
    CS_NORMAL = 1,
    CS_MAXATTEMPT = 2,
    CS_TEL1_CUT = 3,
    CS_TEL2_CUT = 4,
    CS_LRRSUPER = 5,
    CS_PAGERFAILURE = 6
}
