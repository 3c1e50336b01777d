/*
 * Holds a set of types of any kind under "types". The constructors build a HashSet, and the
 * default constructor leaves it null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityTypes<TType>
	{
		public EntityTypes()
		{
			
		}
		public EntityTypes(TType type)
		{
			this.Types = new HashSet<TType> { type };
		}
		public EntityTypes(IEnumerable<TType> types)
		{
			this.Types = new HashSet<TType>(types);
		}

		[JsonProperty(PropertyName = "types")]
		public HashSet<TType> Types { get; set; }
	}
}
