/*
 * Carries the notifier's configuration as a collection of subscription strings.
 */
using System.Collections.ObjectModel;

namespace Brivimex.Service.Notifier
{
	public class NotifierServiceConfiguration
	{
		/// <summary>
		/// There is no initializer, so this stays null until assigned.
		/// </summary>
		public Collection<string> Subscriptions { get; set; }
	}
}
