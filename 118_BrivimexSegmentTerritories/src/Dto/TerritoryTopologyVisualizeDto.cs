/*
 * Names a topology visualization file and its URL; JsonRequired makes Json.NET reject either one
 * when missing or null.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Territories.Dto
{
	public class TerritoryTopologyVisualizeDto
	{
		[JsonProperty(PropertyName = "file_name")]
		[JsonRequired]
		public string FileName { get; set; }

		[JsonProperty(PropertyName = "file_url")]
		[JsonRequired]
		public string FileUrl { get; set; }
	}
}
