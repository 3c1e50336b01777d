/*
 * Holds a list of entities under "items", keeping order and duplicates. The list starts empty
 * unless a constructor copies input into a new list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityItems<TEntity>
	{
		public EntityItems()
		{
			
		}
		public EntityItems(TEntity item)
		{
			this.Items = new List<TEntity> { item };
		}
		public EntityItems(IEnumerable<TEntity> items)
		{
			this.Items = new List<TEntity>(items);
		}

		[JsonProperty(PropertyName = "items")]
		public List<TEntity> Items { get; set; } = new List<TEntity>();
	}
}
