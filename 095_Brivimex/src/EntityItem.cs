/*
 * Wraps one entity under the required JSON property "item"; EntityValidation builds on it.
 */
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityItem<TEntity>
	{
		public EntityItem()
		{
			
		}
		public EntityItem(TEntity item)
		{
			this.Item = item;
		}

		[JsonProperty(PropertyName = "item")]
		[JsonRequired]
		public TEntity Item { get; set; }
	}
}
