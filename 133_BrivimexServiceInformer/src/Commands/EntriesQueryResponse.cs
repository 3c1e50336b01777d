/*
 * Response for entries_query, carrying matching full entries; the parameterless constructor starts
 * Items as an empty list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_query")]
	public class EntriesQueryResponse : EntityItems<CatalogEntry>
	{
		public EntriesQueryResponse() : base() => this.Items = new List<CatalogEntry>();
		public EntriesQueryResponse(IEnumerable<CatalogEntry> items) : base(items) { }
	}
}
