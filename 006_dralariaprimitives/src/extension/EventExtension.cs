/*
 * Builds IEvent objects for an IUnit and wraps event sequences in IEvents lists. The
 * system-information and error helpers fix the event id to one of two constants and look up the
 * friendly name in the localizer under the lowercased id. They then forward to the matching
 * CreateEvent overload. Every CreateEvent overload fills an IxrarenEvent from the unit's Uid,
 * InternalType and Name, with a fresh ModelUID, the local creation time and a settings object. It
 * then writes the unit's internal type into those settings under INTERNAL_TYPE.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

using Microsoft.Extensions.Localization;

namespace dralaria.primitives.extension
{
    public static class EventExtension
    {
        /// <summary>
        /// Settings key written by every CreateEvent overload, so the unit's internal type travels
        /// inside the event's settings as well as in its InternalType property.
        /// </summary>
        internal const string INTERNAL_TYPE = "internal_type";

        /// <summary>
        /// Event ids for the two predefined kinds; lowercased, they double as localizer keys, e.g.
        /// SYS_INFO is looked up as "sys_info".
        /// </summary>
        internal const string SYS_INFO = "SYS_INFO";
        internal const string ERROR = "ERROR";

        /// <summary>
        /// Shortest form: the occurrence time defaults to the creation moment and the event gets
        /// new settings. The localizer's LocalizedString reaches CreateEvent as a string through
        /// its implicit conversion.
        /// </summary>
        public static IEvent CreateSysInfoEvent(this IUnit unit, IStringLocalizer localizer, string desc)
        {
            return unit.CreateEvent(SYS_INFO, localizer[SYS_INFO.ToLower()], desc);
        }

        /// <summary>
        /// The caller's settings object is passed through as is, not copied here.
        /// </summary>
        public static IEvent CreateSysInfoEvent(this IUnit unit, IStringLocalizer localizer, string desc, ISettings settings)
        {
            return unit.CreateEvent(SYS_INFO, localizer[SYS_INFO.ToLower()], desc, settings);
        }

        public static IEvent CreateSysInfoEvent(this IUnit unit, IStringLocalizer localizer, string desc, ISettings settings, DateTime wasOccured)
        {
            return unit.CreateEvent(SYS_INFO, localizer[SYS_INFO.ToLower()], desc, settings, wasOccured);
        }

        public static IEvent CreateSysInfoEvent(this IUnit unit, IStringLocalizer localizer, string desc, IDictionary<string, object> settings, DateTime wasOccured)
        {
            return unit.CreateEvent(SYS_INFO, localizer[SYS_INFO.ToLower()], desc, settings, wasOccured);
        }

        public static IEvent CreateSysInfoEvent(this IUnit unit, IStringLocalizer localizer, string desc, DateTime wasOccured)
        {
            return unit.CreateEvent(SYS_INFO, localizer[SYS_INFO.ToLower()], desc, wasOccured);
        }

        /// <summary>
        /// Error counterparts of the system-information overloads; they differ only in the ERROR id
        /// and the "error" localizer key.
        /// </summary>
        public static IEvent CreateErrorEvent(this IUnit unit, IStringLocalizer localizer, string desc)
        {
            return unit.CreateEvent(ERROR, localizer[ERROR.ToLower()], desc);
        }

        public static IEvent CreateErrorEvent(this IUnit unit, IStringLocalizer localizer, string desc, ISettings settings)
        {
            return unit.CreateEvent(ERROR, localizer[ERROR.ToLower()], desc, settings);
        }

        public static IEvent CreateErrorEvent(this IUnit unit, IStringLocalizer localizer, string desc, ISettings settings, DateTime wasOccured)
        {
            return unit.CreateEvent(ERROR, localizer[ERROR.ToLower()], desc, settings, wasOccured);
        }

        public static IEvent CreateErrorEvent(this IUnit unit, IStringLocalizer localizer, string desc, IDictionary<string, object> settings, DateTime wasOccured)
        {
            return unit.CreateEvent(ERROR, localizer[ERROR.ToLower()], desc, settings, wasOccured);
        }

        public static IEvent CreateErrorEvent(this IUnit unit, IStringLocalizer localizer, string desc, DateTime wasOccured)
        {
            return unit.CreateEvent(ERROR, localizer[ERROR.ToLower()], desc, wasOccured);
        }

        /// <summary>
        /// WasCreated and WasOccurred come from two separate DateTime.Now reads (local time, not
        /// UTC), so they can differ by a few ticks.
        /// </summary>
        public static IEvent CreateEvent(this IUnit unit, string id, string friendlyName)
        {
            var ev = new IxrarenEvent
            {
                Id = id,
                FriendlyName = friendlyName,
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                WasCreated = DateTime.Now,
                WasOccurred = DateTime.Now,
                Description = "",
                ModelUID = Guid.NewGuid(),
                Settings = new IxrarenSettings<object>(),
                UnitName = unit.Name,
                EventFlags = new EventFlags()
            };

            // Runs after the initializer so the key is written to whatever settings object the
            // event now holds; each overload ends with this same call.
            ev.Settings.Set(INTERNAL_TYPE, unit.InternalType);

            return ev;
        }

        public static IEvent CreateEvent(this IUnit unit, string id, string friendlyName, string desc)
        {
            var ev = new IxrarenEvent
            {
                Id = id,
                FriendlyName = friendlyName,
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                WasCreated = DateTime.Now,
                WasOccurred = DateTime.Now,
                Description = desc,
                ModelUID = Guid.NewGuid(),
                Settings = new IxrarenSettings<object>(),
                UnitName = unit.Name,
                EventFlags = new EventFlags()
            };

            ev.Settings.Set(INTERNAL_TYPE, unit.InternalType);

            return ev;
        }

        /// <summary>
        /// Unlike the overloads that build a new IxrarenSettings, this one assigns the caller's
        /// instance, so the Set call below works on the settings the caller supplied.
        /// </summary>
        public static IEvent CreateEvent(this IUnit unit, string id, string friendlyName, string desc, ISettings settings)
        {
            var ev = new IxrarenEvent
            {
                Id = id,
                FriendlyName = friendlyName,
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                WasCreated = DateTime.Now,
                WasOccurred = DateTime.Now,
                Description = desc,
                ModelUID = Guid.NewGuid(),
                Settings = settings,
                UnitName = unit.Name,
                EventFlags = new EventFlags()
            };

            ev.Settings.Set(INTERNAL_TYPE, unit.InternalType);

            return ev;
        }

        /// <summary>
        /// WasOccurred takes the caller's time while WasCreated is still the current time, e.g. for
        /// an event recorded now about something that happened earlier.
        /// </summary>
        public static IEvent CreateEvent(this IUnit unit, string id, string friendlyName, string desc, ISettings settings, DateTime wasOccured)
        {
            var ev = new IxrarenEvent
            {
                Id = id,
                FriendlyName = friendlyName,
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                WasCreated = DateTime.Now,
                WasOccurred = wasOccured,
                Description = desc,
                ModelUID = Guid.NewGuid(),
                Settings = settings,
                UnitName = unit.Name,
                EventFlags = new EventFlags()
            };

            ev.Settings.Set(INTERNAL_TYPE, unit.InternalType);

            return ev;
        }

        /// <summary>
        /// The dictionary goes into a new IxrarenSettings&lt;object&gt;, so the event's settings
        /// are a different object from the argument.
        /// </summary>
        public static IEvent CreateEvent(this IUnit unit, string id, string friendlyName, string desc, IDictionary<string, object> settings, DateTime wasOccured)
        {
            var ev = new IxrarenEvent
            {
                Id = id,
                FriendlyName = friendlyName,
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                WasCreated = DateTime.Now,
                WasOccurred = wasOccured,
                Description = desc,
                ModelUID = Guid.NewGuid(),
                Settings = new IxrarenSettings<object>(settings),
                UnitName = unit.Name,
                EventFlags = new EventFlags()
            };

            ev.Settings.Set(INTERNAL_TYPE, unit.InternalType);

            return ev;
        }

        public static IEvent CreateEvent(this IUnit unit, string id, string friendlyName, string desc, DateTime wasOccured)
        {
            var ev = new IxrarenEvent
            {
                Id = id,
                FriendlyName = friendlyName,
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                WasCreated = DateTime.Now,
                WasOccurred = wasOccured,
                Description = desc,
                ModelUID = Guid.NewGuid(),
                Settings = new IxrarenSettings<object>(),
                UnitName = unit.Name,
                EventFlags = new EventFlags()
            };

            ev.Settings.Set(INTERNAL_TYPE, unit.InternalType);

            return ev;
        }

        /// <summary>
        /// Append places the receiver after the params array, so a.Concat(b, c) gives [b, c, a].
        /// </summary>
        public static IEvents Concat(this IEvent ev, params IEvent[] events)
        {
            return new IxrarenEvents(events.Append(ev).ToList());
        }

        /// <summary>
        /// The params events come first and the receiving sequence after them: [x, y].Concat(e)
        /// gives [e, x, y].
        /// </summary>
        public static IEvents Concat(this IEnumerable<IEvent> ev, params IEvent[] events)
        {
            return new IxrarenEvents(events.Concat(ev).ToList());
        }

        /// <summary>
        /// Has no this modifier, so it is called as EventExtension.Concat(ev, events). The second
        /// argument comes first: Concat([a], [b, c]) gives [b, c, a].
        /// </summary>
        public static IEvents Concat(IEnumerable<IEvent> ev, IEnumerable<IEvent> events)
        {
            return new IxrarenEvents(events.Concat(ev).ToList());
        }



    }
}
