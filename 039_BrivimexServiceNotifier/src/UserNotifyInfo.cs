/*
 * Pairs a user id with a list of sending types, which starts empty.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Notifier
{
	public class UserNotifyInfo
	{
		public string Id { set; get; }
		public List<SendingType> Senders { get; set; } = new List<SendingType>();
	}
}
