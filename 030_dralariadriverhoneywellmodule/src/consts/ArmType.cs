/*
 * Arming modes start at 1, so default(ArmType), which is 0, matches no member.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum ArmType
{
    AT_AWAY = 1,
    AT_STAY =  2,
    AT_INSTANT = 3,
    AT_MAXIMUM = 4
}
