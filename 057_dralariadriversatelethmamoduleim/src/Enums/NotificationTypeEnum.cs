/*
 * Three notification kinds, each naming a pair of opposite states.
 */
namespace dralaria.driver.satel_ethma.module.impl.Enums;

internal enum NotificationTypeEnum
{
	ON_OFF,
	NORMAL_FAILURE,
	NORMAL_ALARM
}
