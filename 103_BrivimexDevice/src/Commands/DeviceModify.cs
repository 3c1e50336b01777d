/*
 * Pairs the modify command's arguments, which hold a single DeviceMutationDto, with a response
 * that carries the device's current and old DeviceDto.
 */
using Brivimex.Device.Dto;

namespace Brivimex.Device.Commands
{
	[Name("modify")]
	public class DeviceModifyArguments : EntityItem<DeviceMutationDto>
	{
		public DeviceModifyArguments()
		{
		}

		public DeviceModifyArguments(DeviceMutationDto item) : base(item)
		{
		}
	}

	[Name("modify")]
	public class DeviceModifyResponse : EntityModification<DeviceDto>
	{
		public DeviceModifyResponse()
		{
		}

		/// <summary>
		/// Assigns Current before Old, so callers must pass the new state first and the earlier
		/// state second.
		/// </summary>
		public DeviceModifyResponse(DeviceDto current, DeviceDto old)
		{
			Current = current;
			Old = old;
		}
	}
}
