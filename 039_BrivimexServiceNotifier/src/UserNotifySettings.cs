/*
 * Defines a JSON-mapped list of subscriptions and the SendingType enum of delivery channels.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Notifier
{
	using Newtonsoft.Json;

	public class UserNotifySettings
	{
		[JsonProperty("subscriptions")]
		public List<Subscription> Subscriptions { get; set; } = new List<Subscription>();
	}

	public enum SendingType
	{
		/// <summary>
		/// These lowercase names apply only when the enum is written as a string, for example
		/// through StringEnumConverter. Otherwise Newtonsoft writes the numbers 0, 1 and 2.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "mail")]
		Mail,
		[System.Runtime.Serialization.EnumMember(Value = "telegram")]
		Telegram,
		[System.Runtime.Serialization.EnumMember(Value = "web")]
		Web,
	}
}
