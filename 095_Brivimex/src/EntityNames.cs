/*
 * Holds a required set of names, compared with the default case-sensitive string comparer. The set
 * starts empty, and the constructors replace it with a HashSet so repeated names collapse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityNames
	{
		public EntityNames()
		{
			
		}
		public EntityNames(string name)
		{
			this.Names = new HashSet<string> {name };
		}
		public EntityNames(IEnumerable<string> names)
		{
			this.Names = new HashSet<string>(names);
		}

		[JsonProperty(PropertyName = "names")]
		[JsonRequired]
		public HashSet<string> Names { get; set; } = new HashSet<string>();

	}
}
