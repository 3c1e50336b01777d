/*
 * Response for entries_delete, carrying full entries; the parameterless constructor starts Items
 * as an empty list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_delete")]
	public class EntriesDeleteResponse : EntityItems<CatalogEntry>
	{
		public EntriesDeleteResponse() : base() => this.Items = new List<CatalogEntry>();
		public EntriesDeleteResponse(IEnumerable<CatalogEntry> items) : base(items) { }

	}
}
