/*
 * Pairs a required name-and-locale header with a JSON payload held as raw, unparsed text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Informer
{
	[Name("catalog_entry")]
	public class CatalogEntry
	{
		[JsonProperty(PropertyName = "info"), JsonRequired]
		public CatalogEntryInfo Info { get; set; }

		[JsonProperty(PropertyName = "data")]
		public JRaw Data { get; set; }

		/// <summary>
		/// Not serialized; returns the same Info instance, so the header acts as the entry's key.
		/// </summary>
		[JsonIgnore]
		public CatalogEntryInfo PrimaryKey
			=> this.Info;
	}
}
