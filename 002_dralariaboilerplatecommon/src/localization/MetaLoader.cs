/*
 * Flattens the metadata returned by `DdiLoader.Get` into one dictionary of localized strings.
 * Objects are keyed `OBJECT_<object>`, events `EVENT_<object>_<event>` and states
 * `STATE_<object>_<state>`; for example, event `Open` on object `Door` becomes `EVENT_Door_Open`.
 */
using System.Globalization;
using Microsoft.Extensions.Localization;

namespace dralaria.boilerplate.common.localization;

public static class MetaLoader
{
	public static IReadOnlyDictionary<string, LocalizedString> Load(string name, CultureInfo culture)
	{
		var ddi = new DdiLoader(name, culture);
		var res = ddi.Get();
		var objRes = res.Objects?.Select(x => KeyValuePair.Create("OBJECT_" + x.ObjectName, new LocalizedString(x.ObjectName, x.VisibleName)));
		var meta = objRes ?? new Dictionary<string, LocalizedString>();
		if (res.Objects is not null)
		{
			foreach (var obj in res.Objects)
			{
				var events = obj.Events?.Select(x => KeyValuePair.Create("EVENT_" + obj.ObjectName + "_" + x.EventName, new LocalizedString(x.EventName, x.EventDescription)));
				// A state without a description uses its own name as text and is flagged as
				// resource-not-found.
				var states = obj.States?.Select(x => KeyValuePair.Create("STATE_" + obj.ObjectName + "_" + x.StateName, new LocalizedString(x.StateName, x.StateDescription ?? x.StateName, x.StateDescription is null)));
				meta = meta.Concat(events ?? new Dictionary<string, LocalizedString>())
					.Concat(states ?? new Dictionary<string, LocalizedString>());
			}
		}
		// The lazy concatenation is materialized here. The dictionary constructor throws
		// `ArgumentException` if two entries produce the same key.
		return new Dictionary<string, LocalizedString>(meta);
	}
}
