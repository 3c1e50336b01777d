/*
 * Base for query-language result types, so every subclass inherits a JSON id and a nullable
 * creation_time.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.DtoQl
{
	public abstract class DtoQl<T>
    {
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "creation_time")]
		public DateTime? CreationTime { get; set; }
    }
}
