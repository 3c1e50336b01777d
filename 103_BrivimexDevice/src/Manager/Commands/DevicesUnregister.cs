/*
 * Unregistration addresses devices by name strings, one or many, and its response carries
 * DeviceDto items.
 */
using Newtonsoft.Json;
using Brivimex.Device.Dto;
using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
	[Name("devices_unregister")]
	public class DevicesUnregisterArguments : EntityNames
	{
		public DevicesUnregisterArguments()
		{
		}

		public DevicesUnregisterArguments(string name) : base(name)
		{
		}

		public DevicesUnregisterArguments(IEnumerable<string> names) : base(names)
		{
		}
	}

	/// <summary>
	/// Only an enumerable constructor exists, so a single device must be wrapped in a sequence.
	/// </summary>
	[Name("devices_unregister")]
	public class DevicesUnregisterResponse : EntityItems<DeviceDto>
	{
		public DevicesUnregisterResponse()
		{
		}

		public DevicesUnregisterResponse(IEnumerable<DeviceDto> items) : base(items)
		{
		}
	}
}
