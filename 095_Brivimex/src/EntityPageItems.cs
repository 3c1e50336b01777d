/*
 * Extends the item list with optional paging metadata, serialized as "paged_result".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using static System.Xtensions;

namespace Brivimex
{
	public class EntityPageItems<TEntity> : EntityItems<TEntity>
	{
		public EntityPageItems()
		{
			
		}

		public EntityPageItems(TEntity item) : base(item) { }
		public EntityPageItems(IEnumerable<TEntity> items) : base(items) { }

		public EntityPageItems(IEnumerable<TEntity> items, int totalCount, Pagination pagination) : base(items)
		{
			// Without pagination, PagedResult stays null and only the items are returned.
			if(pagination.IsNotNull())
				this.PagedResult = new PagedResult(totalCount, pagination);
		}
		public EntityPageItems(IEnumerable<TEntity> items, int totalCount, int pageIndex, int pageSize) : base(items)
		{
			// PagedResult receives the page size before the page index, the reverse of this
			// constructor's parameter order.
			this.PagedResult = new PagedResult(totalCount, pageSize, pageIndex);
		}

		[JsonProperty(PropertyName = "paged_result")]
		public PagedResult PagedResult { get; set; }
	}
}
