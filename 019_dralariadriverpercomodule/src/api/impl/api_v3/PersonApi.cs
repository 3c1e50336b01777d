/*
 * Sends access-control data for one device as messages through the base class's PushMessage and
 * reads each typed answer for an "ok" status. WriteUsers runs a full reload in a fixed order: it
 * clears time zones, then time criteria, then users, then writes time zones, and then sends users
 * in batches while the user database is locked. CreateUser and DeleteUser change a single person.
 * The repository supplies the device found by the stored guid, and time-zone writes record which
 * device slot each source time zone was given.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.api.models.v3.access;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.models.mappings;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.perco;
using dralaria.driver.perco.module.unit.child;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.perco.module.utils;
using dralaria.driver.perco.module.api.models.v3;

namespace dralaria.driver.perco.module.api.impl.api_v3;
public class PersonApi : BaseApi, IPersonApi
{
	private readonly IPercoRepository _context;
	private readonly Guid _guid;

	public PersonApi(ILogger logger, ChannelWriter<DataContainer<object>> writer, Channel<RawJson> reader, Guid guid, IPercoRepository context) : base(logger, writer, reader)
    {
		this._guid = guid;
		this._context = context;
    }

	/// <summary>
	/// Sends a clear of "time_zone" and succeeds only when the answer's TimeZone field is exactly
	/// "ok".
	/// </summary>
	public async Task<ApiResult> ClearDays(CancellationToken token)
	{
		var res = await base.PushMessage<TimezoneResult>("time_zone", new TimezoneClearMessage("time_zone"), token);
		return new ApiResult(res.Answer.TimeZone == "ok", "", 0);
	}

	/// <summary>
	/// Deletes on the "time_critery" set rather than touching users.
	/// </summary>
	public async Task<ApiResult> ClearUsers(CancellationToken token)
	{
		var res = await base.PushMessage<TimeCriteryResult>("time_critery", new TimeCriteryDelete("time_critery"), token);
		return new ApiResult(res.Answer.TimeCritery == "ok", "", 0);
	}

	/// <summary>
	/// Deletes on the "user" set.
	/// </summary>
	public async Task<ApiResult> ClearWeeks(CancellationToken token)
	{
		var res = await base.PushMessage<UserResult>("user", new UserDeleteMessage("user"), token);
		return new ApiResult(res.Answer.User == "ok", "", 0);
	}

	public async IAsyncEnumerable<ApiResult<float>> WriteUsers(IAsyncEnumerable<Person> personStream, IAsyncEnumerable<Timezone> timezonesStream, IEnumerable<IAccessPoint> accessPoints, [EnumeratorCancellation] CancellationToken token)
	{
		// Yields one success result before any message is sent, so the caller sees the stream
		// start.
		yield return new ApiResult<float>(true, "", 0, 1) ;

		Logger.LogDebug(new EventId(108, "Perco S-30"), "Clear days");
		var res = await this.ClearDays(token);
		if (!res.IsOK)
		{
			yield return new ApiResult<float>(false, "", 0, 1);
			yield break;
		}

		Logger.LogDebug(new EventId(108, "Perco S-30"), "Clear weeks");
		res = await this.ClearWeeks(token);

		if (!res.IsOK)
		{
			yield return new ApiResult<float>(false, "", 0, 1);
			yield break;
		}

		Logger.LogDebug(new EventId(108, "Perco S-30"), "Clear users");
		res = await this.ClearUsers(token);
		if (!res.IsOK)
		{
			yield return new ApiResult<float>(false, "", 0, 1);
			yield break;
		}

		Logger.LogDebug(new EventId(108, "Perco S-30"), "Write time zones");
		res = await this.writeTimeZones(timezonesStream, token);
		if (!res.IsOK)
		{
			yield return new ApiResult<float>(false, "", 0, 1);
			yield break;
		}

		Logger.LogDebug(new EventId(108, "Perco S-30"), "Write users");
		var users = new List<UserDb>();
		var userDbBuilder = new UserDbBuilder();
		// Batches need the stored device, so a missing device stops the stream with an exception.
		var device = await this._context.GetDevice(this._guid, token) ?? throw new Exception();
		await foreach (var person in personStream)
		{
			if (!isDeviceOwner(person, accessPoints))
				continue;
			// TryAdd returning false means the person did not fit the current batch: that batch is
			// built and stored, and the same person is offered again so it is not dropped; the
			// result of that second offer is ignored.
			if (userDbBuilder.TryAdd(person, device, accessPoints))
				continue;
			users.Add(userDbBuilder.Build());
			userDbBuilder.TryAdd(person, device, accessPoints);
		}

		// Stores the last, partly filled batch, which the loop above never builds.
		if (userDbBuilder.HasValue) users.Add(userDbBuilder.Build());
		// Locks the user database before the batches are sent; the answer to the lock request is
		// not checked.
		var lockMsg = await base.PushMessage<DbResult>("user_db", AccessFactories.CreateLockDbMessage(), token);
		try
		{
			int progress = 0;
			// The callback updates progress while the list is walked, and each yielded result
			// reports the latest value.
			foreach (var userDb in users.WithProgressReporting(p => progress = p, 10, 10, 90))
			{
				var usdbRes = await base.PushMessage<DbResult>("user_db", AccessFactories.CreateUserDbMessage(userDb), token);
				if (usdbRes?.Answer.UserDb == "ok")
				{
					yield return new ApiResult<float>(true, "", 0, progress);
					continue;
				}
				// A rejected or missing answer unlocks the database and yields a failure with code
				// -1, but the loop goes on with the remaining batches.
				var unLockMsg = await base.PushMessage<DbResult>("user_db", AccessFactories.CreateUnlockDbMessage(), token);
				yield return new ApiResult<float>(false, "", -1, progress);
			}
		}
		finally
		{
			// Uses CancellationToken.None so the unlock is still sent after cancellation, or when
			// the caller stops enumerating early and the finally block runs.
			var final = await base.PushMessage<DbResult>("user_db", AccessFactories.CreateUnlockDbMessage(), CancellationToken.None);
		}
	}

	private async Task<ApiResult> writeTimeZones(IAsyncEnumerable<Timezone> timezonesStream, CancellationToken token)
	{
		var device = await _context.GetDevice(_guid, token) ?? throw new Exception();
		// Week slots are numbered from 1, and interval numbers from 3 upward, with no reuse across
		// time zones.
		var weekIndex = 1;
		var intervalIndex = 3;

		await foreach (var tz in timezonesStream)
		{
			var intervalsWithMessages = tz.Intervals.Select((x, i) => (x, AccessFactories.CreateTimezoneMessage((intervalIndex + i), x))).ToList();
			if(intervalsWithMessages.Any())
				intervalIndex = intervalsWithMessages.Max(x => x.Item2.TimeZone.Number) + 1;
            List<TimeCriteryMessage> timeCriteryMessages = new List<TimeCriteryMessage>();
			for (int i = 0; i < 7; i++)
			{
				// Picks the first interval whose Days flags include bit i; for example, Days with
				// bits 0 and 2 set serves i = 0 and i = 2. Days that no interval covers get no
				// schedule entry.
				var interval = intervalsWithMessages.FirstOrDefault(x => (1 << i & (int)x.x.Days) != 0);
				if (interval == default)
					continue;
				timeCriteryMessages.Add(AccessFactories.CreateScheduleMessage(weekIndex, AccessFactories.ConvertDay(i), interval.Item2.TimeZone.Number));
			}

			foreach (var interval in intervalsWithMessages)
            {
				// Intervals are sent before the schedules that refer to them by number. The first
				// failure returns at once, and messages already sent stay on the device.
				var tzRes = await PushMessage<TimezoneResult>(interval.Item2.Set, interval.Item2, token);
				if (tzRes?.Answer.TimeZone != "ok")
					return new ApiResult(false, "", -1);
            }

			foreach (var timeCritery in timeCriteryMessages)
			{
				var tcRes = await PushMessage<TimeCriteryResult>(timeCritery.Set, timeCritery, token);
				if (tcRes?.Answer.TimeCritery != "ok")
					return new ApiResult(false, "", -1);
			}

			// An existing mapping only gets its new week slot in memory. A new mapping is passed
			// to UpdateTimeZone. weekIndex advances once per time zone in either case.
			var percoTz = device.TimeZones?.FirstOrDefault(x => x.OriginalTimeZone == tz.Uid);
			if (percoTz != null)
			{
				percoTz.DeviceTimeZone = weekIndex++;
			}
			else
            {
				percoTz = new PercoTimeZone{ Device = device, DeviceTimeZone = weekIndex++,  OriginalTimeZone = tz.Uid };
				await _context.UpdateTimeZone(percoTz, token);
            }
		}

		return new ApiResult(true, "", 0);
    }

	public async Task<ApiResult> CreateUser(Person person, IEnumerable<IAccessPoint> accessPoints, CancellationToken token)
	{
		// A person who does not own this device is removed from it instead, and the call still
		// reports success.
		if(!isDeviceOwner(person, accessPoints))
        {
			await this.DeleteUser(person, token);
			return new ApiResult(true, "", 0);
        }

		var device = await this._context.GetDevice(this._guid, token) ?? throw new InvalidOperationException();

		var rightAccessMessages = AccessFactories.CreateRightAccessMessages(person, device, accessPoints);
		// Answers to these pushes, and to the ones below, are discarded, so this method returns
		// success whatever the device replies.
		foreach (var msg in rightAccessMessages)
            _ = await PushMessage<RightAccessResult>(msg.Set, msg, token);

		var userResult = await base.PushMessage<UserResult>("user", AccessFactories.CreateUserMessage(person), token);

		var rightUserResult = await PushMessage<RightUserResult>("right_user", AccessFactories.CreateRightUserMessage(person, device.DeviceTimeZoneOffset), token);

		// Only Wiegand and smart-card identifiers are sent as UID messages.
		var uids = person.AccessData.Identifiers.Where(x => x is Identifier<Wiegand> || x is Identifier<SmartCard>).Select(x => AccessFactories.CreateUidMessage(person.Uid, x));
		foreach (var msg in uids)
			_ = await PushMessage<UidResult>(msg.Set, msg, token);

		return new ApiResult(true, "", 0);
	}

	public async Task<ApiResult> DeleteUser(Person user, CancellationToken token)
	{
		var result = await base.PushMessage<UserResult>("user", AccessFactories.CreateClearUserMessage(user), token);
		// Compares the answer in lower case, so "OK" also counts as success.
		return result.Answer.User.ToLower() == "ok" ? new ApiResult(true, "", 0) : new ApiResult(false, "", -1);
	}

	/// <summary>
	/// The executor check sits inside the lambda over Levels, so a person with no levels is never
	/// an owner; otherwise a non-null level that is everywhere, or an Executor child the person
	/// owns, qualifies.
	/// </summary>
	private static bool isDeviceOwner(Person person, IEnumerable<IAccessPoint> accessPoints) => person.AccessData.Levels.Any(x => x is not null && x.IsEverywhere() || accessPoints.Any(a => a is Executor exec && exec.GetChildren().Any(b => person.IsOwner(b.Uid))));
}
