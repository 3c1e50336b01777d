/*
 * Defines the argument and response shapes of the get command; the response wraps a single
 * DeviceDto through the EntityItem base.
 */
using Newtonsoft.Json;
using Brivimex.Device.Dto;

namespace Brivimex.Device.Commands
{
	[Name("get")]
	public class DeviceGetArguments
	{
		[JsonProperty(PropertyName = "include_configuration_schema")]
		public bool IncludeConfigurationSchema { get; set; }
	}

	[Name("get")]
	public class DeviceGetResponse : EntityItem<DeviceDto>
	{
		public DeviceGetResponse()
		{
		}

		public DeviceGetResponse(DeviceDto item) : base(item)
		{
		}
	}
}
