/*
 * An event carrying a device's current and previous DeviceDto, built the same way as the modify
 * response.
 */
using Brivimex.Device.Dto;

namespace Brivimex.Device.Events
{
	[Name("modified")]
	public class DeviceModifiedEvent : EntityModification<DeviceDto>
	{
		public DeviceModifiedEvent()
		{
		}

		public DeviceModifiedEvent(DeviceDto current, DeviceDto old)
		{
			Current = current;
			Old = old;
		}
	}
}
