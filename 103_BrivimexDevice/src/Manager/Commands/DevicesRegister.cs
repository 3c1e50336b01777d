/*
 * Registration takes one or more DeviceRegisterDto entries and answers with a list of DeviceDto
 * items.
 */
using Newtonsoft.Json;
using Brivimex.Device.Dto;
using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
	[Name("devices_register")]
	public class DevicesRegisterArguments : EntityItems<DeviceRegisterDto>
	{
		public DevicesRegisterArguments()
		{
		}

		public DevicesRegisterArguments(DeviceRegisterDto item) : base(item)
		{
		}

		public DevicesRegisterArguments(IEnumerable<DeviceRegisterDto> items) : base(items)
		{
		}
	}

	/// <summary>
	/// Unlike the arguments, the response has no single-item constructor, so one device must be
	/// wrapped in a sequence.
	/// </summary>
	[Name("devices_register")]
	public class DevicesRegisterResponse : EntityItems<DeviceDto>
	{
		public DevicesRegisterResponse()
		{
		}

		public DevicesRegisterResponse(IEnumerable<DeviceDto> items) : base(items)
		{
		}
	}
}
