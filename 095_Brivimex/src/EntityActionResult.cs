/*
 * Wraps the outcome of an operation on one item: a result type, the item, and optional JSON
 * details and exception data. The static factories set the result type and convert details or an
 * exception to JSON with ToJson. When that input is null, the matching property is left null.
 */
using System;
using System.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static System.Xtensions;

namespace Brivimex
{
	public class EntityActionResult<T>
	{
		public EntityActionResult()
		{
			
		}
		/// <summary>
		/// Omitting the result argument records a success.
		/// </summary>
		public EntityActionResult(T item, EntityActionResultType result = EntityActionResultType.Success)
		{
			this.Item = item;
			this.Result = result;
		}

		/// <summary>
		/// Newtonsoft throws during deserialization if "result" is missing or null.
		/// </summary>
		[JsonProperty(PropertyName = "result")]
		[JsonRequired]
		public EntityActionResultType Result { get; set; }

		[JsonProperty(PropertyName = "item")]
		public T Item { get; set; }

		[JsonProperty(PropertyName = "details")]
		public JToken Details { get; set; }

		[JsonProperty(PropertyName = "exception")]
		public JObject Exception { get; set; }
	}

	public static class EntityActionResult
	{
		public static EntityActionResult<TItem> Success<TItem>(TItem item)
		{
			return new EntityActionResult<TItem>(item, EntityActionResultType.Success);
		}
		public static EntityActionResult<TItem> Success<TItem, TDetails>(TItem item, TDetails details)
		{
			return new EntityActionResult<TItem>(item, EntityActionResultType.Success)
			{
				Details = details != null
					? details.ToJson()
					: null
			};
		}
		public static EntityActionResult<TItem> Failure<TItem>(TItem item, Exception exception = null)
		{
			return new EntityActionResult<TItem>(item, EntityActionResultType.Failure)
			{
				Exception = exception != null
					? exception.ToJson().As<JObject>()
					: null
			};
		}
		public static EntityActionResult<TItem> Failure<TItem, TDetails>(TItem item, TDetails details, Exception exception = null)
		{
			return new EntityActionResult<TItem>(item, EntityActionResultType.Failure)
			{
				Details = details != null
					? details.ToJson()
					: null,
				Exception = exception != null
					? exception.ToJson().As<JObject>()
					: null
			};
		}
	}
}
