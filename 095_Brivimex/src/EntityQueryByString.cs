/*
 * Request with a required free-text query and optional pagination; the constructor's pagination
 * argument defaults to null.
 */
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityQueryByString
	{
		public EntityQueryByString() { }
		public EntityQueryByString(string query, Pagination pagination = null)
		{
			this.Query = query;
			this.Pagination =pagination;
		}

		[JsonProperty(PropertyName = "query")]
		[JsonRequired]
		public string Query { get; set; }

		[JsonProperty(PropertyName = "pagination")]
		public Pagination Pagination { get; set; }
	}
}
