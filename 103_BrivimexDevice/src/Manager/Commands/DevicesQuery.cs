/*
 * Pairs a string-based device query request with a paged DeviceDto response.
 */
using Newtonsoft.Json;
using Brivimex.Device.Dto;
using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
	[Name("devices_query")]
	public class DevicesQueryArguments : EntityQueryByString
	{
		public DevicesQueryArguments()
		{
		}

		/// <summary>
		/// Pagination is optional and is passed to the base as null when omitted.
		/// </summary>
		public DevicesQueryArguments(string query, Pagination pagination = null) : base(query, pagination)
		{
		}

		/// <summary>
		/// Serialized as include_configuration_schema and false when the key is absent.
		/// </summary>
		[JsonProperty(PropertyName = "include_configuration_schema")]
		public bool IncludeConfigurationSchema { get; set; }
	}

	[Name("devices_query")]
	public class DevicesQueryResponse : EntityPageItems<DeviceDto>
	{
		public DevicesQueryResponse()
		{
		}

		public DevicesQueryResponse(DeviceDto item) : base(item)
		{
		}

		public DevicesQueryResponse(IEnumerable<DeviceDto> items) : base(items)
		{
		}

		/// <summary>
		/// totalCount and pagination are passed through as given; nothing here checks them against
		/// the number of items.
		/// </summary>
		public DevicesQueryResponse(IEnumerable<DeviceDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
		{
		}
	}
}
