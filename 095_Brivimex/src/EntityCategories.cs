/*
 * Wraps a StringCollection of categories. Each constructor folds its input into a still-null
 * Categories with StringCollection's | operator.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityCategories
	{
		public EntityCategories() { }
		public EntityCategories(string category)
		{
			this.Categories |= category;
		}
		public EntityCategories(IEnumerable<string> categories)
		{
			this.Categories |= categories;
		}

		[JsonProperty(PropertyName = "categories")]
		public StringCollection Categories { get; set; }
	}
}
