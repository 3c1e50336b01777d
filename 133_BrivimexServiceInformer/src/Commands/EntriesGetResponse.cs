/*
 * Response for entries_get, carrying full catalog entries; the parameterless constructor sets
 * Items to an empty list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_get")]
	public class EntriesGetResponse : EntityItems<CatalogEntry>
	{
		public EntriesGetResponse() : base() => this.Items = new List<CatalogEntry>();
		public EntriesGetResponse(IEnumerable<CatalogEntry> items) : base(items) { }
	}
}
