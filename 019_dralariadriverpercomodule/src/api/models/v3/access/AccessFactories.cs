/*
 * Static factories that turn driver configuration (readers, external devices, executors) and
 * person records into command messages for the controller. Each message carries a fixed command
 * string such as "exdev_dir", "user" or "right_exdev". Values are normalized on the way: booleans
 * become "true"/"false" strings through b2s, addresses shift to zero-based exdev numbers, and
 * person extras are read from AdditionalParams with per-key defaults through getProp.
 * CreateRightAccessMessages holds the only real logic, deriving a person's rights per exdev and
 * direction. No static state is kept, so the factories can be called in any order.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.api.models.v3.stream;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace dralaria.driver.perco.module.api.models.v3.access;

#nullable disable
public static class AccessFactories
{
    /// <summary>
    /// Exdev is the reader's address minus one, so reader address 1 maps to exdev 0. WaitVerifyTime
    /// is multiplied by 1000, so a configured 5 is sent as 5000.
    /// </summary>
    public static ExAlcobaryerMessage CreateExAlcobaryerMessage(dralaria.driver.perco.module.interfaces.resource.IAlcobaryer alc, dralaria.driver.perco.module.interfaces.resource.IReader rdr, string[][] verifies)
    {
        return new ExAlcobaryerMessage("exdev_dir", new ExAlcobaryer(Dir: rdr.Direction, Exdev: (byte)(rdr.Address - 1), IpAddress: alc.IpAddress.ToString(), DeviceName: alc.AlcobaryerName, Protocol: alc.Protocol, WaitVerifyTime: alc.WaitVerifyTime * 1000, VerifyRandom: alc.VerifyRandom, IsVerifyPassVisitor: b2s(alc.IsVerifyPassVisitor), IsVerifyPassStaff: b2s(alc.IsVerifyPassStaff), VerifyVisitorStart: alc.VerifyVisitorStart, VerifyNoResponse: alc.VerifyNoResponse, Verifies: verifies));
    }

    /// <summary>
    /// Same mapping as the alcobaryer factory without IP address, name and protocol, plus time and
    /// place violation flags for visitors and staff.
    /// </summary>
    public static ExDeviceMessage CreateExDeviceMessage(dralaria.driver.perco.module.interfaces.resource.IExternalDevice exdev, dralaria.driver.perco.module.interfaces.resource.IReader rdr, string[][] verifies)
    {
        return new ExDeviceMessage("exdev_dir", new ExDevice(Dir: rdr.Direction, Exdev: (byte)(rdr.Address - 1), WaitVerifyTime: exdev.WaitVerifyTime * 1000, VerifyRandom: exdev.VerifyRandom, IsVerifyTimeViolationVisitor: b2s(exdev.IsVerifyTimeViolationVisitor), IsVerifyPlaceViolationVisitor: b2s(exdev.IsVerifyPlaceViolationVisitor), IsVerifyTimeViolationStaff: b2s(exdev.IsVerifyTimeViolationStaff), IsVerifyPlaceViolationStaff: b2s(exdev.IsVerifyPlaceViolationStaff), IsVerifyPassVisitor: b2s(exdev.IsVerifyPassVisitor), IsVerifyPassStaff: b2s(exdev.IsVerifyPassStaff), VerifyVisitorStart: exdev.VerifyVisitorStart, VerifyNoResponse: exdev.VerifyNoResponse, Verifies: verifies));
    }

    /// <summary>
    /// Mirrors the external device factory, except that no VerifyNoResponse value is passed.
    /// </summary>
    public static ExRemoteControllerMessage CreateExRemoteControllerMessage(dralaria.driver.perco.module.interfaces.resource.IRemoteController rc, dralaria.driver.perco.module.interfaces.resource.IReader rdr, string[][] verifies)
    {
        return new ExRemoteControllerMessage("exdev_dir", new ExRemoteController(Dir: rdr.Direction, Exdev: (byte)(rdr.Address - 1), WaitVerifyTime: rc.WaitVerifyTime * 1000, VerifyRandom: rc.VerifyRandom, IsVerifyTimeViolationVisitor: b2s(rc.IsVerifyTimeViolationVisitor), IsVerifyPlaceViolationVisitor: b2s(rc.IsVerifyPlaceViolationVisitor), IsVerifyTimeViolationStaff: b2s(rc.IsVerifyTimeViolationStaff), IsVerifyPlaceViolationStaff: b2s(rc.IsVerifyPlaceViolationStaff), IsVerifyPassVisitor: b2s(rc.IsVerifyPassVisitor), IsVerifyPassStaff: b2s(rc.IsVerifyPassStaff), VerifyVisitorStart: rc.VerifyVisitorStart, Verifies: verifies));
    }

    /// <summary>
    /// Exdev comes from the executor's address, while Reader keeps the raw reader address. Bind is
    /// the Number of the first executor reader bind whose Direction differs from this reader's,
    /// which is the bind facing the other way.
    /// </summary>
    public static ReaderControlMessage CreateReaderControlMessage(dralaria.driver.perco.module.interfaces.resource.IExecutorConfig executor, dralaria.driver.perco.module.interfaces.resource.IReader rdr)
    {
        return new ReaderControlMessage("exdev_dir", new ReaderControl(Dir: rdr.Direction, Exdev: (byte)(executor.Address - 1), Reader: rdr.Address, Bind: executor.GetReaderBinds().FirstOrDefault(x => !(x.Direction == rdr.Direction)).Number, PlaceControlVisitorInControlMode: rdr.PlaceControlVisitorInControlMode, TimeControlVisitorInControlMode: rdr.TimeControlVisitorInControlMode, PlaceControlStaffInControlMode: rdr.PlaceControlStaffInControlMode, TimeControlStaffInControlMode: rdr.TimeControlStaffInControlMode, PlaceControlStaffInGuardMode: rdr.PlaceControlStaffInGuardMode, TimeControlStaffInGuardMode: rdr.TimeControlStaffInGuardMode, PlaceControlStaffInOpenMode: rdr.PlaceControlStaffInOpenMode, TimeControlStaffInOpenMode: rdr.TimeControlStaffInOpenMode));
    }

    public static ReaderGeneralAccessMessage CreateReaderGeneralAccessMessage(dralaria.driver.perco.module.interfaces.resource.IExecutorConfig executor)
    {
        // Sent with "exdev", not "exdev_dir". Any positive AntiPass, e.g. 2, gives
        // OppositeDirection "true", and zero or below gives "false".
        return new ReaderGeneralAccessMessage("exdev", new ReaderGeneralAccess(Exdev: ((byte)(executor.Address - 1)), OppositeDirection: b2s(executor.AntiPass > 0)));
    }

    public static DbMessage CreateUserDbMessage(dralaria.driver.perco.module.api.models.v3.access.UserDb userDb)
    {
        return new DbMessage(Command: "user_db", Data: userDb);
    }

    public static RightUserMessage CreateRightUserMessage(dralaria.boilerplate.data.model.Person p, DateTimeOffset deviceTimeZoneOffset)
    {
        return new RightUserMessage(Set: "right_user", Right: CreateRightUser(p, deviceTimeZoneOffset));
    }

    /// <summary>
    /// A missing Begin falls back to 1970-01-01 UTC and a missing Expired to 2034-01-01 UTC. A
    /// non-Utc DateTime is read in the machine's local offset. ToOffset changes only the displayed
    /// offset, so the Unix seconds do not depend on the device offset, and the default begin yields
    /// "0".
    /// </summary>
    public static RightUser CreateRightUser(dralaria.boilerplate.data.model.Person p, DateTimeOffset deviceTimeZoneOffset)
    {
        return new RightUser { UserAcct = p.Uid, DateBegin = new DateTimeOffset(p.Properties.Begin ?? new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).ToOffset(deviceTimeZoneOffset.Offset).ToUnixTimeSeconds().ToString(), DateEnd = new DateTimeOffset(p.Properties.Expired ?? new DateTime(2034, 1, 1, 0, 0, 0, DateTimeKind.Utc)).ToOffset(deviceTimeZoneOffset.Offset).ToUnixTimeSeconds().ToString(), Master = "false", Type = "staff" };
    }

    public static UserSetMessage CreateUserMessage(dralaria.boilerplate.data.model.Person p)
    {
        return new UserSetMessage(Set: "user", User: CreateUser(p.Uid, p.Bio));
    }

    public static dralaria.driver.perco.module.api.model.v3.GetCommand CreateUserCountMessage()
    {
        return new dralaria.driver.perco.module.api.model.v3.GetCommand(Get: "user_count");
    }

    public static UserClearMessage CreateClearUserMessage(dralaria.boilerplate.data.model.Person p)
    {
        return new UserClearMessage(Clear: "user", Acct: new Acct(p.Uid));
    }

    public static GetUsernameMessage CreateGetUsernameMessage(string acct)
    {
        return new GetUsernameMessage(Get: "user", Acct: new Acct(acct));
    }

    /// <summary>
    /// The display name is Surname, one space, then Name; a null part concatenates as empty and
    /// leaves a stray space.
    /// </summary>
    public static User CreateUser(string uid, dralaria.boilerplate.data.model.Bio p)
    {
        return new User(uid, p.Surname + " " + p.Name);
    }

    public static SetGmtTimezoneMessage CreateSetTimezoneSettingsMessage(string gmt)
    {
        return new SetGmtTimezoneMessage(Set: "settings", Params: new GmtTimezone(Time_Zone: gmt));
    }

    public static GetGmtTimezoneMessage CreateGetTimezoneSettingsMessage()
    {
        return new GetGmtTimezoneMessage(Get: "settings", Params: new Settings<Prefix>(Params: new Prefix(Prefix_: "time_zone")));
    }

    /// <summary>
    /// Interval ends are sent as minutes since midnight, so 08:30 becomes 510; the date and the
    /// seconds are dropped.
    /// </summary>
    public static TimezoneMessage CreateTimezoneMessage(int index, dralaria.boilerplate.data.model.TimezoneInterval timezoneInterval)
    {
        return new TimezoneMessage(Set: "time_zone", Params: new TimeZoneReq(TimeIndex: index, DatMinutesBegin: getDatMinutes(timezoneInterval.Begin), DatMinutesEnd: getDatMinutes(timezoneInterval.End)));
    }

    /// <summary>
    /// Time criterion type is always 1; day goes to FirstDay and interval to LastDay unchanged.
    /// </summary>
    public static TimeCriteryMessage CreateScheduleMessage(int number, int day, int interval)
    {
        return new TimeCriteryMessage(Set: "time_critery", Params: new TimeCriteryReq(TimeCriteryType: 1, TimeCriteryIndex: number, FirstDay: day, LastDay: interval));
    }

    /// <summary>
    /// Blocking and antipassback come from Properties; identification and confirmation settings
    /// come from AdditionalParams, with the defaults of the readers below.
    /// </summary>
    public static RightAccessMessage CreateRightMessage(dralaria.boilerplate.data.model.Person p, int exNumber, bool isTz, int tzNumber, int dir)
    {
        return new RightAccessMessage(Set: "right_exdev", RightExdev: CreateRight(p.Uid, exNumber, isTz, tzNumber, dir, p.Properties.Antipassback, p.Properties.IsBlocked, getAccessIdentify(p.AdditionalParams), getConfirmIdentify(p.AdditionalParams), isVerifySoft(p.AdditionalParams), isVerifyExtdev(p.AdditionalParams), isVerifyRc(p.AdditionalParams), isVerifyAlcobaryer(p.AdditionalParams), confirmType(p.AdditionalParams), getConfirm1(p.AdditionalParams), getConfirm2(p.AdditionalParams), getConfirmGroup(p.AdditionalParams)));
    }

    /// <summary>
    /// AccessIdentifyPlus is always empty and IsApbRequired always "false"; apb feeds IsApbEntry
    /// instead. isTz selects "time_zone" over "weekly_schedule" as the type of tzNumber.
    /// </summary>
    public static RightAccess CreateRight(string uid, int exNumber, bool isTz, int tzNumber, int dir, bool apb, bool isBlocked, string accessIdentify, string confirmIdentify, bool isVerifySoft, bool isVerifyExtdev, bool isVerifyRc, bool isVerifyAlcobaryer, string confirmType, int confirm1, int confirm2, int confirmGroup)
    {
        return new RightAccess(UserAcct: uid, Exdev: exNumber, Dir: dir, AccessIdentify: accessIdentify, AccessIdentifyPlus: "", ConfirmIdentify: confirmIdentify, IsApbRequired: "false", ScheduleType: isTz ? "time_zone" : "weekly_schedule", ScheduleNumber: tzNumber, ConfirmGroup: confirmGroup, Confirm1: confirm1, Confirm2: confirm2, ConfirmType: confirmType, IsApbEntry: b2s(apb), IsVerifySoft: b2s(isVerifySoft), IsVerifyExtdev: b2s(isVerifyExtdev), IsVerifyRc: b2s(isVerifyRc), IsVerifyAlcobaryer: b2s(isVerifyAlcobaryer), IsBlocked: b2s(isBlocked));
    }

    public static UidMessage CreateUidMessage(string uid, dralaria.boilerplate.data.model.IIdentifier identifier)
    {
        return new UidMessage(Set: "uid", Uid: CreateUid(uid, identifier));
    }

    /// <summary>
    /// Wiegand packs the facility above bit 16 and ORs in the card: facility 12 and card 345 give
    /// 12 * 65536 + 345 = 786777. Any other identifier type throws a DataException named after
    /// DataModelRequiered.
    /// </summary>
    public static Uid CreateUid(string uid, dralaria.boilerplate.data.model.IIdentifier id)
    {
        return id switch {
            Identifier<SmartCard> ss => new Uid(UserAcct: uid, Value: ss.Id.Card),
            Identifier<Wiegand> wg => new Uid(UserAcct: uid, Value: (wg.Id.Facility << 16 | wg.Id.Card).ToString()),
            _ => throw new DataException(dralaria.boilerplate.data.enumeration.DataError.DataModelRequiered.ToString()),
        };
    }

    /// <summary>
    /// The list is built eagerly and is empty when no level grants anything on the given access
    /// points.
    /// </summary>
    public static IEnumerable<RightAccessMessage> CreateRightAccessMessages(dralaria.boilerplate.data.model.Person person, PercoDevice device, IEnumerable<dralaria.driver.perco.module.interfaces.resource.IAccessPoint> accessPoints)
    {
        List<RightAccessMessage> rightAccessMessages = new List<RightAccessMessage>();
        // An everywhere level overrides all others: every given access point gets rights for
        // direction 0 and direction 1, each with time_zone schedule 2.
        if (person.AccessData.Levels.Any(x => x.IsEverywhere()))
        {
            foreach (var accessPoint in accessPoints)
            {
                rightAccessMessages.Add(CreateRightMessage(person, accessPoint.Address - 1, true, 2, 0));
                rightAccessMessages.Add(CreateRightMessage(person, accessPoint.Address - 1, true, 2, 1));
            }
        }
        else
        {
            // Flattens the access points of all levels and keeps those that are readers owned by a
            // given access point. Each kept entry is paired with its first owner.
            var accessPointMaps = person.AccessData.Levels.SelectMany(x => x.AccessPoints).Where(x => accessPoints.Any(ap => ap.IsOwnerReader(x.Uid))).Select(x => (AccessPoint: x, accessPoints.FirstOrDefault(acp => acp.IsOwnerReader(x.Uid))));
            foreach (var (ap, m) in accessPointMaps)
            {
                // A reader the owner cannot resolve falls back to direction 0.
                var dir = m.GetReader(ap.Uid)?.Direction ?? 0;
                var address = m.Address - 1;
                // Only the first right per exdev and direction is kept, so a later level for the
                // same reader with another timezone is ignored.
                if (!rightAccessMessages.Any(x => x.RightExdev.Exdev == address && x.RightExdev.Dir == dir))
                {
                    // An always timezone sends time_zone schedule 2. Otherwise the device's mapped
                    // DeviceTimeZone is sent as a weekly schedule, so a zone mapped to 5 yields
                    // weekly_schedule 5. It falls back to 1 when the device, its TimeZones or a
                    // match is absent.
                    rightAccessMessages.Add(CreateRightMessage(person, address, ap.Timezone.IsAlways(), ap.Timezone.IsAlways() ? 2 : device?.TimeZones?.FirstOrDefault(x => x.OriginalTimeZone == ap.Timezone.Uid)?.DeviceTimeZone ?? 1, dir));
                }
            }
        }
        return rightAccessMessages;
    }

    public static DbMessage CreateLockDbMessage()
    {
        // Options(true, false) with four empty collections; the unlock message swaps the two
        // flags.
        return CreateUserDbMessage(new UserDb(new Options(true, false), new(), new(), new(), new()));
    }

    public static DbMessage CreateUnlockDbMessage()
    {
        return CreateUserDbMessage(new UserDb(new Options(false, true), new(), new(), new(), new()));
    }


    /// <summary>
    /// Each reader looks up one key in AdditionalParams. The verify readers treat any number above
    /// 0 as set: "2" is true, while "0" or an unconvertible "yes" is false.
    /// </summary>
    private static string confirmType(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_confirm_type", defaultValue: "none");
    private static string getConfirmIdentify(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_confirm_identify", defaultValue: "card");
    private static string getAccessIdentify(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_access_identify", defaultValue: "card");
    private static int getConfirm1(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_confirm_1", defaultValue: 0);
    private static int getConfirm2(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_confirm_2", defaultValue: 0);
    private static int getConfirmGroup(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_confirm_group", defaultValue: 0);
    private static bool isVerifySoft(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_verify_soft", defaultValue: 0) > 0;
    private static bool isVerifyExtdev(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_verify_extdev", defaultValue: 0) > 0;
    private static bool isVerifyRc(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_verify_rc", defaultValue: 0) > 0;
    private static bool isVerifyAlcobaryer(IReadOnlyDictionary<string, object> props) => getProp(props, "perco_verify_alcobaryer", defaultValue: 0) > 0;
    /// <summary>
    /// A key that is present but fails to convert, e.g. "abc" read as int, also yields the default.
    /// </summary>
    private static T getProp<T>(IReadOnlyDictionary<string, object> props, string key, T defaultValue = default)
    {
        // A stored non-string value such as a boxed int is converted directly. Null and
        // empty strings return the default.
        if (!props.TryGetValue(key, out object val) || string.IsNullOrEmpty(Convert.ToString(val)) || !tryConvertTo<T>(val, out T result))
        {
            return defaultValue;
        }

        return result ?? defaultValue;
    }

    /// <summary>
    /// Convert.ChangeType throws for unparsable strings or non-IConvertible values. Every exception
    /// is swallowed and reported as false with a default result.
    /// </summary>
    private static bool tryConvertTo<T>(object value, out T result)
    {
        try
        {
            result = (T)Convert.ChangeType(value, typeof(T));
            return result != null;
        }
        catch
        {
            result = default;
            return false;
        }
    }

    private static string b2s(bool val) => val ? "true" : "false";

    /// <summary>
    /// Seconds are ignored, so 23:59:59 gives 1439.
    /// </summary>
    public static int getDatMinutes(DateTime td) => td.TimeOfDay.Hours * 60 + td.TimeOfDay.Minutes;

    /// <summary>
    /// Adds one to the day and wraps 6 to 0, so 0 becomes 1 and 6 becomes 0. Values outside 0 to 6
    /// are only incremented.
    /// </summary>
    public static int ConvertDay(int day) => day switch
    {
        6 => 0,
        _ => day + 1,
    };
}
#nullable restore
