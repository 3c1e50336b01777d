/*
 * Builds the table rows and RPC packets that describe access levels, timezones, their intervals,
 * persons and their keys for the Orion-side tables, using objects from the boilerplate data model
 * and nodes found under an OrionRoot. Timezone number N is spread over three consecutive table IDs
 * starting at (N-1)*3+2. GetTimezoneTableRaws and GetTimezoneIntervalsTableRaws fill those three
 * slots, and GetGroupAccessTableRaw chooses which slot each access row points at. Person data
 * becomes a person row from TryGetPersonTableRaw and at most one key row from
 * TryGetPasswordTableRaw. The class keeps no state of its own; row IDs come either from the
 * caller's numbers or from FakeIDGenerator.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.service;
using dralaria.driver.sdk_orion.module.models;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;


namespace RunModule;

using static TablesHelper;

/// <summary>
/// This helper file converts boilerplate objects and its properties to ARDWRITER rows. 
/// </summary>
internal static class RefreshTablesHelper
{
    private static readonly int MAX_ROWS_IN_PACK = 300;
    /// <summary>
    /// Builds one group row whose ID and display name both come from the caller's level number, so
    /// id 4 gives the name "Level 4".
    /// </summary>
    internal static TableRaw GetGroupTableRaw(int id)
    {
        return new TableRaw([
            new ("ID", new RPCInt(id)),
            new ("NAME", new RPCString($"Level {id}"))
       ]);
    }
    /// <summary>
    /// Builds a single access row fixed to GROUPID 2 with CONFIG 255 and TIMEZONE 1, the same
    /// timezone value that GetGroupAccessTableRaw assigns to an "always" timezone; each call takes
    /// a fresh ID from FakeIDGenerator.
    /// </summary>
    internal static TableRaw GetAccessRawForFullLevel(int mode)
    {
        return new TableRaw
        ([
            new("ID", new RPCInt(FakeIDGenerator.GetNextID())),
            new("GROUPID", new RPCInt(2)),
            new("MODE", new RPCInt(mode)),
            new("ACCESSID", new RPCInt(0)),
            new("CONFIG", new RPCInt(255)),
            new("ANTIPASSBACK", new RPCInt(0)),
            new("PARDONTIME", Utils.GetBolidDateTime(DateTime.MinValue, false)),
            new("CONFIRMID", new RPCInt(0)),
            new("CONFIRMID2", new RPCInt(0)),
            new("FLAGS", new RPCInt(0)),
            new("TIMEZONE", new RPCInt(1)),
        ]);
    }
    /// <summary>
    /// Returns the shared leading params of an access row; shift adds 1 to the object's OrionID,
    /// which the old-style extra row of a controller uses to address a second ID. The caller
    /// appends the level rule params and CONFIG after these.
    /// </summary>
    internal static List<TableParam> GetGroupAccessPointInitialRaws(int levelNumber, int mode, OrionTreeBase accessObject, int bolidTimeZone, bool shift)
    {
        return
        [
            new("ID", new RPCInt(FakeIDGenerator.GetNextID())),
            new("GROUPID", new RPCInt(levelNumber)),
            new("MODE", new RPCInt(mode)),
            new("ACCESSID", new RPCInt(accessObject.OrionID + (shift ? 1 : 0))),
            new("TIMEZONE", new RPCInt(bolidTimeZone)),
        ];
    }
    /// <summary>
    /// Turns every access point of a level into one or two access rows. The level's
    /// SDK_ORION_AL_RULE entry, if any, selects one AccessLevelRule whose params are appended to
    /// every row; without it the default params are used.
    /// </summary>
    internal static async ValueTask<List<TableRaw>> GetGroupAccessTableRaw(int levelNumber, dralaria.boilerplate.data.model.Level level, OrionRoot root, IOrionRepository repository, CancellationToken token)
    {
        // The tree is scanned once per node type on each call, so the lookups below search only
        // these lists.
        List<AccessZone> allZones = root.GetNodes()
           .OfType<AccessZone>()
           .ToList();
        List<Group> allGroups = root.GetNodes()
            .OfType<Group>()
            .ToList();
        List<Partition> allPartitions = root.GetNodes()
            .OfType<Partition>()
            .ToList();
        List<ACS> allAccessPoints = root.GetNodes()
            .OfType<ACS>()
            .ToList();
        List<AccessLevelRule> allAccessLevelRules = root.GetNodes()
            .OfType<AccessLevelRule>()
            .ToList();
        
        List<TableRaw> raws = [];
        AccessLevelRule? alRule = null;
        var alRuleAp = level.AccessPoints.FirstOrDefault(lap => lap.Uid.GetInternalType() == "SDK_ORION_AL_RULE");
        if (alRuleAp != null)
            alRule = allAccessLevelRules.FirstOrDefault(alr => alr.Uid == alRuleAp.Uid);

        // Access points are matched to tree nodes by Uid. Any other internal type, including the
        // rule entry itself, is skipped, as is any Uid with no matching node.
        foreach (dralaria.boilerplate.data.model.AccessPoint ap in level.AccessPoints)
        {
            int mode;
            List<OrionTreeBase> treeBase;
            switch (ap.Uid.GetInternalType())
            {
                case "SDK_ORION_PART":
                    treeBase = [.. allPartitions.Cast<OrionTreeBase>()];
                    mode = (int)AccessGroups.MODE.PARTER;
                    break;
                case "SDK_ORION_ZONE":
                    treeBase = [.. allZones.Cast<OrionTreeBase>()];
                    mode = (int)AccessGroups.MODE.ACCESS_TIMEZONE;
                    break;
                case "SDK_ORION_ACS":
                    treeBase = [.. allAccessPoints.Cast<OrionTreeBase>()];
                    mode = (int)AccessGroups.MODE.PASS_CONFIG;
                    break;
                case "SDK_ORION_GROUP":
                    treeBase = [.. allGroups.Cast<OrionTreeBase>()];
                    mode = (int)AccessGroups.MODE.GROUP;
                    break;
                default:
                    continue;
            }

            OrionTreeBase? accessObject = treeBase.FirstOrDefault(o => o.Uid == ap.Uid);
            if (accessObject is not null)
            {
                // Timezone mapping: "always" gives 1, "never" keeps 0, and otherwise the linked
                // outer number N gives (N-1)*3+2. If no link is found the value stays 0. For
                // example, OuterId 2 gives 5.
                int bolidTimeZone = 0;

                if (ap.Timezone.IsAlways())
                {
                    bolidTimeZone = 1;
                }
                else if (!ap.Timezone.IsNever())
                {
                    var tzLink = await repository.GetLink<OrionTimezoneLink>
                        (root.DeviceId, (OrionContext x) => x.OrionTimezoneLinks, x => x.InnerId == ap.Timezone!.Uid, token);
                    if (tzLink != null)
                        bolidTimeZone = (tzLink.OuterId - 1) * 3 + 2;
                }

                bool isDrarerexSecured = false;
                // A controller counts as drarerex-secured only when its device type is not 4 and
                // its "version" param is at least 220. For such controllers rows may point at the
                // second or third ID of the timezone's slot group.
                if (accessObject is ACS acs && acs.OrionDeviceType != 4 && acs.DrarerexParams.GetParamAsInt32("version") >= 220)
                {
                    isDrarerexSecured = true;
                }

                // The base row moves one slot up only for a real timezone, never for 0 or 1. For
                // example, base 5 on a secured controller becomes 6, which GetTimezoneTableRaws
                // names the "Entry" timezone.
                int baseTimezoneShift = bolidTimeZone is not 0 and not 1 && isDrarerexSecured ? 1 : 0;

                List<TableParam> baseTableParams = GetGroupAccessPointInitialRaws(levelNumber, mode, accessObject, bolidTimeZone + baseTimezoneShift, false);
                // The params are appended after the initial five, and CONFIG is added last, at the
                // end of this block.
                baseTableParams.AddRange(alRule == null ? AccessLevelRule.GetDefaultAccessLevelParams() : alRule.GetAccessLevelExParams());
                int baseRaleSlack = 1;
                if (accessObject is ACS controller)
                {
                    // An ap_type of 0 selects the old config. A controller of device type 4 then
                    // gets only the base row.
                    if (controller.DrarerexParams.GetParamAsInt32("ap_type") is 0)
                    {
                        if (controller.OrionDeviceType is not 4)
                        {
                            // Old access levels config
                            int rilTimezoneShift = bolidTimeZone is not 0 and not 1 && isDrarerexSecured ? 2 : 0;
                            List<TableParam> rilAccessGroupParams = GetGroupAccessPointInitialRaws(levelNumber, mode, accessObject, bolidTimeZone + rilTimezoneShift, true);
                            rilAccessGroupParams.AddRange(alRule == null ? AccessLevelRule.GetDefaultAccessLevelParams() : alRule.GetAccessLevelExParams());
                            rilAccessGroupParams.Add(new("CONFIG", new RPCInt(1)));// берется только первый с флагом Old

                            raws.Add(new TableRaw(rilAccessGroupParams));
                        }
                    }
                    else
                    {
                        if (isDrarerexSecured)
                        {
                            // new access levels config 
                            int rilTimezone = bolidTimeZone is 0 or 1 ? bolidTimeZone : bolidTimeZone + 2;

                            List<TableParam> rilAccessGroupParams = GetGroupAccessPointInitialRaws(levelNumber, mode, accessObject, rilTimezone, false);
                            rilAccessGroupParams.AddRange(alRule == null ? AccessLevelRule.GetDefaultAccessLevelParams() : alRule.GetAccessLevelExParams());
                            rilAccessGroupParams.Add(new("CONFIG", new RPCInt(2)));//берется только первый с флагом NEW

                            raws.Add(new TableRaw(rilAccessGroupParams));
                        }

                        // Without security no extra row is written, and the base row alone carries
                        // CONFIG 3.
                        if (!isDrarerexSecured)
                        {
                            //seting up both sides in one level
                            baseRaleSlack = 3;
                        }
                    }
                }
                else
                {
                    // The access object is an access zone, group or partition, not a controller.
                    baseRaleSlack = 0;
                }

                baseTableParams.Add(new("CONFIG", new RPCInt(baseRaleSlack)));// таблица rale_not_used старый тип
                // For a controller the extra row, when there is one, is added before its base row.
                // The base row carries CONFIG 1 for the old config, 2 for the new secured config,
                // 3 for the new unsecured one, and 0 for zones, groups and partitions.
                raws.Add(new TableRaw(baseTableParams));
            }
        }
        return raws;
    }
    /// <summary>
    /// Emits the three timezone rows for one timezone number. tzNumber 1 gives IDs 2, 3 and 4, and
    /// tzNumber 2 gives 5, 6 and 7. The tz argument is not read here.
    /// </summary>
    internal static List<TableRaw> GetTimezoneTableRaws(int tzNumber, Timezone tz)
    {
        int bolidTimezoneId = (tzNumber - 1) * 3 + 2;

        var result = new List<TableRaw>();
        result.Add(new([
           new("ID", new RPCInt(bolidTimezoneId)),
            new("NAME", new RPCString($"Obvetix tz {tzNumber}({bolidTimezoneId}). 2.07"))
        ]));

        result.Add(new([
           new("ID", new RPCInt(bolidTimezoneId + 1)),
            new("NAME", new RPCString($"Obvetix tz {tzNumber}({bolidTimezoneId + 1}). 2.20+ Entry")),
            ]));

        result.Add(new([
           new("ID", new RPCInt(bolidTimezoneId + 2)),
            new("NAME", new RPCString($"Obvetix tz {tzNumber}({bolidTimezoneId + 2}). 2.20+ Exit")),
        ]));

        return result;
    }

    /// <summary>
    /// Builds one interval row for slot tzNumberShift (0, 1 or 2) of a timezone. Only the time of
    /// day of Begin and End is kept; it is joined to the current local date and formatted as text.
    /// </summary>
    private static TableRaw getIntervalRaw(int tzNumber, Timezone tz, int tzNumberShift, int intervalIndex, bool enterActivity, bool exitActivity)
    {
        // The ID is the timezone slot ID times Orion2Config.TableIdMultiplier plus the interval
        // index. The caller keeps the index below 10, so IDs stay distinct per slot as long as the
        // multiplier exceeds that.
        int bolidTimezoneId = (tzNumber - 1) * 3 + 2 + tzNumberShift;
        TimezoneInterval interval = tz.Intervals.ElementAt(intervalIndex);
        var today = DateOnly.FromDateTime(DateTime.Now);

        // Устанавливаем блокировку на интервалах таймзоны.
        // Имя параметра в таблице не совпадает с тем, с которым попало в БД.
        List<TableParam> res = [
            new("ID", new RPCInt((bolidTimezoneId * Orion2Config.TableIdMultiplier) + intervalIndex)   ),//unique table identifier
            new("TIMEID", new RPCInt(bolidTimezoneId)),//Id of timezone, to which interval is added

            new("START", new RPCString(new DateTime(today, TimeOnly.FromTimeSpan(interval.Begin.TimeOfDay)).ToString("dd.MM.yyyy HH:mm:ss")) ) ,
            new("FINISH", new RPCString(new DateTime(today, TimeOnly.FromTimeSpan(interval.End.TimeOfDay)).ToString("dd.MM.yyyy HH:mm:ss"))),
            new("DAYS", new RPCInt((int)interval.Days & 0b_0111_1111 | ((int)interval.Days & 0xFF) << 7) ),
        ];
        res.AddRange([
            // If this is not a main (not a copy) of the interval set for the given timezone, then
            // always set no dependence on drarerex state
            new("ENTERACTIVITY", new RPCBool(tzNumberShift is 0 ? enterActivity : true)),
            new("EXITACTIVITY", new RPCBool(tzNumberShift is 0 ? exitActivity : true)),
        ]);
        return new TableRaw(res);
    }

    /// <summary>
    /// Appends an ID-only person row and a password row whose ID and Owner both equal the person
    /// number, both keyed to the same number.
    /// </summary>
    private static void addPersonDeleteRaws(int personNumber, List<TableRaw> persons, List<TableRaw> passwords)
    {
        persons.Add(new TableRaw(
        [
                    new TableParam("ID",new RPCInt(personNumber)),
        ]));

        passwords.Add(new TableRaw(
        [
                    new TableParam("ID",new RPCInt(personNumber)),
                    new TableParam("Owner",new RPCInt(personNumber))
                ]));
    }
    /// <summary>
    /// Builds one key row from the given identifier plus the person's first PIN, if any. It returns
    /// null only when neither the PIN nor the identifier can be converted to bytes.
    /// </summary>
    private static TableRaw? getCardRaw(int personNumber, Person person, IIdentifier card, bool isSecondCard, int config, int bolidLevel)
    {
        var pinIdentifier = person.AccessData.Identifiers.OfType<Identifier<Pin>>().FirstOrDefault();
        List<byte>? pinBytes = null;
        var hasPin = pinIdentifier != null && Utils.TryGetBolidPinBytes(pinIdentifier.Id.Code, out pinBytes);
        var hasCards = Utils.TryGetBolidKeyBytes(card, out var cardBytes);

        if (!hasPin && !hasCards)
            return null;

        // CODETYPE stays 3 for a card alone and becomes 2 for a PIN alone. With both, the card
        // goes into CODE and the PIN into ADDCODE with ADDCODETYPE 2.
        int codeType = 3;
        int addcodeType = 0;
        RPCArray rpAddcode;
        RPCArray rpCode;
        if (hasPin && !hasCards)
        {// только ПИН
            rpCode = new RPCArray(pinBytes!.Select(pd => new RPCInt(pd)));
            rpAddcode = new RPCArray();
            codeType = 2;
        }
        else if (hasPin && hasCards)
        {// карта и ПИН
            rpCode = new RPCArray(cardBytes!.Select(cd => new RPCInt(cd)));
            rpAddcode = new RPCArray(pinBytes!.Select(pd => new RPCInt(pd)));
            addcodeType = 2;
            config |= 0x00010000; //INPACKAGE=ON
        }
        else
        {// только карта
            rpCode = new RPCArray(cardBytes!.Select(cd => new RPCInt(cd)));
            rpAddcode = new RPCArray();
        }

        return new TableRaw(
            [
            new("ID", new RPCInt( isSecondCard ? -personNumber : personNumber)),
            new("CODETYPE", new RPCInt(codeType)),//downloading template (CODETYPE/ADDCODETYPE) for key rows
            new("ADDCODETYPE", new RPCInt(addcodeType)),
            new("CONFIG", new RPCInt(config)),
            new("CODE", rpCode),
            new("ADDCODE", rpAddcode),
            new("OWNER", new RPCInt(personNumber)),
            new("GROUPID", new RPCInt(bolidLevel)),//id of access accordance table row
            new("START", Utils.GetBolidDateTime(person.Properties.Begin, false)),
            new("FINISH", Utils.GetBolidDateTime(person.Properties.Expired, true)),
           ]);
    }
    /// <summary>
    /// Returns at most one key row: the first identifier that yields a row wins. An empty list
    /// means the person has no convertible card or PIN.
    /// </summary>
    internal static List<TableRaw> TryGetPasswordTableRaw(int personNumber, Person person, int levelNumber)
    {
        List<TableRaw> resultRaws = new(2);

        // The config word is built from independent bits. Store-in-device sets 0x80, store-in-PKU
        // sets 0x40000000, a blocked person sets 0x8000, and a positive key type is shifted left
        // by 17. For example, blocked plus key type 1 gives 0x8000 | 0x20000 = 0x28000.
        int storeInDev = 0;
        bool isStoreInDevice = person.GetStoreInDevice();
        bool isStoreInPku = person.GetStoreInPku();
        int keyType = person.GetKeyType();
        if (isStoreInDevice)
            storeInDev |= 0x80;
        if (isStoreInPku)
            storeInDev |= 0x40000000;
        if (person.Properties.IsBlocked)
            storeInDev |= 0x8000;
        if (keyType > 0)
            storeInDev |= keyType << 17;

        // Because the loop breaks after the first added row, resultRaws.Count is 0 on every call
        // to getCardRaw, so the row always uses the positive person number.
        foreach (var identifier in person.AccessData.Identifiers)
        {
            var raw = getCardRaw(personNumber, person, identifier, resultRaws.Count > 0, storeInDev, levelNumber);
            if (raw != null)
            {
                resultRaws.Add(raw);
                break;
            }
        }

        return resultRaws;
    }
    /// <summary>
    /// Always returns a row despite the nullable type. The whole name goes into NAME, and FirstName
    /// and MidName are sent empty.
    /// </summary>
    internal static TableRaw? TryGetPersonTableRaw(int personNumber, Person person)
    {
        TableRaw? personRaw = new (
            [
            new("ID", new RPCInt(personNumber)),
            new("NAME", new RPCString(person.Bio.Name)),
            new("FirstName", new RPCString(string.Empty)),
            new("MidName",new RPCString(string.Empty))
        ]);

        return personRaw;
    }

    /// <summary>
    /// Returns three row lists, one per slot of the timezone (base, +1 and +2). Intervals are read
    /// in pairs, and only indexes below 10 are used, so at most five pairs are processed.
    /// </summary>
    internal static List<List<TableRaw>> GetTimezoneIntervalsTableRaws(int timezoneNumber, Timezone tz)
    {
        List<List<TableRaw>> result = new();
        result.Add(new());
        result.Add(new());
        result.Add(new());

        for (int intervalIndex = 0; intervalIndex < tz.Intervals.Count && intervalIndex < 10; intervalIndex += 2)
        {
            // An unpaired last interval goes to all three slots, with both activities set.
            if (tz.Intervals.Count == intervalIndex + 1)
            {
                result[0].Add(getIntervalRaw(timezoneNumber, tz, 0, intervalIndex, true, true));
                result[1].Add(getIntervalRaw(timezoneNumber, tz, 1, intervalIndex, true, true));
                result[2].Add(getIntervalRaw(timezoneNumber, tz, 2, intervalIndex, true, true));
                continue;
            }

            TimezoneInterval currentInterval = tz.Intervals.ElementAt(intervalIndex);
            TimezoneInterval nextInterval = tz.Intervals.ElementAt(intervalIndex + 1);

            // A pair with equal times and days is written once to all three slots instead of as
            // separate entry and exit intervals.
            if (currentInterval.Begin.TimeOfDay == nextInterval.Begin.TimeOfDay && currentInterval.End.TimeOfDay == nextInterval.End.TimeOfDay && currentInterval.Days == nextInterval.Days)
            {
                result[0].Add(getIntervalRaw(timezoneNumber, tz, 0, intervalIndex, true, true));
                result[1].Add(getIntervalRaw(timezoneNumber, tz, 1, intervalIndex, true, true));
                result[2].Add(getIntervalRaw(timezoneNumber, tz, 2, intervalIndex, true, true));
                continue;
            }

            // The first interval of a pair is written to the base and +1 slots with only the enter
            // activity. It is skipped when both its begin and end fall at midnight.
            if (currentInterval.Begin.TimeOfDay != TimeSpan.Zero || currentInterval.End.TimeOfDay != TimeSpan.Zero)
            {
                result[0].Add(getIntervalRaw(timezoneNumber, tz, 0, intervalIndex, true, false));
                result[1].Add(getIntervalRaw(timezoneNumber, tz, 1, intervalIndex, true, false));
            }

            // The second interval of a pair, unless both its times are midnight, goes to the base
            // and +2 slots with only the exit activity. In the copies, getIntervalRaw forces both
            // activities to true anyway.
            if (nextInterval.Begin.TimeOfDay == TimeSpan.Zero && nextInterval.End.TimeOfDay == TimeSpan.Zero)
            {
                continue;
            }
            result[0].Add(getIntervalRaw(timezoneNumber, tz, 0, intervalIndex + 1, false, true));
            result[2].Add(getIntervalRaw(timezoneNumber, tz, 2, intervalIndex + 1, false, true));
        }

        return result;
    }
    /// <summary>
    /// Requests synchronization of a single key by its password ID. It uses the same answer method
    /// name and flags as GetSyncKeysPacket, so both replies come back under one handler name.
    /// </summary>
    internal static OrionPacket GetSyncOneKeyPacket(int passwordId)
    {
        return new OrionPacket("SynchronizeOneKey", true, [
            new RPCStruct(
        [
            new("MethodNameForAnswer", new RPCString("SynchronizeKeysResult")),
            new("ID",new RPCInt(passwordId)),
            new("AutoWriting",new RPCBool(true)),// с автозаписью в контроллер по умолчанию MODE_ADD = 5
            new("RewriteDeleted", new RPCBool(true)),
            new("RewriteBlocked", new RPCBool(true)),
            new("RecalсData", new RPCBool(true)),//пересчет разницы между синхронизируемой таблицей и сервером
            ])
        ]);
    }
    /// <summary>
    /// Requests synchronization of all keys. It differs from GetSyncOneKeyPacket only in having no
    /// ID field.
    /// </summary>
    internal static OrionPacket GetSyncKeysPacket()
    {
        return new OrionPacket("SynchronizeKeys", true, [
            new RPCStruct(
        [
            new("MethodNameForAnswer", new RPCString("SynchronizeKeysResult")),
            new("AutoWriting",new RPCBool(true)),// с автозаписью в контроллер по умолчанию MODE_ADD = 5
            new("RewriteDeleted", new RPCBool(true)),
            new("RewriteBlocked", new RPCBool(true)),
            new("RecalсData", new RPCBool(true)),//пересчет разницы между синхронизируемой таблицей и сервером
            ])
            ]);
    }
    /// <summary>
    /// Builds one drop packet covering the fourteen tables that this module writes, from access
    /// zones and loops through to persons and passwords.
    /// </summary>
    internal static OrionPacket GetClearAllTablesPacket()
    {
        return TablesHelper.GetDropTablesPacket([
           "AccessZones",
            "Shleifes",
            "Relays",
            "Readers",
            "Parts",
            "PartGroups",
            "TimeWindows",
            "TimeIntervals",
            "AccessPoints",
            "RdrAccessPoints",
            "Groups",
            "GroupAccesses",
            "Persons",
            "Passwords",
        ]);
    }
}
