/*
 * Builds the message objects sent to a Perco controller: device-binding settings, users, access
 * rights, fingerprints, clock and time-zone settings, schedules and verification ACLs. Most
 * factories wrap a payload in a message that carries a fixed command name such as "exdev_dir",
 * "user" or "right_exdev". Device and reader addresses are usually shifted from one-based to
 * zero-based by subtracting 1. Booleans are sent as the lowercase strings made by b2s. Users are
 * addressed by the account string from ToAcct, so any factory that takes a Person throws when its
 * SerialId is not positive.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.repository.models;
using dralaria.driver.perco.module.services.transports.models.v3;
using dralaria.driver.perco.module.services.transports.models.v3.access;
using dralaria.driver.perco.module.services.transports.models.v3.command;
using dralaria.driver.perco.module.services.transports.models.v3.extensions;
using dralaria.driver.perco.module.services.transports.models.v3.verify;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;


using AC = dralaria.driver.perco.module.services.transports.models.v3.verify.VerifyAcmType;
using UT = dralaria.driver.perco.module.services.transports.models.v3.verify.VerifyUserType;
using RT = dralaria.driver.perco.module.services.transports.models.v3.verify.VerifyRequestType;
using Finger = dralaria.driver.perco.module.services.transports.models.v3.access.Finger;


namespace dralaria.driver.perco.module.services.api.extensions;

public static class AccessFactories
{
	// Canonical Perco addressing for users is UserAcct, which serial_id represents.
	internal static string ToAcct(Person p)
	{
		// A SerialId of zero or below is rejected rather than sent, so for example 0 never becomes
		// the account "0".
		if (p.SerialId <= 0)
		{
			throw new InvalidOperationException($"Perco user acct requires valid SerialId; got {p.SerialId} for person {p.Uid}");
		}

		return p.SerialId.ToString();
	}

    public static ExAlcobaryerMessage CreateExAlcobaryerMessage(IAlcobaryer alc, IReader rdr, string[][] verifies)
	{
		// WaitVerifyTime is scaled by 1000, so 5 is sent as 5000. The reader address is made
		// zero-based and cast to byte, so address 1 becomes 0.
		return new ExAlcobaryerMessage("exdev_dir", new ExAlcobaryer(rdr.Direction, (byte)(rdr.Address - 1), alc.IpAddress.ToString(), alc.AlcobaryerName, alc.Protocol, alc.WaitVerifyTime * 1000, alc.VerifyRandom, b2s(alc.IsVerifyPassVisitor), b2s(alc.IsVerifyPassStaff), alc.VerifyVisitorStart, alc.VerifyNoResponse, verifies));
	}

	public static ExDeviceMessage CreateExternalDeviceMessage(IExternalDevice exdev, IReader rdr, string[][] verifies)
	{
		return new ExDeviceMessage("exdev_dir", new ExDevice(rdr.Direction, (byte)(rdr.Address - 1), exdev.WaitVerifyTime * 1000, exdev.VerifyRandom, b2s(exdev.IsVerifyTimeViolationVisitor), b2s(exdev.IsVerifyPlaceViolationVisitor), b2s(exdev.IsVerifyTimeViolationStaff), b2s(exdev.IsVerifyPlaceViolationStaff), b2s(exdev.IsVerifyPassVisitor), b2s(exdev.IsVerifyPassStaff), exdev.VerifyVisitorStart, exdev.VerifyNoResponse, verifies));
	}

	public static ExRemoteControllerMessage CreateRemoteControllerMessage(IRemoteController rc, IReader rdr, string[][] verifies)
	{
		return new ExRemoteControllerMessage("exdev_dir", new ExRemoteController(rdr.Direction, (byte)(rdr.Address - 1), rc.WaitVerifyTime * 1000, rc.VerifyRandom, b2s(rc.IsVerifyTimeViolationVisitor), b2s(rc.IsVerifyPlaceViolationVisitor), b2s(rc.IsVerifyTimeViolationStaff), b2s(rc.IsVerifyPlaceViolationStaff), b2s(rc.IsVerifyPassVisitor), b2s(rc.IsVerifyPassStaff), rc.VerifyVisitorStart, verifies));
	}

	public static ReaderControlMessage CreateReaderControlMessage(IExecutor executor, IReader rdr, string[][] verifies)
	{
		// The executor address is made zero-based, but the reader address is passed unchanged. The
		// paired number comes from the first reader bind whose direction differs from this
		// reader's direction.
		return new ReaderControlMessage("exdev_dir", new ReaderControl(rdr.Direction, (byte)(executor.Address - 1), rdr.Address, (executor.GetReaderBinds().Where((ReaderBinds x) => x.Direction != rdr.Direction).FirstOrDefault()).Number, rdr.PlaceControlVisitorInControlMode, rdr.TimeControlVisitorInControlMode, rdr.PlaceControlStaffInControlMode, rdr.TimeControlStaffInControlMode, rdr.PlaceControlStaffInGuardMode, rdr.TimeControlStaffInGuardMode, rdr.PlaceControlStaffInOpenMode, rdr.TimeControlStaffInOpenMode, rdr.VerifyTimeout, verifies));
	}

	public static ReaderGeneralAccessMessage CreateReaderGeneralAccessMessage(IExecutor executor)
	{
		// Anti-passback is reported as "true" whenever AntiPass is above zero.
		return new ReaderGeneralAccessMessage("exdev", new ReaderGeneralAccess((byte)(executor.Address - 1), b2s(executor.AntiPass > 0)));
	}

	public static DbMessage CreateUserDbMessage(UserDb userDb)
	{
		return new DbMessage("user_db", userDb);
	}

	public static RightUserMessage CreateRightUserMessage(Person p, DateTimeOffset deviceTimeZoneOffset)
	{
		return new RightUserMessage("right_user", CreateRightUser(p, deviceTimeZoneOffset));
	}

	public static RightUser CreateRightUser(Person p, DateTimeOffset deviceTimeZoneOffset)
	{
		// A missing Begin falls back to 1970-01-01 UTC, which is Unix time 0. A missing Expired
		// falls back to 2035-12-31 23:59:59 UTC. Every right built here is non-master staff on
		// time criterion "time_zone" number 1, with an empty access identify.
		return new RightUser
		{
			UserAcct = ToAcct(p),
			DateBegin = (p.Properties.Begin.HasValue ? (new DateTimeOffset(p.Properties.Begin.Value).ToOffset(deviceTimeZoneOffset.Offset)) : new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero)).ToUnixTimeSeconds().ToString(),
			DateEnd = (p.Properties.Expired.HasValue ? (new DateTimeOffset(p.Properties.Expired.Value).ToOffset(deviceTimeZoneOffset.Offset)) : new DateTimeOffset(2035, 12, 31, 23, 59, 59, TimeSpan.Zero)).ToUnixTimeSeconds().ToString(),
			Master = "false",
			Type = "staff",
			TimeCriteria = "time_zone",
			TimeCriteriaNumber = "1",
			AccessIdentify = ""
		};
	}

	public static IEnumerable<VerifyAcl> CreateVerifyAcl(IExecutor ex)
	{
		// Only readers with IsVerify set produce entries. Each reader's mode, user-type and
		// request enums are split into single-bit flags, and one entry is yielded for every
		// combination. For example, 2 mode bits, 1 user-type bit and 3 request bits give 6
		// entries.
		foreach (IReader rd in ex.GetNodes().OfType<IReader>().Where(r => r.IsVerify))
		{
			AC acm = (AC)rd.VerifyAcm;
			UT userType_ = (UT)rd.VerifyUserType;
			RT request = (RT)rd.VerifyRequest;
			VerifyViolationType violation = (VerifyViolationType)rd.VerifyViolation;

			VerifyAcl verify = new VerifyAcl
			{
				Exdev = ex.Address - 1,
				Dir = (int)rd.Direction
			};

			// An enum with no single-bit flag set yields an empty sequence. It is replaced by the
			// zero value, so the reader still produces at least one entry.
			ImmutableList<AC> acmFlags = getActiveFlags(acm).DefaultIfEmpty((AC)0).ToImmutableList();
			ImmutableList<UT> userTypeFlags = getActiveFlags(userType_).DefaultIfEmpty((UT)0).ToImmutableList();
			ImmutableList<RT> requestFlags = getActiveFlags(request).DefaultIfEmpty((RT)0).ToImmutableList();

			foreach (var acmFlag in acmFlags)
				foreach (var userTypeFlag in userTypeFlags)
					foreach (var requestFlag in requestFlags)
					{
						verify.Acm = acmFlag.AsString();
						verify.UserType = userTypeFlag.AsString();
						verify.Request = requestFlag.AsString();
						// TimeOrPlaceViolation sets both violation fields. Any other value leaves
						// the field it does not name as null rather than "false".
						verify.TimeViolation = (violation == VerifyViolationType.TimeViolation || violation == VerifyViolationType.TimeOrPlaceViolation) ? "true" : null;
						verify.PlaceViolation = (violation == VerifyViolationType.PlaceViolation || violation == VerifyViolationType.TimeOrPlaceViolation) ? "true" : null;

						yield return verify;
					}
		}
	}

	public static VerifyAclConfig CreateVerifyAclConfig(IEnumerable<IExecutor> ex)
	{
		// The entries from all executors are flattened into one array under the name "verify_acl".
		return new VerifyAclConfig(ex.SelectMany(CreateVerifyAcl).ToArray(), "verify_acl");
	}

	public static VerifyResponse CreateVerifyResponse(this Verify verify, bool allow)
	{
		// The `with` expression builds a copy, so the incoming verify is left unchanged. Only
		// Reply differs, set to "permit" or "prohibit".
		return new VerifyResponse(
			verify with { Reply = allow ? "permit" : "prohibit" },
			"verify"
		);
	}

	public static UserSetMessage CreateUserMessage(Person p)
	{
		return new UserSetMessage("user", CreateUser(ToAcct(p), p.Bio));
	}

	public static GetCommand CreateUserCountMessage()
	{
		return new GetCommand("user_count");
	}

	public static UserClearMessage CreateClearUserMessage(Person p)
	{
		return new UserClearMessage("user", new Acct(ToAcct(p)));
	}

	/// <summary>
	/// Takes a raw account string, so unlike the Person overload it does not check the SerialId.
	/// </summary>
	public static UserClearMessage CreateClearUserMessage(string acct)
	{
		return new UserClearMessage("user", new Acct(acct));
	}

	public static GetUsernameMessage CreateGetUsernameMessage(string acct)
	{
		return new GetUsernameMessage("user", new Acct(acct));
	}

	public static User CreateUser(string uid, Bio p)
	{
		// The display name is the surname and name joined by one space. A null surname yields "
		// Name", because concatenation treats null as empty.
		return new User(uid, p.Surname + " " + p.Name);
	}


	public static FingerSet CreateSetFingerMessage(string acct, string template, int fingerNum, bool alarm = false, bool upload = false, bool baseOnly = false)
	{
		// All three fingerprint switches default to "false". The template is passed through as
		// given.
		return new FingerSet(new Finger
		{
			UserAcct = acct,
			FingerNum = fingerNum,
			Alarm = b2s(alarm),
			Upload = b2s(upload),
			BaseOnly = b2s(baseOnly),
			Value = template
		}, "finger");
	}

	public static FingerGet CreateGetFingerMessage(string acct)
	{
		return new FingerGet(new Finger
		{
			UserAcct = acct
		}, "finger");
	}

	public static FingerControl CreateScanFingerMessage(IReader reader, string acct, int fingerNum, uint timeout, bool capture = true)
	{
		// Scanning is always enabled, with the fourth argument fixed at false. The timeout is
		// multiplied by 1000, so 10 becomes 10000. The reader address is made zero-based.
		return new FingerControl(new FingerSettings(
			true,
			acct,
			fingerNum,
			false,
			capture,
			timeout * 1000,
			reader.Address - 1,
			reader.Direction
		), "finger");
	}

	public static SetGmtTimezoneMessage CreateSetTimezoneSettingsMessage(string gmt)
	{
		return new SetGmtTimezoneMessage("settings", new GmtTimezone(gmt));
	}

	public static GetGmtTimezoneMessage CreateGetTimezoneSettingsMessage()
	{
		return new GetGmtTimezoneMessage("settings", new Settings<Prefix>(new Prefix("time_zone")));
	}

	public static GetSysTimeMessage CreateGetSysTimeMessage()
	{
		return new GetSysTimeMessage("systime");
	}

	public static SetSysTimeMessage CreateSetSysTimeMessage(DateTime date)
	{
		// new DateTimeOffset(date) uses date.Kind: a Utc value gets offset zero, while Local and
		// Unspecified values get the local machine offset before conversion to Unix seconds.
		return new SetSysTimeMessage("systime", new SysTime(new DateTimeOffset(date).ToUnixTimeSeconds()));
	}

	public static TimezoneMessage CreateTimezoneMessage(int index, DateTime begin, DateTime end)
	{
		// Begin and end are reduced to minutes since midnight, so dates and seconds are dropped.
		return new TimezoneMessage("time_zone", new TimeZoneReq(index, getDatMinutes(begin), getDatMinutes(end)));
	}

	public static TimeCriteryMessage CreateScheduleMessage(TimeCriteryType type, int number, int day, int interval, uint? startDay = null)
	{
		return new TimeCriteryMessage("time_critery", new TimeCriteryReq((int)type, number, day, interval, startDay));
	}

	public static RightAccessMessage CreateRightMessage(Person p, int exNumber, TimeCriteryType criteryType, int tzNumber, int dir)
	{
		// Everything beyond the arguments comes from the person: anti-passback and blocking from
		// Properties, and identify, confirmation and verification options from AdditionalParams,
		// with defaults when a key is absent.
		return new RightAccessMessage(
			"right_exdev",
			CreateRight(
				ToAcct(p),
				exNumber,
				getTimeCriteria(criteryType),
				tzNumber,
				dir,
				p.Properties.Antipassback,
				p.Properties.IsBlocked,
				getAccessIdentify(p.AdditionalParams),
				getConfirmIdentify(p.AdditionalParams),
				isVerifySoft(p.AdditionalParams),
				isVerifyExtdev(p.AdditionalParams),
				isVerifyRc(p.AdditionalParams),
				isVerifyAlcobaryer(p.AdditionalParams),
				confirmType(p.AdditionalParams),
				getConfirm1(p.AdditionalParams),
				getConfirm2(p.AdditionalParams),
				getConfirmGroup(p.AdditionalParams)
			)
		);
	}

	public static RightAccess CreateRight(string uid, int exNumber, string criteryType, int tzNumber, int dir, bool apb, bool isBlocked, string accessIdentify, string confirmIdentify, bool isVerifySoft, bool isVerifyExtdev, bool isVerifyRc, bool isVerifyAlcobaryer, string confirmType, int confirm1, int confirm2, int confirmGroup)
	{
		// tzNumber fills two positions of RightAccess. The fifth and seventh positions are fixed
		// at "" and "false".
		return new RightAccess(
			uid,
			exNumber,
			dir,
			accessIdentify,
			"",
			confirmIdentify,
			"false",
			criteryType,
			tzNumber,
			confirmGroup,
			confirm1,
			confirm2,
			confirmType,
			b2s(apb),
			b2s(isVerifySoft),
			b2s(isVerifyExtdev),
			b2s(isVerifyRc),
			b2s(isVerifyAlcobaryer),
			tzNumber,
			b2s(isBlocked));
	}

	public static UidMessage CreateUidMessage(string uid, IIdentifier identifier)
	{
		return new UidMessage("uid", CreateUid(uid, identifier));
	}

	public static Uid CreateUid(string uid, IIdentifier id)
	{
		// Wiegand ids pack the facility into the upper bits: facility 12 and card 345 give 12 <<
		// 16 | 345 = 786777. Any identifier that is neither a smart card nor Wiegand throws a
		// DataException.
		return id switch
		{
			Identifier<SmartCard> smartCardId => new Uid(uid, smartCardId.Id.Card),
			Identifier<Wiegand> wiegandId => new Uid(uid, (wiegandId.Id.Facility << 16 | wiegandId.Id.Card).ToString()),
			_ => throw new DataException(DataError.NotSupported.ToString())
		};
	}

	public static IEnumerable<RightAccessMessage> CreateRightAccessMessages(Person person, PercoDevice? device, IEnumerable<IAccessPoint> accessPoints)
	{
		var result = new List<RightAccessMessage>();

		// Handle Everywhere access levels
		if (person.AccessData.Levels.Any(x => x.IsEverywhere()))
		{
			// An Everywhere level overrides all specific levels. Each given access point gets two
			// rights, for directions 0 and 1, on time zone 2.
			foreach (IAccessPoint ap in accessPoints)
			{
				result.Add(CreateRightMessage(person, ap.Address - 1, TimeCriteryType.TimeZone, 2, 0));
				result.Add(CreateRightMessage(person, ap.Address - 1, TimeCriteryType.TimeZone, 2, 1));
			}

			return result;
		}

		// Handle specific access points
		var personAccessPoints = person.AccessData.Levels
			.SelectMany(x => x.AccessPoints)
			.Where(x => accessPoints.Any(ap => ap.IsOwnerReader(x.Uid)))
			.Select(x => (ap: x, accessPoint: accessPoints.FirstOrDefault(acp => acp.IsOwnerReader(x.Uid))));

		// The pairs cover only those of the person's access points that are owned by one of the
		// given access points, each paired with the first owner found.
		foreach ((AccessPoint ap, IAccessPoint? accessPoint) in personAccessPoints)
		{
			if (accessPoint == null)
				continue;

			int exNumber = accessPoint.Address - 1;
			// The direction falls back to 0 when the owning access point returns no reader for
			// this uid.
			byte dir = accessPoint.GetReader(ap.Uid)?.Direction ?? 0;

			//  Perco doesn't allow multiple direction binds with the same dir number (f.r. or f.c.), and since all tz are reduced the same,
			//  they all will override the same tz for this exec, leaving only one overridden tz seen in the exec.
			if (result.Any(x => x.RightExdev.Exdev == exNumber && x.RightExdev.Dir == dir))
				continue;

			// Determine time zone number
			int? deviceTimeZone = device?.TimeZones
				?.FirstOrDefault(x => x.OriginalTimeZone == ap.Timezone.Uid)?.DeviceTimeZone;

			// "Always" maps to zone 2, a zone found in the device mapping uses its device number,
			// and an unmapped zone falls back to 1. For example, a mapped zone with shift-work
			// intervals gives its device number with Sliding, and without intervals it gives
			// Weekly.
			int tzNumber = ap.Timezone.IsAlways() ? 2 : (deviceTimeZone ?? 1);

			// Determine criteria type
			TimeCriteryType criteryType = ap.Timezone.IsAlways() || !deviceTimeZone.HasValue ?
				TimeCriteryType.TimeZone :
				(ap.Timezone.ShiftworkIntervals.Any() ? TimeCriteryType.Sliding : TimeCriteryType.Weekly);

			result.Add(CreateRightMessage(person, exNumber, criteryType, tzNumber, dir));
		}

		return result;
	}

	/// <summary>
	/// Lock and unlock differ only in the order of the two Options flags. All four lists are empty.
	/// </summary>
	public static DbMessage CreateLockDbMessage() => CreateUserDbMessage(new UserDb(new Options(true, false), [], [], [], []));
	public static DbMessage CreateUnlockDbMessage() => CreateUserDbMessage(new UserDb(new Options(false, true), [], [], [], []));

	/// <summary>
	/// Day 6 wraps to 0 and every other day moves up by one, so 0 becomes 1 and 5 becomes 6.
	/// </summary>
	internal static int ConvertDay(int day) => day == 6 ? 0 : day + 1;

	/// <summary>
	/// Keeps only the declared values that are set in the input and have exactly one bit. Zero and
	/// composite members are skipped, so a combined member never duplicates its parts.
	/// </summary>
	static IEnumerable<T> getActiveFlags<T>(this T input) where T : struct, Enum =>
		Enum.GetValues<T>().Where(e => input.HasFlag(e) && e.isPowerOfTwo());

	static bool isPowerOfTwo<T>(this T flag) where T : struct, Enum
	{
		ulong value = Convert.ToUInt64(flag);
		// Subtracting 1 and masking clears the lowest set bit. For 8 this gives 8 & 7 = 0, a
		// single bit, while 6 gives 6 & 5 = 4, not a single bit.
		return value != 0 && (value & (value - 1)) == 0;
	}

	static string getTimeCriteria(TimeCriteryType criteriaType)
	{
		// TimeZone and any unlisted value both map to "time_zone".
		return criteriaType switch
		{
			TimeCriteryType.Weekly => "weekly_schedule",
			TimeCriteryType.Sliding => "sliding_schedule",
			TimeCriteryType.SlidingWeekly => "sliding_weekly_schedule",
			_ => "time_zone",
		};
	}

	/// <summary>
	/// A missing or unconvertible confirm type sends "none". Both identify settings default to
	/// "card".
	/// </summary>
	static string confirmType(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_confirm_type", "none");

	static string getConfirmIdentify(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_confirm_identify", "card");
	static string getAccessIdentify(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_access_identify", "card");
	/// <summary>
	/// A missing or unconvertible number becomes 0.
	/// </summary>
	static int getConfirm1(IReadOnlyDictionary<string, object> props) => getProp<int>(props, "perco_confirm_1");
	static int getConfirm2(IReadOnlyDictionary<string, object> props) => getProp<int>(props, "perco_confirm_2");
	static int getConfirmGroup(IReadOnlyDictionary<string, object> props) => getProp<int>(props, "perco_confirm_group");

	/// <summary>
	/// These flags are true only for a value that converts to an integer above zero. The string "1"
	/// or the boolean true counts, while "abc" counts as false.
	/// </summary>
	static bool isVerifySoft(IReadOnlyDictionary<string, object> props) => getProp<int>(props, "perco_verify_soft") > 0;
	static bool isVerifyExtdev(IReadOnlyDictionary<string, object> props) => getProp<int>(props, "perco_verify_extdev") > 0;
	static bool isVerifyRc(IReadOnlyDictionary<string, object> props) => getProp<int>(props, "perco_verify_rc") > 0;
	static bool isVerifyAlcobaryer(IReadOnlyDictionary<string, object> props) => getProp<int>(props, "perco_verify_alcobaryer") > 0;

	static T getProp<T>(IReadOnlyDictionary<string, object> props, string key)
		where T : struct =>
		props.TryGetValue(key, out object value) && tryConvertTo(value, out T result) ? result : default;

	static T getProp<T>(IReadOnlyDictionary<string, object> props, string key, T defaultValue) =>
		props.TryGetValue(key, out object value) && tryConvertTo(value, out T result) && result != null ? result : defaultValue;

	static bool tryConvertTo<T>(object value, out T result)
	{
		try
		{
			// Convert.ChangeType throws on values it cannot convert, such as "abc" to int. The
			// catch turns that into a false return, so a bad parameter never aborts message
			// building.
			result = (T)Convert.ChangeType(value, typeof(T));

			return result != null;
		}
		catch
		{
			result = default;

			return false;
		}
	}

	/// <summary>
	/// Booleans are sent as lowercase "true" or "false", unlike bool.ToString, which gives "True".
	/// </summary>
	static string b2s(bool val) => val ? "true" : "false";

	static int getDatMinutes(DateTime td)
	{
		// Only hours and minutes count, so 08:30:45 gives 8 * 60 + 30 = 510.
		return td.TimeOfDay.Hours * 60 + td.TimeOfDay.Minutes;
	}
}
