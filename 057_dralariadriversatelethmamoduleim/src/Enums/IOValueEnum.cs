namespace dralaria.driver.satel_ethma.module.impl.Enums;

/// <summary>
/// io value - bajt 12: Wartość wejścia/wyjścia.
/// </summary>
internal enum IOValueEnum
{
	/// <summary>
	/// Implicit values run from LOW = 0 to NONE = 3. Reordering changes any cast or stored number.
	/// </summary>
	LOW,
	HIGH,
	ANALOG,
	NONE
}
