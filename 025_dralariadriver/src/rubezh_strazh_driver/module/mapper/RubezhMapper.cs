using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_strazh_driver.module.extensions;
using dralaria.driver.rubezh_strazh_driver.module.models;
using Newtonsoft.Json.Linq;

namespace dralaria.driver.rubezh_strazh_driver.module.mapper;

/// <summary>
/// Maps IXRAREN model entities to Rubezh API models: <see cref="ToSchedule"/>, <see cref="ToStaff"/>,
/// <see cref="ToAccessProfile"/>.
/// </summary>
public static class RubezhMapper
{
    // ─────────────────────────────────────────────────────────────────────
    // Predefined entities
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// True for IXRAREN predefined timezones that map to built-in Rubezh schedules.
    /// </summary>
    public static bool IsPredefinedTimezone(Timezone timezone)
    {
        return timezone.IsAlways() || timezone.IsNever();
    }

    /// <summary>
    /// Normalized Rubezh <c>/schedulers</c> GUID for a timezone.
    /// </summary>
    public static string ExtractTimezoneUuid(Timezone timezone)
    {
        return timezone.Uid.NormalizeGuidLike();
    }

    /// <summary><c>POST /schedulers</c> payload.</summary>
    public static Schedule ToSchedule(Timezone timezone)
    {
        // Always and Never are checked first, so they are never posted as schedules.
        if (IsPredefinedTimezone(timezone))
            throw new InvalidOperationException(
                $"Timezone '{timezone.Uid}' is predefined and must not be mapped to a Rubezh schedule POST.");

        return new Schedule
        {
            Uuid = timezone.Uid.NormalizeGuidLike(),
            Name = timezone.Name,
            Calendars = GenerateCalendar(timezone.Intervals, timezone.ShiftworkIntervals),
            AccessIntervals = MapAccessIntervals(
                timezone.Intervals,
                timezone.ShiftworkIntervals)
        };
    }

    /// <summary>Normalize an IXRAREN uid / GUID string via <c>NormalizeGuidLike</c>.</summary>
    public static string NormalizeUid(string? raw) => raw.NormalizeGuidLike();

    /// <summary>
    /// Build <c>IXRAREN uid → Rubezh device uuid</c> from already-formatted strings (no Rubezh DTO in this module).
    /// </summary>
    public static IReadOnlyDictionary<string, string> BuildIxrarenToRubezhAccessPointMap(
        IEnumerable<(string? ixrarenUid, string? rubezhAccessPointUuid)> deviceAccessPointNodes)
    {
        var dict = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var (ixrarenUid, rubezhAccessPointUuid) in deviceAccessPointNodes)
        {
            var from = NormalizeUid(ixrarenUid);
            var to = NormalizeUid(rubezhAccessPointUuid);
            // Pairs with an empty side after normalising are skipped. A repeated IXRAREN uid
            // overwrites the earlier entry, so the last pair wins.
            if (!string.IsNullOrEmpty(from) && !string.IsNullOrEmpty(to))
                dict[from] = to;
        }
        return dict;
    }

    /// <summary>
    /// Resolve Rubezh access-point uuid for an <see cref="AccessPoint"/> in a <see cref="Level"/>.
    /// Tries, in order: device mapping by IXRAREN uid, name GUID, then direct uid match.
    /// </summary>
    public static string ResolveAccessPointUuid(
        AccessPoint ap,
        IReadOnlyDictionary<string, string> ixrarenToRubezh)
    {
        // The set is rebuilt on every call, so each access point costs a pass over the whole map.
        var rubezhIds = ixrarenToRubezh.Values.ToHashSet(StringComparer.Ordinal);

        var normUid = NormalizeUid(ap.Uid);
        // A mapping by IXRAREN uid wins. The name and the raw uid are accepted only when they are
        // already a known Rubezh id.
        if (!string.IsNullOrEmpty(normUid) && ixrarenToRubezh.TryGetValue(normUid, out var byUid))
            return byUid;

        var normName = NormalizeUid(ap.Name);
        if (!string.IsNullOrEmpty(normName) && rubezhIds.Contains(normName))
            return normName;

        if (!string.IsNullOrEmpty(normUid) && rubezhIds.Contains(normUid))
            return normUid;

        return string.Empty;
    }

    /// <summary>
    /// Builds AccessProfile from IXRAREN Level.
    /// Predefined Everywhere / Nowhere levels are rejected.
    /// </summary>
    public static AccessProfile ToAccessProfile(
        Level level,
        IReadOnlyDictionary<string, string> ixrarenToRubezh)
    {
        // Everywhere and Nowhere are not sent as profiles. ToStaff refers to them through fixed
        // profile uuids instead.
        if (level.Uid == Level.Everywhere.Uid || level.Uid == Level.Nowhere.Uid)
            throw new InvalidOperationException("Predefined levels should not be mapped here");

        var aps = new List<AccessPointSchedule>();
        var seen = new HashSet<string>(StringComparer.Ordinal);

        foreach (var ap in level.AccessPoints)
        {
            var rubezhUuid = ResolveAccessPointUuid(ap, ixrarenToRubezh);
            // Access points that can't be resolved are dropped. When two access points resolve to
            // the same device, the first one's timezone is kept.
            if (string.IsNullOrEmpty(rubezhUuid) || !seen.Add(rubezhUuid))
                continue;

            aps.Add(new AccessPointSchedule
            {
                AccessPointUuid = rubezhUuid,
                ScheduleUuid = resolveScheduleUuid(ap.Timezone)
            });
        }

        return new AccessProfile
        {
            Uuid = NormalizeUid(level.Uid),
            Name = level.Name,
            AccessPoints = aps
        };
    }

    /// <summary>Always → empty uuid; Never or null → fallback; timezone → normalized GUID.</summary>
    private static string resolveScheduleUuid(Timezone? timezone)
    {
        // A null timezone gets the same schedule uuid as a Never timezone.
        if (timezone == null)
            return "32464fb7-5429-41c0-97b9-dcbd19ab097b";
        // Always sends an empty schedule uuid rather than a schedule.
        if (timezone.IsAlways())
            return string.Empty;
        if (timezone.IsNever())
            return "32464fb7-5429-41c0-97b9-dcbd19ab097b";
        return timezone.Uid.NormalizeGuidLike();
    }

    /// <summary><c>POST /staff</c> payload.</summary>
    public static Staff ToStaff(Person person)
    {
        // A missing begin becomes the time of this call. A missing expiry becomes the
        // DefaultCredentialEndUtc value.
        var from = person.Properties.Begin ?? DateTime.UtcNow;
        var to   = person.Properties.Expired ?? DefaultCredentialEndUtc;

        var levels = person.AccessData.Levels;
        var legacyAccessProfile = "1a1116bf-3baf-4d77-8d8e-9f49b76b032d";

        List<StaffAccessProfile> profiles;
        // Everywhere wins over Nowhere and over every other level. Either predefined level gives
        // exactly one profile.
        if (levels.Any(l => l.Uid == Level.Everywhere.Uid))
        {
            legacyAccessProfile = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9";
            profiles =
            [
                new StaffAccessProfile
                {
                    Uuid  = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9",
                    From  = toUnixMs(from),
                    To    = toUnixMs(to)
                }
            ];
        }
        else if (levels.Any(l => l.Uid == Level.Nowhere.Uid))
        {
            legacyAccessProfile = "1a1116bf-3baf-4d77-8d8e-9f49b76b032d";
            profiles =
            [
                new StaffAccessProfile
                {
                    Uuid  = "1a1116bf-3baf-4d77-8d8e-9f49b76b032d",
                    From  = toUnixMs(from),
                    To    = toUnixMs(to)
                }
            ];
        }
        else
        {
            // With no levels the list is empty and the legacy profile stays at its starting value,
            // the Nowhere uuid.
            profiles = levels.Select(level => new StaffAccessProfile
            {
                Uuid = mapLevelToProfile(level),
                From = toUnixMs(from),
                To   = toUnixMs(to)
            }).ToList();

            // The legacy single profile takes the first level's profile in stored order.
            if (profiles.Count > 0)
                legacyAccessProfile = profiles.First().Uuid;
        }

        var (pinCode, rubezhCards) = buildRubezhCardsAndPin(person);
        // A missing or rejected PIN is sent as an empty string.
        var pin = pinCode ?? string.Empty;
        var cards = rubezhCards
            .Select(c => c.Code)
            .ToList();

        return new Staff
        {
            // 1. Uuid
            Uuid = ExtractGuid(person.AdditionalParams, person.Uid),

            // 2. Name (IXRAREN Bio(Name, Surname, Patronymic))
            Name = !string.IsNullOrWhiteSpace(person.Bio.Name)    ? person.Bio.Name    : " ",
            Surname = !string.IsNullOrWhiteSpace(person.Bio.Surname) ? person.Bio.Surname : " ",
            SecondName = person.Bio.Patronymic ?? string.Empty,

            // 5. PIN
            PIN = pin,

            AccessPoint = string.Empty,

            // 6. Identifiers (Cards)
            Cards = formatStaffCardCodesForApi(cards),

            // 7. AccessProfile (Legacy single profile)
            AccessProfile = legacyAccessProfile,

            // 8. AccessProfiles
            AccessProfiles = profiles
        };
    }

    /// <summary>Rubezh cards built from the person's card identifiers, in stored order.</summary>
    public static IEnumerable<RubezhCard> ToRubezhCards(Person person, int defaultPrivilege = 0)
    {
        return buildRubezhCardsAndPin(person, defaultPrivilege).cards;
    }

    // ─────────────────────────────────────────────────────────────────────
    // Card code helpers – delegated to RubezhCardCodeExtensions
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Combine (card, facility) → Rubezh card code.
    /// </summary>
    public static string PackCardCode(string? cardNumber, string? facilityCode) =>
        RubezhCardCodeExtensions.PackRubezhCardCode(cardNumber, facilityCode);

    /// <summary>Reverse of <see cref="PackCardCode"/>.</summary>
    public static string UnpackCardCode(string? rubezhCardCode) =>
        RubezhCardCodeExtensions.UnpackRubezhCardCode(rubezhCardCode);

    // ─────────────────────────────────────────────────────────────────────
    // GUID extraction – delegated to RubezhUidExtensions
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Extract the Rubezh GUID from AdditionalParams,
    /// falling back to the IXRAREN Person.Uid.
    /// </summary>
    public static string ExtractGuid(
        IReadOnlyDictionary<string, object> additionalParams,
        string fallbackUid) =>
        RubezhUidExtensions.ExtractGuid(additionalParams, fallbackUid);

    /// <summary>Identifier for a Rubezh card code, or null when none can be created.</summary>
    public static IIdentifier? ToIdentifierFromRubezhCardCode(string? rubezhCardCode, string name) =>
        RubezhCardCodeExtensions.TryCreateIdentifier(rubezhCardCode, name, out var id) ? id : null;

    /// <summary>
    /// <c>POST /staff.cards[]</c>: each card as an unsigned 64-bit number string;
    /// zero and unparsable codes are skipped, duplicates removed.
    /// </summary>
    private static List<string> formatStaffCardCodesForApi(IEnumerable<string?> rawCodes)
    {
        var outList = new List<string>();
        var seen = new HashSet<string>(StringComparer.Ordinal);
        foreach (var raw in rawCodes)
        {
            // Codes that fail to parse or parse to 0 are skipped. Duplicates are removed on the
            // formatted number, so codes that parse to the same value appear once, in first-seen
            // order.
            if (!RubezhCardCodeExtensions.TryParseCredentialUInt64(raw, out var u) || u == 0)
                continue;
            var id = u.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (seen.Add(id))
                outList.Add(id);
        }
        return outList;
    }

    // ─────────────────────────────────────────────────────────────────────
    // Staff – identifier parsing
    // ─────────────────────────────────────────────────────────────────────

    private static (string? pinCode, List<RubezhCard> cards) buildRubezhCardsAndPin(
        Person person,
        int defaultPrivilege = 0)
    {
        var to    = person.Properties.Expired ?? DefaultCredentialEndUtc;
        var privilege = resolvePrivilege(person, defaultPrivilege);
        var userUuid = ExtractGuid(person.AdditionalParams, person.Uid);
        var rubezhCards = new List<RubezhCard>();
        foreach (var identifier in person.AccessData.Identifiers)
        {
            // PINs are never sent as cards; the PIN travels only in Staff.PIN.
            if (identifier is Identifier<Pin>) continue; // PIN (excluded, goes via Staff.PIN)

            var code = resolveRubezhCardCode(identifier);
            if (string.IsNullOrEmpty(code)) continue;

            rubezhCards.Add(new RubezhCard
            {
                Code        = code,
                UserUuid    = userUuid,
                Comment     = string.IsNullOrWhiteSpace(identifier.Name) ? "Карта" : identifier.Name,
                Expire      = toUnixMs(to),
                Privilege   = privilege,
                Disposable  = false
            });
        }

        // Only the PIN with the lowest SerialId is used; any other PIN identifiers are ignored.
        var pinIdentifier = person.AccessData.Identifiers
            .OfType<Identifier<Pin>>()
            .OrderBy(i => i.SerialId)
            .FirstOrDefault();

        var pinCode = normalizePin(pinIdentifier.Id.Code);

        return (pinCode, rubezhCards);
    }

    private static string? normalizePin(string? raw)
    {
        // A PIN is kept only if it is at least 4 characters after trimming and all of them are
        // digits. char.IsDigit also accepts non-ASCII Unicode decimal digits.
        if (string.IsNullOrWhiteSpace(raw)) return null;
        var s = raw.Trim();
        if (s.Length < 4) return null;
        if (!s.All(char.IsDigit)) return null;
        return s;
    }

    /// <summary>
    /// Card code for POST /staff → `cards` from an IXRAREN identifier.
    /// Wiegand packs card and facility via <see cref="PackCardCode"/>; Smart-Card uses its card and the
    /// `facility_code` additional param; Touch-Memory and Unknown use their id / data; Pin and biometric
    /// identifiers give none; everything else uses the `card` additional param, falling back to
    /// <see cref="IIdentifier.Name"/>.
    /// </summary>
    private static string? resolveRubezhCardCode(IIdentifier identifier)
    {
        switch (identifier)
        {
            case Identifier<Wiegand> w:
                return packNonZeroCardCode(
                    w.Id.Card.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    w.Id.Facility.ToString(System.Globalization.CultureInfo.InvariantCulture));
            case Identifier<SmartCard> sc:
                return packNonZeroCardCode(
                    sc.Id.Card,
                    tryGetAdditionalParam(sc, "facility_code"));
            case Identifier<TouchMemory> tm:
                return packNonZeroCardCode(tm.Id.Id, null);
            case Identifier<Unknown> u:
                return packNonZeroCardCode(u.Id.Data, null);
            case Identifier<Pin>:
            case Identifier<Picture>:
            case Identifier<Finger>:
            case Identifier<Face>:
            case Identifier<Palm>:
                return null; // Pin goes via Staff.PIN; others not a card.
            default:
                return packIdentifierCardCode(identifier);
        }
    }

    /// <summary>Builds a card code from whatever hints the identifier carries.</summary>
    private static string? packIdentifierCardCode(IIdentifier identifier)
    {
        // The "card" param wins over the identifier name. The facility may be missing, in which
        // case null is passed on.
        var cardNumber = tryGetAdditionalParam(identifier, "card") ?? identifier.Name;
        var facilityCode = tryGetAdditionalParam(identifier, "facility_code");
        return packNonZeroCardCode(cardNumber, facilityCode);
    }

    /// <summary>
    /// An empty or <c>"0"</c> card code is omitted so the identifier is dropped
    /// rather than failing the whole person sync.
    /// </summary>
    private static string? packNonZeroCardCode(string? cardNumber, string? facilityCode)
    {
        var code = PackCardCode(cardNumber, facilityCode);
        // An empty or "0" packed code gives null, and callers then skip that identifier.
        if (string.IsNullOrEmpty(code) || code == "0")
            return null;
        return code;
    }

    private static string? tryGetAdditionalParam(IIdentifier identifier, string key)
    {
        // A missing key or a null value both give null.
        if (!identifier.AdditionalParams.TryGetValue(key, out var raw)) return null;
        return raw is null ? null : raw.ToString();
    }

    // ─────────────────────────────────────────────────────────────────────
    // Time helpers
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>UTC datetime → unix milliseconds (Rubezh API unit).</summary>
    private static long toUnixMs(DateTime? dt) =>
        dt.HasValue ? new DateTimeOffset(dt.Value).ToUnixTimeMilliseconds() : 0L;

    // ─────────────────────────────────────────────────────────────────────
    // Privilege resolution
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Resolve the per-card privilege level from <see cref="Person.AdditionalParams"/>.
    /// Checks key "rubezh_strazh_privilege_level" first,
    /// then falls back to the generic driver key "Privilege".
    /// Returns <paramref name="defaultPrivilege"/> (or 0 when it is not positive) when neither key holds
    /// a valid positive integer.
    /// </summary>
    private static int resolvePrivilege(Person person, int defaultPrivilege)
    {
        // The driver-specific key is checked first; the generic "Privilege" key is used only when
        // it gives nothing usable.
        if (tryParsePrivilege(person, "rubezh_strazh_privilege_level", out var fromRubezhKey))
            return fromRubezhKey;

        if (tryParsePrivilege(person, "Privilege", out var fromGenericKey))
            return fromGenericKey;

        // A default of zero or below becomes 0.
        return defaultPrivilege > 0 ? defaultPrivilege : 0;
    }

    /// <summary>Helper — tries to read and parse a positive integer privilege from AdditionalParams.</summary>
    private static bool tryParsePrivilege(Person person, string key, out int privilege)
    {
        privilege = 0;
        if (!person.AdditionalParams.TryGetValue(key, out var raw)) return false;
        if (!int.TryParse(raw?.ToString(), out privilege)) return false;
        // A value of zero or below counts as absent, so the next key or the default is tried.
        return privilege > 0;
    }

    // ─────────────────────────────────────────────────────────────────────
    // Level → AccessProfile UUID mapping
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Maps an IXRAREN <see cref="Level"/> to the corresponding Rubezh access-profile UUID.
    /// Everywhere → f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9 (full access)
    /// Nowhere    → 1a1116bf-3baf-4d77-8d8e-9f49b76b032d (no access)
    /// Other levels use their normalized UID, matching <see cref="ToAccessProfile"/>.
    /// </summary>
    private static string mapLevelToProfile(Level level)
    {
        if (level.Uid == Level.Everywhere.Uid) return "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9";
        if (level.Uid == Level.Nowhere.Uid)    return "1a1116bf-3baf-4d77-8d8e-9f49b76b032d";
        return NormalizeUid(level.Uid);
    }

    // ─────────────────────────────────────────────────────────────────────
    // Timezone → AccessIntervals / Calendar mapping (/schedulers timezones)
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Maps IXRAREN timezone intervals → Rubezh AccessIntervals.
    ///
    /// Mapping rules:
    ///   • TimezoneInterval   → WorkingDay + Holiday  (depending on ActiveDay mask)
    ///   • ShiftworkInterval  → WorkingDay  (periodic pattern, same time-of-day)
    ///   • Times from 23:59 on → "24:00" in Rubezh
    ///   • Zero-length intervals are skipped
    /// </summary>
    private static AccessIntervals MapAccessIntervals(
        IReadOnlyCollection<TimezoneInterval>            timezoneIntervals,
        IReadOnlyCollection<TimezoneShiftworkInterval>   shiftworkIntervals)
    {
        var result = new AccessIntervals();

        var weekDays = ActiveDay.Monday    | ActiveDay.Tuesday  | ActiveDay.Wednesday |
                       ActiveDay.Thursday  | ActiveDay.Friday;
        var weekEnds = ActiveDay.Saturday  | ActiveDay.Sunday;

        // ── WorkingDay from weekday TimezoneIntervals + shiftwork intervals ──
        var wdFroms = timezoneIntervals
            .Where(i => i.Begin.TimeOfDay < i.End.TimeOfDay && (i.Days & weekDays) != 0)
            .Select(i => (i.Begin.TimeOfDay, i.End.TimeOfDay))
            .Concat(shiftworkIntervals
                .Where(sw => sw.Period > 0 && sw.Begin.TimeOfDay < sw.End.TimeOfDay)
                .Select(sw => (sw.Begin.TimeOfDay, sw.End.TimeOfDay)));

        var mergedWd = mergeTimeSpans(wdFroms);
        foreach (var (from, to) in mergedWd)
        {
            result.WorkingDay.Add(new AccessInterval
            {
                From = formatScheduleTime(from),
                To   = formatScheduleTime(to),
            });
        }

        // ── Holiday from weekend TimezoneIntervals ────────────────────────
        var holidayIntervals = timezoneIntervals
            .Where(i => i.Begin.TimeOfDay < i.End.TimeOfDay && (i.Days & weekEnds) != 0)
            .Select(i => (i.Begin.TimeOfDay, i.End.TimeOfDay));

        var mergedHoliday = mergeTimeSpans(holidayIntervals);
        foreach (var (from, to) in mergedHoliday)
        {
            result.Holiday.Add(new AccessInterval
            {
                From = formatScheduleTime(from),
                To   = formatScheduleTime(to),
            });
        }

        return result;
    }

    /// <summary>
    /// Generate 3 years of daily calendars for Rubezh /schedulers, starting with the current year.
    /// Days covered by a timezone interval's ActiveDay mask, or matching a shiftwork interval,
    /// are '1'; all other days are '0'.
    /// </summary>
    private static ICollection<RubezhCalendar> GenerateCalendar(
        IReadOnlyCollection<TimezoneInterval> timezoneIntervals,
        IReadOnlyCollection<TimezoneShiftworkInterval> shiftworkIntervals)
    {
        // The seed is 0, so with no non-empty intervals no weekday is active from the weekly mask.
        // Only shiftwork days can then be '1'.
        var weekDays = timezoneIntervals
            .Where(i => i.Begin.TimeOfDay < i.End.TimeOfDay)
            .Select(i => i.Days)
            .Aggregate((ActiveDay)0, (mask, days) => mask | days);

        // The base year comes from local time. The calendars cover the base year and the next two
        // years. For example, a run in a year Y gives Y, Y+1 and Y+2.
        var now = DateTime.Now;
        var baseYear = now.Year;

        var calendars = new List<RubezhCalendar>();

        for (var offsetY = 0; offsetY < 3; offsetY++)
        {
            var year = baseYear + offsetY;
            var calendar = new RubezhCalendar { Year = year };

            var startOfYear = new DateTime(year, 1, 1);
            var daysInYear = DateTime.IsLeapYear(year) ? 366 : 365;

            // A leap year gets 366 entries, so 29 Feb is included. The year length comes from the
            // calendar year, not from today.
            for (var d = 0; d < daysInYear; d++)
            {
                var date = startOfYear.AddDays(d);
                var accessActiveDay = DateToActiveDay(date);

                // 1 = active day, 0 = inactive day
                var isActiveDay = (weekDays & accessActiveDay) != 0;

                // Shiftwork override: active if matched
                var isShiftwork = shiftworkIntervals.Any(sw =>
                    sw.Period > 0 && date.Date >= sw.Start.Date &&
                    ((date.Date - sw.Start.Date).Days % sw.Period == 0));

                var isActive = isActiveDay || isShiftwork;

                // Keys are day.month with no padding; for example, 1 March is "1.3". Each year has
                // its own calendar, so the keys are unique within one calendar.
                calendar.Days.Add($"{date.Day}.{date.Month}", isActive ? "1" : "0");
            }

            calendars.Add(calendar);
        }

        return calendars;
    }

    /// <summary>Merge overlapping or adjacent TimeSpans into a clean, sorted sequence.</summary>
    private static IEnumerable<(TimeSpan from, TimeSpan to)> mergeTimeSpans(
        IEnumerable<(TimeSpan from, TimeSpan to)> spans)
    {
        // The (00:00, 00:00) pair marks that no span has been taken yet. Sorting by start means
        // each span only ever has to be compared with the span being built just before it.
        var current = (from: default(TimeSpan), to: default(TimeSpan));

        foreach (var span in spans.OrderBy(s => s.from))
        {
            if (current.from == default && current.to == default)
            {
                current = span;
                continue;
            }

            // Spans that overlap or just touch are merged, because the test is >=. For example,
            // 08:00–12:00 and 11:00–14:00 become 08:00–14:00, and 12:00–13:00 after 08:00–12:00
            // joins it too. The end only grows, so a span that sits fully inside the current one
            // changes nothing.
            if (current.to >= span.from)
                current.to = span.to > current.to ? span.to : current.to;
            else
            {
                yield return current;
                current = span;
            }
        }

        if (current.from != default || current.to != default)
            yield return current;
    }

    /// <summary>Formats a TimeSpan into Rubezh scheduler time string ('08:30', '24:00').</summary>
    private static string formatScheduleTime(TimeSpan time)
    {
        var hours = time.Hours;
        var minutes = time.Minutes;

        // This check must come before the Zero check. Anything from 23:59 on becomes "24:00", so
        // an interval meant to run to the end of the day reaches midnight. For example, 23:59:30
        // gives "24:00".
        if (time >= new TimeSpan(23, 59, 0)) return "24:00";
        if (time <= TimeSpan.Zero) return "00:00";

        // Only the hour and minute parts are written, so seconds are dropped. For example,
        // 08:30:45 gives "08:30".
        return $"{hours:D2}:{minutes:D2}";
    }

    /// <summary>Maps a DateTime calendar day into IXRAREN ActiveDay mask enumeration.</summary>
    private static ActiveDay DateToActiveDay(DateTime date)
    {
        // No DayOfWeek reaches the 0 arm, and 0 would match no mask bit.
        return date.DayOfWeek switch
        {
            DayOfWeek.Monday    => ActiveDay.Monday,
            DayOfWeek.Tuesday   => ActiveDay.Tuesday,
            DayOfWeek.Wednesday => ActiveDay.Wednesday,
            DayOfWeek.Thursday  => ActiveDay.Thursday,
            DayOfWeek.Friday    => ActiveDay.Friday,
            DayOfWeek.Saturday  => ActiveDay.Saturday,
            DayOfWeek.Sunday    => ActiveDay.Sunday,
            _ => 0
        };
    }

    private static readonly DateTime DefaultCredentialEndUtc = new(2035, 12, 31, 23, 59, 59, DateTimeKind.Utc);
}
