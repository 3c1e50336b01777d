/*
 * Carries a territory title, serialized as "title", set directly or through the constructor.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Territories.Information
{
	public class TerritoryInfo
	{
		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }


		public TerritoryInfo() { }
		public TerritoryInfo(string title)
		{
			Title = title;
		}

	}
}
