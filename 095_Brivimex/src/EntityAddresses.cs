/*
 * Wraps a set of IP addresses under "addresses". The constructors build a HashSet, so repeated
 * addresses collapse, and the default constructor leaves the set null.
 */
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityAddresses
	{
		public EntityAddresses()
		{
			
		}
		public EntityAddresses(IPAddress address)
		{
			this.Addresses = new HashSet<IPAddress> { address };
		}
		public EntityAddresses(IEnumerable<IPAddress> addresses)
		{
			this.Addresses = new HashSet<IPAddress>(addresses);
		}

		[JsonProperty(PropertyName = "addresses")]
		[JsonRequired]
		public HashSet<IPAddress> Addresses { get; set; }
	}
}
