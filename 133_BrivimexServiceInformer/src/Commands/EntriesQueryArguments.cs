/*
 * Argument for entries_query: a query string plus pagination, which is null when omitted.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_query")]
	public class EntriesQueryArguments : EntityQueryByString
	{
		public EntriesQueryArguments() : base() { }
		public EntriesQueryArguments(string query, Pagination pagination = null) : base(query, pagination) { }
	}
}
