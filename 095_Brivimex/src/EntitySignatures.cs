/*
 * Holds a required set of signature strings. The default constructor leaves the set null, and the
 * others build a HashSet so repeated signatures collapse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntitySignatures
	{
		public EntitySignatures()
		{
			
		}
		public EntitySignatures(string signature)
		{
			this.Signatures = new HashSet<string> { signature };
		}
		public EntitySignatures(IEnumerable<string> signatures)
		{
			this.Signatures = new HashSet<string>(signatures);
		}

		[JsonProperty(PropertyName = "signatures")]
		[JsonRequired]
		public HashSet<string> Signatures { get; set; }
	}
}
