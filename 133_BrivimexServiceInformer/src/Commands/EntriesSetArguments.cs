/*
 * Argument for entries_set, carrying full entries to write; the parameterless constructor sets
 * Items to an empty list through base.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_set")]
	public class EntriesSetArguments : EntityItems<CatalogEntry>
	{
		public EntriesSetArguments() : base() => base.Items = new List<CatalogEntry>();
		public EntriesSetArguments(IEnumerable<CatalogEntry> items) : base(items) { }
	}
}
