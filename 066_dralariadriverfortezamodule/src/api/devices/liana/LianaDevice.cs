/*
 * Adds a Liana sensor device type that only forwards root and parameters to SensorDevice.
 */
namespace dralaria.driver.forteza.module.api.devices.liana;

using primitives.poco.interfaces;

public class LianaDevice : SensorDevice
{
	#region Конструкторы

	public LianaDevice(IUnit root, Dictionary<string, object> @params)
		: base(root, @params)
	{
	}

	#endregion
}
