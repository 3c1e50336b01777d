/*
 * Identifies a catalog entry by name and locale; both must be present and non-null in JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Informer
{
	[Name("catalog_entry_info")]
	public class CatalogEntryInfo
	{
		[JsonProperty(PropertyName = "name"), JsonRequired]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "locale"), JsonRequired]
		public string Locale { get; set; }
	}
}
