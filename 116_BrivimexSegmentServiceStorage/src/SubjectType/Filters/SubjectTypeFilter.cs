/*
 * Filter for subject type queries, matching on sets of ids and titles.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.UISchema.Attributes;
using Brivimex.Segment.Service.Storage.SubjectType.Filters.Resources;

namespace Brivimex.Segment.Service.Storage.SubjectType.Filters
{
	public class SubjectTypeFilter : BaseFilter
	{
		/// <summary>
		/// Both collections are HashSets, so duplicate values in a JSON array collapse; ["a","a"]
		/// yields one entry.
		/// </summary>
		[JsonProperty(PropertyName = "ids"), TitleLocalizedAttribute(typeof(SubjectTypeFilterTitle))]
		public HashSet<string> Ids { get; set; }

		/// <summary>
		/// Only Titles carries the string-array UI control attribute.
		/// </summary>
		[UIControlStringArrayAttribute]
		[JsonProperty(PropertyName = "titles"), TitleLocalizedAttribute(typeof(SubjectTypeFilterTitle))]
		public HashSet<string> Titles { get; set; }
	}
}
