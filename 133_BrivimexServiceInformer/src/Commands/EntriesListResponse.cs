/*
 * Response for entries_list, returning only name-and-locale headers without data; its
 * parameterless constructor leaves Items to the base type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_list")]
	public class EntriesListResponse : EntityItems<CatalogEntryInfo>
	{
        public EntriesListResponse() { }
        public EntriesListResponse(CatalogEntryInfo info) : base(info) { }
        public EntriesListResponse(IEnumerable<CatalogEntryInfo> infos) : base(infos) { }
	}
}
