/*
 * Extension helpers for the driver. PersonExtensions turns a platform Person into a TPersonData
 * record and reads typed values from the person's AdditionalParams with defaults. RootExtension
 * polls a root node until its device API appears and reads connection settings. StateExtension
 * builds localized states and events from names or numeric codes and moves units between states.
 * The state path runs SetState, then UpdateState, which disables the current states, stores the
 * new one and builds a matching event; only when UpdateState reports a change are the states and
 * then the event written to the data bus.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.lib.driver.service;
using dralaria.lib.draw.service;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using System.Net;

namespace dralaria.driver.bolid.module.utils
{
    /// <summary>
    /// Every Get* accessor here reads one key from AdditionalParams through getProp, so a missing
    /// or unconvertible value yields the given default. For example, GetStatus then gives 6, which
    /// matches neither the owner check (status 1) nor the visitor check (status 8), and the store
    /// flags are true only for stored values above 0.
    /// </summary>
    internal static class PersonExtensions
    {
        /// <summary>
        /// Convert boilerplate person model to Bolid person model.
        /// </summary>
        /// <param name="person"></param>
        /// <param name="id">database person id</param>
        /// <returns></returns>
        internal static async ValueTask<TPersonData> ToBolidPerson(
            this Person person,
            int? id,
            IImageConverter<services.BolidDriver> imageConverter,
            CancellationToken token
        )
        {
            // The photo is resolved first because resizing is asynchronous; a person with no
            // usable picture gets an empty byte array.
            var photo = await person.GetPhoto(imageConverter, token);
            // Id falls back to -1 without a database id, all three dates are Driver.DefaultDate,
            // and AccessLevelId is fixed at 2 whatever levels the person has. A blank Name makes
            // FirstName repeat the surname, so Name "" with Surname "S" gives both FirstName and
            // LastName "S".
            return new TPersonData()
            {
                Id = id ?? -1,
                TabNum = person.Uid,
                FirstName = string.IsNullOrWhiteSpace(person.Bio.Name) ? person.Bio.Surname : person.Bio.Name,
                LastName = person.Bio.Surname,
                MiddleName = person.Bio.Patronymic,
                BirthDate = Driver.DefaultDate,
                DocumentEndingDate = Driver.DefaultDate,
                DocumentIssueDate = Driver.DefaultDate,
                EmailList = person.GetEmail(),
                Photo = photo,
                Status = person.GetStatus(),
                AccessLevelId = 2,
            };
        }

        /// <summary>
        /// Additional param for person data.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="person"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        internal static T GetAdditionalParam<T>(this Person person, string key, T defaultValue) =>
            getProp<T>(person.AdditionalParams, key, defaultValue);

        /// <summary>
        /// Returns status.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static int GetStatus(this Person person) =>
            person.GetAdditionalParam<int>("bolid_person_status", 6);

        /// <summary>
        /// Determine if person should be stored in device.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static bool GetStoreInDevice(this Person person) =>
            person.GetAdditionalParam<int>("bolid_store_in_device", 0) > 0;

        /// <summary>
        /// Determine if person should be stored in S2000 server.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static bool GetStoreInS2000(this Person person) =>
            person.GetAdditionalParam<int>("bolid_store_in_s2000", 0) > 0;

        /// <summary>
        /// Return device id from additional params.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static int GetDeviceId(this Person person) =>
            person.GetAdditionalParam<int>("bolid_device_id", 0);

        /// <summary>
        /// Return person's key code type.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static int GetKeyCodeType(this Person person) =>
            person.GetAdditionalParam<int>("bolid_person_key_code_type", 0);

        /// <summary>
        /// Return person's key code.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static string GetKeyCode(this Person person) =>
            person.GetAdditionalParam<string>("bolid_person_key_code", string.Empty);

        /// <summary>
        /// Return <c>true</c> if this person is owner.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static bool IsOwner(this Person person) => person.GetStatus() == 1;

        /// <summary>
        /// Return <c>true</c> if this person is visitor.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static bool IsVisitor(this Person person) => person.GetStatus() == 8;

        /// <summary>
        /// Returns <see cref="byte[]"/>.
        /// </summary>
        /// <param name="person"></param>
        /// <param name="imageConverter"></param>
        /// <returns></returns>
        internal static async ValueTask<byte[]> GetPhoto(
            this Person person,
            IImageConverter<services.BolidDriver> imageConverter,
            CancellationToken token
        )
        {
            // Only the first picture identifier is used; when none exists FirstOrDefault yields
            // null and the nullable cast keeps that null for the check below.
            var picture = (Identifier<Picture>?)person.AccessData.Identifiers
                .FirstOrDefault(x => x is Identifier<Picture>);
            // A picture whose Base64 is empty counts the same as no picture, so the converter is
            // not called.
            if (picture == null || string.IsNullOrEmpty(picture.Value.Id.Base64))
            {
                return Array.Empty<byte>();
            }
            var resource = await imageConverter.Resize(picture.Value.Id.Resource, token);
            // The converter result is treated as a Base64 string and decoded to raw bytes;
            // Convert.FromBase64String throws FormatException if it is malformed.
            return Convert.FromBase64String(resource);
        }

        /// <summary>
        /// Return <c>true</c> if this person is owner.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static bool IsOwner(this TPersonData person) => person.Status == 1;

        /// <summary>
        /// Return <c>true</c> if this person is visitor.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static bool IsVisitor(this TPersonData person) => person.Status == 8;

        /// <summary>
        /// Returns <c>true</c> if one this person's own access point is this unit.
        /// </summary>
        /// <param name="person"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        internal static bool AnyOwnAccessPoint(this Person person, IUnit root)
        {
            // Access points are gathered from all nodes under root, while the reader candidates
            // are limited to nodes of type Reader.
            var accessPoints = root.GetNodes().OfType<IAccessPoint>();
            var levels = person.AccessData.Levels;
            var readers = root.GetNodes(x => x.Type == UnitType.Reader);
            // True when any level is an everywhere level, or when some reader under root is an
            // IBolidUnit whose Uid appears among that level's access points and whose BolidId is
            // listed in some access point's ReaderIds. Example: a level naming reader R with
            // BolidId 5, plus an access point with ReaderIds {5}, gives true. A person with no
            // levels always gives false.
            return levels.Any(level =>
                level.IsEverywhere() ||
                readers.Any(x => x is IBolidUnit reader &&
                    level.AccessPoints.Any(b => b.Uid == reader.Uid) &&
                    accessPoints.Any(c => c.ReaderIds.Contains(reader.BolidId))));
        }

        /// <summary>
        /// Returns <see cref="IIdentifier"/>'s enumerable collection.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static IEnumerable<IIdentifier> GetCards(this Person person) =>
            person.AccessData.Identifiers.Where(x => x is Identifier<TouchMemory> or Identifier<Wiegand> or Identifier<SmartCard>);

        /// <summary>
        /// Returns <see cref="IIdentifier"/> or null.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        internal static IIdentifier? GetPin(this Person person) =>
            person.AccessData.Identifiers.FirstOrDefault(x => x is Identifier<Pin>);

        /// <summary>
        /// Safe way to return prop value.
        /// </summary>
        /// <param name="props"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private static T getProp<T>(IReadOnlyDictionary<string, object> props, string key, T defaultValue)
        {
            // A missing key, a failed conversion or a null result all fall back to defaultValue. A
            // stored string "3" read as int gives 3, and "abc" fails inside ChangeType and so
            // gives the default.
            if (props.TryGetValue(key, out var value) == false ||
                tryConvertTo<T>(value, out var result) == false || result == null)
            {
                return defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Tries to convert from object T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static bool tryConvertTo<T>(object value, out T result)
        {
            try
            {
                // Convert.ChangeType throws when value is null and T is a value type, when value
                // is neither IConvertible nor already a T, or when the text does not parse. Each
                // of these lands in the catch.
                result = (T)Convert.ChangeType(value, typeof(T));
                return (result is not null);
            }
            catch
            {
                // Any exception is swallowed and reported as failure with result at default, so
                // getProp substitutes its own default.
                result = default;
                return false;
            }
        }
    }

    internal static class RootExtension
    {
        /// <summary>
        /// Convenience overload that waits up to three seconds for the API.
        /// </summary>
        internal static ValueTask<T> GetApi<T>(this lib.driver.abstraction.RootNode<T> root, CancellationToken token) where T : IDisposable =>
            GetApi(root, TimeSpan.FromSeconds(3), token);

        internal static async ValueTask<T> GetApi<T>(this lib.driver.abstraction.RootNode<T> root, TimeSpan timeout, CancellationToken token) where T : IDisposable
        {
            // A zero timeout means no waiting: the API is returned at once, or the call throws.
            if (timeout == TimeSpan.Zero)
            {
                return root.DeviceLogic ?? throw new CoreException("Api is not initialized");
            }
            // The delay task is started once and serves as a deadline. It does not take the token,
            // so cancellation is noticed only through the checks inside the loop.
            var timeoutTask = Task.Delay(timeout);
            while (true)
            {
                token.ThrowIfCancellationRequested();
                // DeviceLogic is checked before the deadline, so an API that appears just as the
                // timeout expires is still returned. With the default three seconds and a 100 ms
                // pause, the loop runs about 30 times before throwing.
                if (root.DeviceLogic != null)
                {
                    return root.DeviceLogic;
                }
                if (timeoutTask.IsCompleted)
                {
                    throw new CoreException("Api is not initialized");
                }
                // Passing the token here makes cancellation during the pause surface as an
                // OperationCanceledException from Task.Delay.
                await Task.Delay(100, token);
            }
        }

        /// <summary>
        /// Connection settings come from the unit's Settings, with the loopback address, port 8090
        /// and empty login and password passed as the defaults to Settings.Get.
        /// </summary>
        internal static ConnectionSettings GetConnectionSettings(this IUnit root) => new()
        {
            IpAddress = root.Settings.Get("ip_address", IPAddress.Parse("127.0.0.1")),
            Port = root.Settings.Get("port", 8090),
            Login = root.Settings.Get("login", string.Empty),
            Password = root.Settings.Get("password", string.Empty),
        };

        internal static int GetCardFromat(this IUnit root) => root.Settings.Get("card_format", 0);
    }

    internal static class StateExtension
    {
        /// <summary>
        /// Prefixes tie numeric codes to names through D4 formatting. Code 5 becomes STATE0005 and
        /// EVENT0005, while a code above 9999, such as 12345, keeps all its digits.
        /// </summary>
        private const string STATE = "STATE";
        private const string EVENT = "EVENT";

        /// <summary>
        /// The display text is looked up by unit type and state name. The time defaults to UTC now,
        /// and when no alarm level is given it is derived from the state name by GetAlarmLevel.
        /// </summary>
        internal static IState CreateLocalizedState(this IUnit unit,
            string state,
            IStringLocalizer localizer,
            AlarmLevel? level = null,
            string description = "",
            DateTime? wasOccurred = null,
            bool isActive = true) => unit.CreateState(
                state,
                localizer.GetStateLocalization(unit.InternalType, state),
                isActive,
                description,
                wasOccurred ?? DateTime.UtcNow,
                level ?? GetAlarmLevel(state)
        );

        internal static IState CreateLocalizedState(this IUnit unit,
            int state,
            IStringLocalizer localizer,
            AlarmLevel? level = null,
            string description = "",
            DateTime? wasOccurred = null,
            bool isActive = true)
        {
            // Numeric codes are first turned into STATEnnnn names, so both overloads localize and
            // classify by the same string.
            var stateName = GetStringState(state);
            return unit.CreateLocalizedState(stateName, localizer, level, description, wasOccurred, isActive);
        }

        /// <summary>
        /// Events without explicit settings get a new IxrarenSettings&lt;object&gt;, and their time
        /// defaults to UTC now.
        /// </summary>
        internal static IEvent CreateLocalizedEvent(this IUnit unit,
            string @event,
            IStringLocalizer localizer,
            string description = "",
            DateTime? wasOccured = null,
            ISettings? settings = null) => unit.CreateEvent(
                @event,
                localizer.GetEventLocalization(unit.InternalType, @event),
                description,
                settings ?? new IxrarenSettings<object>(),
                wasOccured ?? DateTime.UtcNow
            );

        /// <summary>
        /// Unlike CreateLocalizedEvent, this overload takes its text straight from the localizer by
        /// the lower-cased name without the unit type. For example, code 5 uses the key event0005.
        /// </summary>
        internal static IEvent CreateEvent(this IUnit unit,
            int @event,
            IStringLocalizer localizer,
            string description = "",
            DateTime? wasOccured = null,
            ISettings? settings = null) => unit.CreateEvent(
                GetStringEvent(@event),
                localizer[GetStringEvent(@event).ToLower()],
                description,
                settings ?? new IxrarenSettings<object>(),
                wasOccured ?? DateTime.UtcNow
        );

        /// <summary>
        /// Sets initial states onto all children nodes change in <see cref="IUnit.ListCurrentStates"/> but not including <paramref name="unit"/>.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="localizer"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        internal static async Task SetInitStates(this IUnit unit,
            IDataBus<IIxrarenModel> bus,
            IStringLocalizer localizer,
            CancellationToken token)
        {
            // For the root unit, the first node returned by GetNodes is skipped, since that node
            // is expected to be the unit itself.
            var children = unit.Type == UnitType.Root
                ? unit.GetNodes().Skip(1)
                : unit.GetNodes();
            // Each child receives its default state through SetState, so only children whose state
            // actually changes cause bus writes.
            foreach (var child in children)
            {
                var state = child.GetDefaultState(localizer);
                await child.SetState(bus, state, localizer, token);
            }
        }

        /// <summary>
        /// Applies the state and, only when UpdateState reports a change, writes the current state
        /// list and then the event, awaiting each write in that order.
        /// </summary>
        internal static async ValueTask SetState(this IUnit unit,
            IDataBus<IIxrarenModel> bus,
            IState state,
            IStringLocalizer localizer,
            CancellationToken token)
        {
            var update = unit.UpdateState(state, localizer);
            if (!update.Changed)
            {
                return;
            }
            await bus.Write(update.States, token);
            await bus.Write(update.Event, token);
        }

        /// <summary>
        /// Same as the IState overload, except that the localized state is first built from its
        /// name.
        /// </summary>
        internal static async ValueTask SetState(this IUnit unit,
            IDataBus<IIxrarenModel> bus,
            string state,
            IStringLocalizer localizer,
            CancellationToken token)
        {
            var update = unit.UpdateState(state, localizer);
            if (!update.Changed)
            {
                return;
            }
            await bus.Write(update.States, token);
            await bus.Write(update.Event, token);
        }

        internal static StateUpdate UpdateState(this IUnit unit,
            IState state,
            IStringLocalizer localizer)
        {
            // An already active state with the same name makes the call a no-op, so repeating a
            // state never raises a second event.
            var current = unit.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == state.State);
            if (current) // do not update if current state is equal to new
            {
                return new(false);
            }
            // All current state names are passed to DisableStates before Update stores the new
            // state.
            unit.ListCurrentStates.DisableStates(unit.ListCurrentStates.StatesCollection.Select(x => x.State));
            var result = unit.ListCurrentStates.Update(state);
            IEvent newEvent;
            // A STATE-prefixed name yields the event with the same digits, so STATE0005 becomes
            // EVENT0005 with its text looked up by key event0005. Any other name, such as
            // DISCONNECTED or OBTAINED, becomes an event of that same name through
            // CreateLocalizedEvent.
            if (state.State.StartsWith(STATE)) // then make an event with state code in the name
            {
                var eventName = EVENT + state.State.Substring(STATE.Length);
                newEvent = unit.CreateEvent(eventName, localizer[eventName.ToLower()]);
            }
            else // else just parse event name
            {
                newEvent = unit.CreateLocalizedEvent(state.State, localizer);
            }
            // The event is built before this check but is dropped when Update reports no change,
            // so callers never see it.
            if (!result)
            {
                return new(false);
            }
            return new(result, unit.ListCurrentStates, newEvent);
        }

        internal static StateUpdate UpdateState(this IUnit unit,
            string state,
            IStringLocalizer localizer)
        {
            var localizedState = unit.CreateLocalizedState(state, localizer);
            return unit.UpdateState(localizedState, localizer);
        }

        /// <summary>
        /// The state is built from the item's state code, and the item's timestamp is used as the
        /// time the state occurred.
        /// </summary>
        internal static StateUpdate UpdateState(this IUnit unit,
            TItem item,
            IStringLocalizer localizer)
        {
            var state = unit.CreateLocalizedState(item.State, localizer, wasOccurred: item.Timestamp);
            return unit.UpdateState(state, localizer);
        }

        /// <summary>
        /// Access zone, PC and port units start in OBTAINED. Every other unit starts in code 250,
        /// that is STATE0250, which GetAlarmLevel classes as an alarm because 250 appears in the
        /// alarm table.
        /// </summary>
        internal static IState GetDefaultState(this IUnit unit,
            IStringLocalizer localizer) => unit switch
            {
                children.AccessZoneUnit or children.PcUnit or children.PortUnit =>
                    unit.CreateLocalizedState("OBTAINED", localizer),
                _ =>
                    unit.CreateLocalizedState(250, localizer)
            };

        /// <summary>
        /// Returns <see cref="AlarmLevel"/> for this state code.
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        internal static AlarmLevel GetAlarmLevel(string state)
        {
            // Names formatted from the alarm table, such as STATE0002, and the plain name
            // DISCONNECTED map to Alarm; every other name, including OBTAINED, maps to Normal.
            // Each call formats table entries one by one until a match is found, so the lookup is
            // linear in the table size.
            if (_alarmStates.Any(x => GetStringState(x) == state))
            {
                return AlarmLevel.Alarm;
            }
            return state switch { "DISCONNECTED" => AlarmLevel.Alarm, _ => AlarmLevel.Normal };
        }

        // helpers

        internal static string GetStringState(int state) => $"{STATE}{state:D4}";

        internal static string GetStringEvent(int @event) => $"{EVENT}{@event:D4}";

        /// <summary>
        /// Numeric state codes treated as alarms. The entries are not in ascending order, which
        /// does not matter because GetAlarmLevel scans the array rather than searching it.
        /// </summary>
        private static readonly int[] _alarmStates =
        {
            0,
            2,
            3,
            17,
            27,
            36,
            37,
            40,
            41,
            44,
            45,
            75,
            77,
            82,
            118,
            119,
            121,
            122,
            145,
            149,
            155,
            156,
            165,
            189,
            190,
            194,
            196,
            198,
            202,
            205,
            211,
            212,
            214,
            215,
            222,
            224,
            250,
            255,
            137,
            139,
            141,
            144,
            146,
            147,
            150,
            159,
            161,
            162,
            229,
            230,
        };
    }
}
