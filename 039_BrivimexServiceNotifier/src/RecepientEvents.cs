/*
 * Models a JSON payload whose user_notify_settings array holds per-user notification settings.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Notifier
{
	using Newtonsoft.Json;

	public class RecepientEvents
	{
		/// <summary>
		/// There is no initializer, so a payload without this key leaves the property null.
		/// </summary>
		[JsonProperty(PropertyName = "user_notify_settings")]
		public System.Collections.Generic.ICollection<UserNotifySettings> UserNotifySettings { get; set; }
	}
}
