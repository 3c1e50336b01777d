/*
 * Describes one subscription as an event category plus a list of sender strings, mapped to the
 * JSON keys category and senders.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Notifier
{
	using Newtonsoft.Json;

	public class Subscription
	{
		[JsonProperty(PropertyName = "category")]
		public string EventCategory { get; set; }

		[JsonProperty(PropertyName = "senders")]
		public List<string> Senders { get; set; } = new List<string>();
	}
}
