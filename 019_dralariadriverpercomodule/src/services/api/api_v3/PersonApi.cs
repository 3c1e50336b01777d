/*
 * Drives a v3 device through its message transport. It can wipe the device's time zones, time
 * criteria and users, then write time zones with their day and sliding schedules built from
 * Timezone objects, then upload people in batched user databases while streaming progress.
 * WriteUsers runs these steps in that order and stops at the first one that fails. CreateUser and
 * DeleteUser push the messages for a single person instead. The repository, keyed by the injected
 * Guid, supplies the device record and records which device time-zone number each source time zone
 * was given.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.extensions;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.repository;
using dralaria.driver.perco.module.services.repository.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v3.access;
using dralaria.driver.perco.module.unit.child;
using dralaria.driver.perco.module.utils;
using Microsoft.Extensions.Logging;

#pragma warning disable CS0612
namespace dralaria.driver.perco.module.services.api.api_v3;

internal class PersonApi : BaseApi, IPersonApi
{
    /// <summary>
    /// Repository used for the device record and the time-zone mapping; every call on it passes
    /// _guid.
    /// </summary>
    private readonly IPercoRepository _context;
    private readonly Guid _guid;

    public PersonApi(
        ILogger logger,
        PercoTransport transport,
        Guid guid,
        IPercoRepository context) : base(logger, transport)
    {
        _guid = guid;
        _context = context;
    }

    public async Task<ApiResult> ClearDays(CancellationToken token)
    {
        // Succeeds only when the device answers the literal "ok" in the time_zone field.
        var days = await PushMessage<TimezoneResult>("time_zone",
            new TimezoneClearMessage("time_zone"), token);
        return new ApiResult(days.Answer.TimeZone == "ok", "");
    }

    public async Task<ApiResult> ClearUsers(CancellationToken token)
    {
        var users = await PushMessage<TimeCriteryResult>("time_critery",
            new TimeCriteryDelete("time_critery"), token);
        return new ApiResult(users.Answer.TimeCritery == "ok", "");
    }

    public async Task<ApiResult> ClearWeeks(CancellationToken token)
    {
        var weeks = await PushMessage<UserResult>("user",
            new UserDeleteMessage("user"), token);
        return new ApiResult(weeks.Answer.User == "ok", "");
    }

    public async IAsyncEnumerable<ApiResult<float>> WriteUsers(IAsyncEnumerable<Person> personStream,
        IAsyncEnumerable<Timezone> timezonesStream, IEnumerable<IAccessPoint> accessPoints,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Yielded before any device traffic, so a consumer sees the stream start even when the
        // first clear fails.
        yield return new ApiResult<float>(true, "", 0, 1);

        Logger.LogDebug(DriverConsts.LogId, "Clear days");
        var dayResult = await ClearDays(token);
        if (!dayResult.IsOK)
        {
            yield return new ApiResult<float>(false, "", 0, 1);
            yield break;
        }

        Logger.LogDebug(DriverConsts.LogId, "Clear weeks");
        var weekResult = await ClearWeeks(token);
        if (!weekResult.IsOK)
        {
            yield return new ApiResult<float>(false, "", 0, 1);
            yield break;
        }

        Logger.LogDebug(DriverConsts.LogId, "Clear users");
        var userResult = await ClearUsers(token);
        if (!userResult.IsOK)
        {
            yield return new ApiResult<float>(false, "", 0, 1);
            yield break;
        }

        Logger.LogDebug(DriverConsts.LogId, "Write time zones");
        var tzResult = await writeTimeZones(timezonesStream, token);
        if (!tzResult.IsOK)
        {
            yield return new ApiResult<float>(false, "", 0, 1);
            yield break;
        }

        Logger.LogDebug(DriverConsts.LogId, "Write users");
        var userDbs = new List<UserDb>();
        var builder = new UserDbBuilder();
        // Thrown before the lock message is sent, so the unlock in the finally block is not
        // involved on this path.
        var device = await _context.GetDevice(_guid, token) ?? throw new Exception();
        var aps = accessPoints.ToList();
        await foreach (var person in personStream)
        {
            // People who fail isDeviceOwner are left out of the upload entirely.
            if (!isDeviceOwner(person, aps)) continue;
            // When TryAdd refuses a person, the current batch is built and the same person is
            // offered again to start the next batch.
            if (builder.TryAdd(person, device, aps)) continue;
            userDbs.Add(builder.Build());
            builder.TryAdd(person, device, aps);
        }

        // Flushes the last, partly filled batch; HasValue keeps an empty batch from being sent.
        if (builder.HasValue) userDbs.Add(builder.Build());
        var lockResult = await PushMessage<DbResult>("user_db",
            AccessFactories.CreateLockDbMessage(), token);
#pragma warning disable CS0612
        try
        {
            // ReSharper disable once BadPreprocessorIndent
            int progress = 0;
            // progress holds whatever the reporting callback last set, and each yielded item
            // carries that value.
            foreach (var userDb in userDbs.WithProgressReporting(i => progress = i))
            {
                var pushResult = await PushMessage<DbResult>("user_db",
                    AccessFactories.CreateUserDbMessage(userDb), token);
                // A null result counts as failure and stops the stream; the finally below unlocks.
                if (pushResult?.Answer.UserDb == "ok")
                {
                    yield return new ApiResult<float>(true, "", 0, progress);
                    continue;
                }
                yield return new ApiResult<float>(false, "", -1, progress);
                yield break;
            }
        }
        finally
        {
            // Sent on every exit, including a throw, a cancelled token or a consumer that stops early.
            var unlockResult = await PushMessage<DbResult>("user_db",
                AccessFactories.CreateUnlockDbMessage(), CancellationToken.None);
        }
#pragma warning restore CS0612
    }

    private async Task<ApiResult> writeTimeZones(IAsyncEnumerable<Timezone> timezonesStream, CancellationToken token)
    {
        await _context.CleanTimeZones(_guid, token);
        var device = await _context.GetDevice(_guid, token);
        if (device is null) throw new Exception();
        // Device time-zone numbers are handed out from 1 in stream order, and increase only after
        // a time zone is fully written, so an early failure leaves later ones unnumbered.
        int tzIndex = 1;
        await foreach (var tz in timezonesStream)
        {
            // Interval slots sit 7 above the time-zone number, for example tzIndex 1 gives slot 8
            // and tzIndex 2 gives slot 9. Every week interval of one time zone uses the same slot.
            int intervalIndex = tzIndex + 7;
            var shedules = new List<TimeCriteryMessage>();
            // Set "day" timezone
            var weekIntervals = tz.Intervals
                .Select(x => (x, AccessFactories.CreateTimezoneMessage(intervalIndex, x.Begin, x.End))).ToList();
            for (int i = 0; i < 7; i++)
            {
                // Days is read as a bit mask with bit i for day i. A mask of 5, with bits 0 and 2
                // set, adds a Day schedule for i = 0 and for i = 2 only.
                foreach (var interval in weekIntervals.Where(x => ((1 << i) & (int)x.x.Days) != 0))
                {
                    shedules.Add(AccessFactories.CreateScheduleMessage(TimeCriteryType.Day, tzIndex,
                        AccessFactories.ConvertDay(i), interval.Item2.TimeZone.Number));
                }
            }

            foreach (var weekInterval in weekIntervals)
            {
                // Interval messages are pushed before the schedules that refer to their numbers.
                var tzRes = await PushMessage<TimezoneResult>(weekInterval.Item2.Set, weekInterval.Item2, token);
                if (tzRes.Answer.TimeZone != "ok") return new ApiResult(false, "", -1);
            }

            // Set "Sliding" timezone
            var sliding = tz.ShiftworkIntervals.Where(x => x.Period is > 0 and <= 31);
            // Only shift intervals with a period of 1 to 31 days reach here; if none qualify, no
            // sliding schedule is written.
            if (sliding.Any())
            {
                var minShiftworkInterval = sliding.MinBy(x => x.Start);
                // Keeps shifts whose first full period ends within 31 days of the earliest start.
                // Each shift's slot is the base slot plus its start's DayOfWeek, 0 for Sunday up
                // to 6.
                var slidings = sliding
                    .Where(x => (x.Start.AddDays(x.Period) - minShiftworkInterval.Start).TotalDays <= 31)
                    .Select(x => (x, AccessFactories.CreateTimezoneMessage(intervalIndex + (int)x.Start.DayOfWeek, x.Begin, x.End)))
                    .ToList();
                if (slidings.Count != 0)
                {
                    // The cycle length is the least common multiple of all periods, for example
                    // periods 2 and 3 give 6. A single shift gives its own period.
                    int period = slidings.Select(x => x.x.Period).Aggregate((x, y) => GetLCM(x, y));
                    // A cycle longer than 31 days, for example periods 4 and 9 giving 36, writes
                    // no sliding schedule and no sliding intervals.
                    if (period <= 31)
                    {
                        for (int i = 0; i < period; i++)
                        {
                            // Picks the last shift whose start differs from day i of the cycle by
                            // a whole multiple of its period. Fractional day differences never
                            // match.
                            var interval = slidings
                                .LastOrDefault(x => ((x.x.Start - minShiftworkInterval.Start.AddDays(i))
                                    .TotalDays) % x.x.Period == 0);
                            // The cycle anchor is the earliest start counted in days since
                            // 1970-01-01, truncated by the cast and clamped at 0 for earlier
                            // dates.
                            var sinceBeginning =
                                (uint)Math.Max(0, (minShiftworkInterval.Start - new DateTime(1970, 1, 1)).TotalDays);
                            // A day with no matching shift is filled with time-zone number 1.
                            if (interval == default)
                            {
                                shedules.Add(AccessFactories.CreateScheduleMessage(TimeCriteryType.Sliding, tzIndex, i, 1, sinceBeginning));
                                continue;
                            }
                            shedules.Add(AccessFactories.CreateScheduleMessage(TimeCriteryType.Sliding, tzIndex, i,
                                interval.Item2.TimeZone.Number, sinceBeginning));
                        }

                        foreach (var slide in slidings)
                        {
                            var tzRes = await PushMessage<TimezoneResult>(slide.Item2.Set, slide.Item2, token);
                            if (tzRes.Answer.TimeZone != "ok") return new ApiResult(false, "", -1);
                        }
                    }
                }
            }

            // Schedules are pushed last, after every interval they refer to has been written; any
            // answer other than "ok" stops the whole write.
            foreach (var task in shedules)
            {
                var tcRes = await PushMessage<TimeCriteryResult>(task.Set, task, token);
                if (tcRes.Answer.TimeCritery != "ok") return new ApiResult(false, "", -1);
            }

            // Records the number given to this source time zone. An existing mapping is updated in
            // place, and a new one is stored through UpdateTimeZone.
            var PercoTz = device.TimeZones?.FirstOrDefault(x => x.OriginalTimeZone == tz.Uid);
            if (PercoTz is not null)
            {
                PercoTz.DeviceTimeZone = tzIndex++;
            }
            else
            {
                var alc = new PercoTimeZone()
                {
                    Device = device,
                    DeviceTimeZone = tzIndex++,
                    OriginalTimeZone = tz.Uid,
                };
                await _context.UpdateTimeZone(alc, token);
            }
        }
        return new ApiResult(true, "");
    }

    public async Task<ApiResult> CreateUser(Person person, IEnumerable<IAccessPoint> accessPoints,
        CancellationToken token)
    {
        // Если мы не администратор, то удаляем пользователя
        var aps = accessPoints.ToList();
        // People who do not pass isDeviceOwner are removed from the device, and the call still
        // reports success.
        if (!isDeviceOwner(person, aps))
        {
            await DeleteUser(person, token);
            return new ApiResult(true, "");
        }

        var device = await _context.GetDevice(_guid, token);
        if (device is null) throw new InvalidOperationException();

        foreach (var msg in AccessFactories.CreateRightAccessMessages(person, device, aps))
        {
            // Right-access answers are not inspected; only the user message below decides failure.
            await PushMessage<RightAccessResult>(msg.Set, msg, token);
        }

        var userResult = await PushMessage<UserResult>("user",
            AccessFactories.CreateUserMessage(person), token);
        // The comparison ignores case, and a null answer counts as failure.
        if (userResult.Answer.User?.ToLower() != "ok")
            return new ApiResult(false, "", -1);

        await PushMessage<RightUserResult>("right_user",
            AccessFactories.CreateRightUserMessage(person, device.DeviceTimeZoneOffset), token);

        var acct = AccessFactories.ToAcct(person);

        // Only Wiegand and smart-card identifiers are sent as UID messages; other identifier kinds
        // are skipped.
        var identifiers = person.AccessData.Identifiers
            .Where(x => x is Identifier<Wiegand> or Identifier<SmartCard>)
            .Select(x => AccessFactories.CreateUidMessage(acct, x));
        foreach (var identifier in identifiers)
        {
            await PushMessage<UidResult>(identifier.Set, identifier, token);
        }

        return new ApiResult(true, "");
    }

    public async Task<ApiResult> DeleteUser(Person user, CancellationToken token)
    {
        var acct = AccessFactories.ToAcct(user);

        var person = await PushMessage<UserResult>("user",
            AccessFactories.CreateClearUserMessage(user), token);
        // Only the first clear decides the result.
        var ok = person.Answer.User.ToLower() == "ok";

        // A second clear by the raw Uid is sent when it is set and differs from the account value
        // from ToAcct. Its answer is ignored.
        if (!String.IsNullOrEmpty(user.Uid) && user.Uid != acct)
            await PushMessage<UserResult>("user",
                AccessFactories.CreateClearUserMessage(user.Uid), token);

        return ok ? new ApiResult(true, "") : new ApiResult(false, "", -1);
    }

    private static bool isDeviceOwner(Person person, IEnumerable<IAccessPoint> accessPoints)
    {
        // True when any non-null level is everywhere, or when an Executor access point has a child
        // owned by the person. Because the second test sits inside Levels.Any, an empty Levels
        // list always gives false.
        return person.AccessData.Levels.Any(x => (x is not null && x.IsEverywhere())
        || accessPoints.Any(a => a is Executor e &&
            e.GetChildren().Any(b => person.IsOwner(b.Uid))));
    }


    /// <summary>
    /// Euclid's algorithm by recursion, for example GetGCD(4, 6) becomes GetGCD(2, 4), then
    /// GetGCD(0, 2), which returns 2.
    /// </summary>
    public static int GetGCD(int a, int b)
    {
        if (a == 0)
            return b;

        return GetGCD(b % a, a);
    }

    public static int GetLCM(int a, int b)
    {
        // With GetGCD(4, 6) = 2, GetLCM(4, 6) = 24 / 2 = 12. The product is formed before
        // dividing.
        return a * b / GetGCD(a, b);
    }
}
#pragma warning restore CS0612
