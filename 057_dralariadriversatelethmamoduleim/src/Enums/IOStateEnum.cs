namespace dralaria.driver.satel_ethma.module.impl.Enums;

/// <summary>
/// io state - bajt 13: Stan wejścia/wyjścia.
/// </summary>
internal enum IOStateEnum
{
	/// <summary>
	/// Values are implicit, from ON = 0 to LINK_SET = 12. Inserting or reordering members shifts
	/// every later number.
	/// </summary>
	ON,
	OFF,
	NORMAL,
	FAILURE,
	ALARM,
	LOCKED,
	LINK_LOST,
	ANALOG_NORMAL,
	ANALOG_WARNING,
	ANALOG_ALARM,
	DISABLED,
	NONE,
	LINK_SET
}
