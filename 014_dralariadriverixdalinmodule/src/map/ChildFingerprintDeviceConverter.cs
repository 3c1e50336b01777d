/*
 * Converts a fingerprint device record from the API into a FingerprintDevice child by copying its
 * identity, address and connection flag directly, with no value derived or defaulted.
 */
using dralaria.driver.ixdalin.module.api.responses.fingerprint_device;
using dralaria.driver.ixdalin.module.devices.child_devices;
using AutoMapper;

namespace dralaria.driver.ixdalin.module.map
{
	public class ChildFingerprintDeviceConverter : ITypeConverter<FingerprintDeviceInfo, devices.interfaces.IChildDevice>
	{
		public devices.interfaces.IChildDevice Convert(FingerprintDeviceInfo source, devices.interfaces.IChildDevice destination, ResolutionContext context)
		{
			return new FingerprintDevice()
			{
				DeviceID = source.DeviceID,
				ChildName = source.DeviceName,
				DeviceSN = source.DeviceSN,
				ID = source.ID,
				IPAddress = source.IPAddress,
				IsConnected = source.IsConnected
			};
		}
	}
}
