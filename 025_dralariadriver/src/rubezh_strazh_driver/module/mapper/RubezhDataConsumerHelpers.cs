/*
 * Compares old and new cards, persons and levels so synchronisation can tell which records
 * changed. It also decides whether a person belongs on this device at all, and reshapes a person
 * record before it is sent. Person comparison runs both sides through RubezhMapper.ToStaff, so
 * they are compared in the device's staff form. Level comparison reduces each access point to a
 * (door, timezone) key resolved through the caller's id map. The access check and the API record
 * both let Nowhere win over Everywhere, and both take the current UTC time from the caller instead
 * of reading the clock.
 */
using System.Linq;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_strazh_driver.module.models;

namespace dralaria.driver.rubezh_strazh_driver.module.mapper
{
    /// <summary>
    /// Pure helpers for change detection and access checks during synchronisation.
    /// </summary>
    internal static class RubezhDataConsumerHelpers
    {
        /// <summary>
        /// Card canonical fields we sync: code, owner person, comment, expire, privilege, disposable.
        /// </summary>
        public static bool HasCardChanged(RubezhCard oldCard, RubezhCard newCard)
        {
            // Returns true as soon as any one of these six fields differs; any other field of
            // RubezhCard never causes an update.
            return oldCard.Code != newCard.Code
                   || oldCard.UserUuid != newCard.UserUuid
                   || oldCard.Comment != newCard.Comment
                   || oldCard.Expire != newCard.Expire
                   || oldCard.Privilege != newCard.Privilege
                   || oldCard.Disposable != newCard.Disposable;
        }

        /// <summary>
        /// Staff canonical fields we sync: names, PIN, cards (unordered set), access profiles (ordered).
        /// </summary>
        public static bool HasPersonChanged(Person oldPerson, Person newPerson)
        {
            // Both persons are mapped to staff form first, so a Person field that ToStaff does not
            // carry over can change without being reported.
            var a = RubezhMapper.ToStaff(oldPerson);
            var b = RubezhMapper.ToStaff(newPerson);
            // The scalar fields are checked before the collections, so the sorting and sequence
            // work only runs when names and PIN match.
            if (a.Name != b.Name || a.Surname != b.Surname || a.SecondName != b.SecondName || a.PIN != b.PIN)
                return true;
            // Card codes are compared as sorted lists, so reordering is not a change, but counts
            // matter: {"A","A","B"} and {"A","B","B"} differ.
            if (!StaffCardCodesEqual(a.Cards, b.Cards))
                return true;
            // Access profiles are compared in order, so the same profiles in a different order
            // count as a change.
            if (!a.AccessProfiles.SequenceEqual(b.AccessProfiles))
                return true;
            return false;
        }

        /// <summary>
        /// A level changed if its name differs or its set of (door, timezone) keys differs; order
        /// is ignored and duplicate keys collapse into one.
        /// </summary>
        public static bool HasLevelChanged(Level oldLevel, Level newLevel,
            System.Collections.Generic.IReadOnlyDictionary<string, string> ixrarenToRubezh)
        {
            if (oldLevel.Name != newLevel.Name)
                return true;

            // Example: old points (X, tz1), (Y, tz1) and new points (Y, tz1), (X, tz1) give equal
            // sets, so no change; moving X to tz2 reports a change.
            var oldKeys = oldLevel.AccessPoints
                .Select(ap => AccessPointScheduleKey(ap, ixrarenToRubezh))
                .ToHashSet();

            var newKeys = newLevel.AccessPoints
                .Select(ap => AccessPointScheduleKey(ap, ixrarenToRubezh))
                .ToHashSet();

            return !oldKeys.SetEquals(newKeys);
        }

        /// <summary>
        /// The door id is resolved through the map; a missing timezone becomes an empty string, so
        /// two timezone-less points on the same door give the same key.
        /// </summary>
        public static (string Door, string TimezoneUid) AccessPointScheduleKey(
            AccessPoint ap,
            System.Collections.Generic.IReadOnlyDictionary<string, string> ixrarenToRubezh) =>
            (RubezhMapper.ResolveAccessPointUuid(ap, ixrarenToRubezh), ap.Timezone?.Uid ?? string.Empty);

        /// <summary>
        /// Whether a person has access to at least one access point known to this Rubezh device.
        /// </summary>
        public static bool UserHasAccess(
            Person person,
            System.Collections.Generic.IReadOnlyDictionary<string, string> deviceAccessPointMap,
            System.DateTime nowUtc)
        {
            // A blocked person, or one whose expiry lies strictly before nowUtc, is denied before
            // levels are looked at.
            if (person.Properties.IsBlocked)
                return false;
            if (person.Properties.Expired.HasValue && nowUtc > person.Properties.Expired.Value)
                return false;

            var levels = person.AccessData.Levels;
            // A person with no levels gets no access.
            if (!levels.Any())
                return false;
            // Nowhere is tested before Everywhere, so a person holding both is denied.
            if (levels.Any(l => l.Uid == Level.Nowhere.Uid))
                return false;
            if (levels.Any(l => l.Uid == Level.Everywhere.Uid))
                return true;

            // Keys and values of the map go into one ordinal set, so an access point matches
            // whichever side of the mapping its id comes from.
            var ownAccessPointUids = System.Linq.Enumerable.ToHashSet(
                deviceAccessPointMap.Keys.Concat(deviceAccessPointMap.Values),
                System.StringComparer.Ordinal);

            // One access point is enough, and it may match by its normalized Uid or by its
            // normalized Name.
            return levels.SelectMany(l => l.AccessPoints)
                .Any(ap => ownAccessPointUids.Contains(RubezhMapper.NormalizeUid(ap.Uid))
                           || ownAccessPointUids.Contains(RubezhMapper.NormalizeUid(ap.Name)));
        }

        /// <summary>
        /// Build a person record for the API: default validity dates, Everywhere/Nowhere
        /// pseudo-levels collapsed to a single level, and a normalized PIN.
        /// </summary>
        public static Person BuildApiPerson(Person source, System.DateTime nowUtc)
        {
            // A missing start defaults to nowUtc and a missing expiry to nowUtc plus ten years;
            // values that are present are kept.
            Properties props = new(
                source.Properties.IsBlocked,
                source.Properties.IsGuest,
                source.Properties.Antipassback,
                source.Properties.Begin ?? nowUtc,
                source.Properties.Expired ?? nowUtc.AddYears(10));

            // Levels go through MapAccessLevels; identifiers pass through unchanged.
            var accessData = new AccessData(
                MapAccessLevels(source),
                source.AccessData.Identifiers);

            // A copy is made so that rewriting the PIN leaves the source person's dictionary
            // untouched.
            var additional = new System.Collections.Generic.Dictionary<string, object>(
                source.AdditionalParams);
            // The PIN is rewritten only if the key exists; an absent PIN stays absent rather than
            // being added as empty.
            if (additional.TryGetValue("PIN", out var pinRaw))
                additional["PIN"] = NormalizePin(pinRaw?.ToString());

            // Department is replaced by a new Department and vehicles by an empty array, so
            // neither is carried from the source.
            return new Person(
                source.Uid,
                source.SerialId,
                source.Bio,
                props,
                accessData,
                new Department(),
                additional,
                System.Array.Empty<Vehicle>());
        }

        /// <summary>
        /// Both collections are sorted with the ordinal comparer, making the comparison
        /// case-sensitive and independent of culture.
        /// </summary>
        private static bool StaffCardCodesEqual(System.Collections.Generic.ICollection<string> a,
            System.Collections.Generic.ICollection<string> b)
            => a.OrderBy(x => x, System.StringComparer.Ordinal)
                .SequenceEqual(b.OrderBy(x => x, System.StringComparer.Ordinal));

        /// <summary>
        /// A PIN is kept only if it has at least four characters, all digits: "0042" stays, while
        /// "123" and "12a4" become empty. char.IsDigit also accepts non-ASCII decimal digits.
        /// </summary>
        private static string NormalizePin(string pin)
            => string.IsNullOrWhiteSpace(pin) || pin.Length < 4 || !pin.All(char.IsDigit) ? string.Empty : pin;

        /// <summary>
        /// Mirrors the precedence in UserHasAccess: Nowhere beats Everywhere, each becoming a
        /// one-element array; otherwise the original collection is returned as is.
        /// </summary>
        private static System.Collections.Generic.IReadOnlyCollection<Level> MapAccessLevels(Person person)
        {
            var levels = person.AccessData.Levels;
            if (!levels.Any())
                return System.Array.Empty<Level>();
            if (levels.Any(l => l.Uid == Level.Nowhere.Uid))
                return new[] { Level.Nowhere };
            if (levels.Any(l => l.Uid == Level.Everywhere.Uid))
                return new[] { Level.Everywhere };
            return levels;
        }
    }
}
