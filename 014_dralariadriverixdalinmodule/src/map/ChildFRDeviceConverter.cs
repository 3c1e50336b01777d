/*
 * Converts a facial-recognition device record from the API into an FRDevice child, copying
 * identity and network fields and deriving connection state and recognition mode.
 */
using dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;
using dralaria.driver.ixdalin.module.devices.child_devices;
using AutoMapper;

namespace dralaria.driver.ixdalin.module.map
{
	public class ChildFRDeviceConverter : ITypeConverter<FRDeviceInfo, devices.interfaces.IChildDevice>
	{
		public devices.interfaces.IChildDevice Convert(FRDeviceInfo source, devices.interfaces.IChildDevice destination, ResolutionContext context)
		{
			// OnLineState 0 and 2 count as disconnected and any other value as connected;
			// RecognitionModes [3,1] gives mode 3, an empty array gives 0.
			return new FRDevice()
			{
				DeviceID = source.DeviceID,
				ChildName = source.DeviceName,
				DeviceSN = source.DeviceSN,
				ID = source.ID,
				IPAddress = source.IPAddress,
				IsConnected = source.OnLineState != 0 && source.OnLineState != 2,
				RecognitionModeEnabled = source.DeviceParams.UseRecognitionModes,
				RecognitionMode = source.DeviceParams.RecognitionModes.Length > 0 ? source.DeviceParams.RecognitionModes[0] : 0
			};
		}
	}
}
