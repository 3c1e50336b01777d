/*
 * Argument for entries_delete, listing the name-and-locale keys of the entries to remove; accepts
 * none, one or many keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_delete")]
	public class EntriesDeleteArguments : EntityItems<CatalogEntryInfo>
	{
		public EntriesDeleteArguments() : base() { }
		public EntriesDeleteArguments(CatalogEntryInfo item) : base(item) { }
		public EntriesDeleteArguments(IEnumerable<CatalogEntryInfo> items) : base(items) { }
	}
}
