/*
 * Pairs a user id with that user's subscriptions; Events defaults to an empty list.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Notifier
{
	public class UserEventInfo
	{
		public string Id { set; get; }
		public IEnumerable<Subscription> Events { get; set; } = new List<Subscription>();
	}
}
