/*
 * Adds a fieldset string, sent as "fieldset", to EntityQuery; the full constructor passes the
 * other three values to the base.
 */
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityQueryQl<TFilter> : EntityQuery<TFilter>
	{
		[JsonProperty(PropertyName = "fieldset")]
		public string Fieldset { get; set; }

		public EntityQueryQl()
		{
			
		}

		public EntityQueryQl(Pagination pagination, Sort sort, TFilter filter, string fieldSet)
			: base(pagination, sort, filter)
		{
			Fieldset = fieldSet;
		}
	}
}
