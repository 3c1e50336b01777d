/*
 * Three output logic modes with implicit values 0, 1 and 2.
 */
namespace dralaria.driver.satel_ethma.module.impl.Enums;

internal enum OutputLogicEnum
{
	Normal,
	RememberState,
	ActivateTime
}
