/*
 * Request shape for a filtered listing: optional pagination, sort and a filter of caller-chosen
 * type, each under its own JSON name.
 */
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityQuery<TFilter>
	{
		[JsonProperty(PropertyName = "pagination")]
		public Pagination Pagination { get; set; }

		[JsonProperty(PropertyName = "sort")]
		public Sort Sort { get; set; }

		[JsonProperty(PropertyName = "filter")]
		public TFilter Filter { get; set; }

		public EntityQuery()
		{
			
		}

		public EntityQuery(Pagination pagination, Sort sort, TFilter filter)
		{
			Pagination = pagination;
			Sort = sort;
			Filter = filter;
		}
	}
}
