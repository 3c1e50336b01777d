/*
 * Converts people between the host's Person model and the panel's RubezhPerson records, and keeps
 * a per-panel link table in the repository that maps each person's Uid (InnerId) to a numeric
 * panel id (OuterId). Each single-item operation looks up or writes that link and then calls the
 * panel API. Batch overloads run the single-item version once per element, in order, and yield
 * each result. Create and Update save the link before sending the record, because toRubezhPerson
 * takes the panel Id from the saved link. Both change the links again if the panel rejects the
 * record.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.db;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.rubezh_08.module.services.api;

internal sealed class PersonApi : IPersonApi
{
    /// <summary>
    /// Node tree of this panel, supplied as RootNode&lt;IRubezhApi&gt;. It is used to find the
    /// access point units the person owns and the zone node that contains a zone access point.
    /// </summary>
    private readonly IUnit _root;
    private readonly IRubezhApi _rubezhApi;
    private readonly IRubezhRepository _repository;
    private readonly ILogger _logger;

    public PersonApi(
        ILogger logger,
        IRubezhApi rubezhApi,
        IRubezhRepository repository,
        RootNode<IRubezhApi> root)
    {
        _logger = logger;
        _rubezhApi = rubezhApi;
        _repository = repository;
        _root = root;
    }

    /// <summary>
    /// A missing link is reported as a failure without calling the panel. A panel failure is passed
    /// on through CreateFrom with a default Person.
    /// </summary>
    public async ValueTask<ApiResult<Person>> Get(CancellationToken token, string uid)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting person. Uid: {1}", nameof(PersonApi), uid);

        var link = await _repository.GetLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.InnerId == uid, token);
        if (link == default)
        {
            _logger.LogWarning(Driver.LogId, "[{0}] Person link not found. Uid: {1}", nameof(PersonApi), uid);
            return new ApiResult<Person>(false, default, "Person link not found");
        }

        var getResult = await _rubezhApi.GetPerson(token, link.OuterId);
        if (!getResult.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Uid: {1}", nameof(PersonApi), uid);
            return ApiResult<Person>.CreateFrom(default, getResult);
        }

        var person = getResult.Result.ToPerson();
        return new ApiResult<Person>(true, person, "");
    }

    /// <summary>
    /// Each uid is fully awaited before the next one starts. A failed item is yielded like any
    /// other and does not stop the loop, and an empty array yields nothing.
    /// </summary>
    public async IAsyncEnumerable<ApiResult<Person?>> Get([EnumeratorCancellation] CancellationToken token, params string[] uids)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting people", nameof(PersonApi));

        foreach (var uid in uids)
        {
            var result = await Get(token, uid);
            yield return result;
        }
    }

    public async ValueTask<ApiResult> Create(CancellationToken token, Person person)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating person. Uid: {1}", nameof(PersonApi), person.Uid);

        // Access point units anywhere in the tree for which person.IsOwner accepts their Uid. They
        // limit which levels and access points toRubezhPerson takes into account.
        var ownAccessPoints = _root
            .GetNodes()
            .OfType<IAccessPointUnit>()
            .Where(x => person.IsOwner(x.Uid))
            .ToList();

        ushort outerId;
        RubezhPerson p;
            
        var link = await _repository.GetLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.InnerId == person.Uid, token);
        // The old link is kept for rollback and then removed, so Create always gets a fresh
        // OuterId even when the person was already linked.
        var prevLink = link;
        if (link != default)
            await _repository.DeleteLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.OuterId == link.OuterId, token);
            
        // The new OuterId is requested from the repository under this panel's serial number.
        outerId = await _repository.NextOuterId<RubezhPersonLink>(_rubezhApi.SerialNumber, token);
        link = new RubezhPersonLink
        {
            SerialNumber = _rubezhApi.SerialNumber,
            InnerId = person.Uid,
            OuterId = outerId
        };
            
        // The saved link replaces the local one, and its OuterId becomes the panel record's Id.
        link = await _repository.UpdateLink(x => x.RubezhPersonLinks, link, token);

        p = await toRubezhPerson(person, ownAccessPoints, link, token);
        // The panel receives a one-element collection containing the converted record.
        var create = await _rubezhApi.CreatePerson(token, [p]);

        if (!create.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to create person. Uid: {1}. Error: {2}", nameof(PersonApi), person.Uid, create.Error);
                
            // On panel failure the previous mapping is restored: the new link is removed and the
            // old one, if any, is written back.
            await _repository.DeleteLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.OuterId == link.OuterId, token);
            if (prevLink != default)
                await _repository.UpdateLink(x => x.RubezhPersonLinks, prevLink, token);
                
            // The panel's failure result is returned unchanged to the caller.
            return create;
        }

        return new ApiResult(true, "");
    }

    public async IAsyncEnumerable<ApiResult> Create([EnumeratorCancellation] CancellationToken token, params Person[] people)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating people", nameof(PersonApi));

        foreach (var person in people)
        {
            var result = await Create(token, person);
            yield return result;
        }
    }

    public async ValueTask<ApiResult> Update(CancellationToken token, Person person)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Updating person. Uid: {1}", nameof(PersonApi), person.Uid);

        var ownAccessPoints = _root
            .GetNodes()
            .OfType<IAccessPointUnit>()
            .Where(x => person.IsOwner(x.Uid))
            .ToList();

        // Update keeps an existing OuterId and deletes the panel record first, then re-creates it
        // at the same id. If that delete fails, nothing in the repository is touched.
        RubezhPerson p;

        var link = await _repository.GetLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.InnerId == person.Uid, token);
        if (link != default)
        {
            var deleteResult = await _rubezhApi.DeletePerson(token, link.OuterId);
            if (!deleteResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to delete person. Uid: {1}. Error: {2}", nameof(PersonApi), person.Uid, deleteResult.Error);
                return deleteResult;
            }
        }

        // Only a person with no link gets a new OuterId.
        if (link == default)
        {
            var outerId = await _repository.NextOuterId<RubezhPersonLink>(_rubezhApi.SerialNumber, token);
            link = new RubezhPersonLink
            {
                SerialNumber = _rubezhApi.SerialNumber,
                InnerId = person.Uid,
                OuterId = outerId
            };
        }
            
        link = await _repository.UpdateLink(x => x.RubezhPersonLinks, link, token);

        p = await toRubezhPerson(person, ownAccessPoints, link, token);
        var create = await _rubezhApi.CreatePerson(token, [p]);

        if (!create.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to create person. Uid: {1}. Error: {2}", nameof(PersonApi), person.Uid, create.Error);
            // After a failed create, the link is removed even if it existed before. The panel
            // record under it was already deleted above.
            await _repository.DeleteLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.OuterId == link.OuterId, token);
            return create;
        }

        return new ApiResult(true, "");
    }

    public async IAsyncEnumerable<ApiResult> Update([EnumeratorCancellation] CancellationToken token, params Person[] people)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Updating people", nameof(PersonApi));

        foreach (var person in people)
        {
            var result = await Update(token, person);
            yield return result;
        }
    }

    public async ValueTask<ApiResult> Delete(CancellationToken token, string uid)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting person. Uid: {1}", nameof(PersonApi), uid);

        var link = await _repository.GetLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.InnerId == uid, token);
        // A person with no link counts as already deleted and reports success.
        if (link == default)
            return new ApiResult(true, "");

        var delete = await _rubezhApi.DeletePerson(token, link.OuterId);
        // The link is removed only after the panel confirms the delete, so a failed delete keeps
        // the mapping for a retry.
        if (delete.Success)
            await _repository.DeleteLink<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, x => x.OuterId == link.OuterId, token);

        return delete;
    }

    public async IAsyncEnumerable<ApiResult> Delete([EnumeratorCancellation] CancellationToken token, params string[] uids)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting people", nameof(PersonApi));

        foreach (var uid in uids)
        {
            var result = await Delete(token, uid);
            yield return result;
        }
    }

    public async IAsyncEnumerable<ApiResult<Person?>> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting all people", nameof(PersonApi));

        // Records come straight from the panel, with no link lookups. A failed item is yielded as
        // a failure and enumeration goes on with the next one.
        await foreach (var getResult in _rubezhApi.GetPeople(token))
        {
            if (!getResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Error: {1}", nameof(PersonApi), getResult.Error);
                yield return ApiResult<Person?>.CreateFrom(default, getResult);
                continue;
            }

            var person = getResult.Result.ToPerson();
            yield return new ApiResult<Person?>(true, person, "");
        }
    }

    public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting all people", nameof(PersonApi));

        var deleteAll = await _rubezhApi.DeleteAllPeople(token);
        // Links for this serial number are cleared only if the panel reports success.
        if (deleteAll.Success)
            await _repository.DeleteAllLinks<RubezhPersonLink>(_rubezhApi.SerialNumber, x => x.RubezhPersonLinks, token);
            
        return deleteAll;
    }

    private async Task<RubezhPerson> toRubezhPerson(Person person, List<IAccessPointUnit> ownAccessPoints, RubezhPersonLink link, CancellationToken token)
    {
        // Only the first Pin identifier is used. Its Code must parse as uint, for example "1234"
        // gives 1234 and "12a" gives 0, and a missing pin also gives 0.
        var pinData = person.AccessData.Identifiers.OfType<Identifier<Pin>>().FirstOrDefault();
        var pin = pinData == default
            ? 0
            : uint.TryParse(pinData.Id.Code, out var pinNumber)
                ? pinNumber
                : 0;

        // Only the first identifier of these three kinds is considered, so a SmartCard listed
        // before a Wiegand hides the Wiegand.
        var identifier = person.AccessData.Identifiers.FirstOrDefault(x => x is Identifier<Wiegand> or Identifier<TouchMemory> or Identifier<SmartCard>);

        // A TouchMemory id must be exactly 16 characters and parse as ulong to give type 2. A
        // Wiegand gives type 1 with Facility OR'd with Card shifted left 8, for example Facility 5
        // and Card 300 give 5 | 76800 = 76805. Everything else gives type 0 and card 0.
        var (cardType, card) = identifier switch
        {
            Identifier<TouchMemory> touchMemory when touchMemory.Id.Id.Length == 16 && ulong.TryParse(touchMemory.Id.Id, out var tm)
                => ((byte)2, tm),

            Identifier<Wiegand> wiegand
                => ((byte)1, (ulong)(wiegand.Id.Facility | (wiegand.Id.Card << 8))),

            _ => ((byte)0, (ulong)0)
        };

        // Any level marked everywhere forces BcpTz, Al1 and Al2 to 0xFF.
        var everywhereExist = person.AccessData.Levels.Any(x => x.IsEverywhere());

        // These are the levels that contain at least one access point owned on this panel, in
        // their original order. The first two feed Al1 and Al2.
        var ownLevels = person.AccessData.Levels
            .Where(x => x.AccessPoints.Any(x => ownAccessPoints.Any(y => y.Uid == x.Uid)))
            .ToList();

        // Each access point from every level is paired with the owned unit of the same Uid, or
        // with null when there is no such unit.
        var accessPoints = person.AccessData.Levels
            .SelectMany(x => x.AccessPoints)
            .Select(x => (AccessPoint: x, ApUnit: ownAccessPoints.FirstOrDefault(y => y.Uid == x.Uid)))
            .OfType<(AccessPoint AccessPoint, IAccessPointUnit ApUnit)>()
            .ToList();

        // The type test fails for a null unit, so this picks the first pair whose unit is a BCP
        // access point. If there is none, it yields a default tuple with both parts null.
        var conpositeBcpAccessPoint = accessPoints
            .FirstOrDefault(x => x.ApUnit is IBcpAccessPointUnit);
            
        var conpositeZoneAccessPoint = accessPoints
            .FirstOrDefault(x => x.ApUnit is ITcoApUnit);
        var (_, zoneUnit) = conpositeZoneAccessPoint;
        // The zone node is the tree node that has the zone access point unit as a direct child. If
        // it is an IZoneUnit, its name becomes OwnZone; otherwise OwnZone is "".
        var zoneNode = zoneUnit != default
            ? _root.GetNode(x => x.GetChild(conpositeZoneAccessPoint.ApUnit!.Uid) != default)
            : default;

        byte flags = 0b_0111; // default value
        // Blocking sets bit 4, turning 0b0111 into 0b1_0111.
        if (person.Properties.IsBlocked)
            flags |= 0b_1_0000;

        // With Antipassback on, CheckRules is 2; otherwise it is 0.
        var checkRules = (byte)(person.Properties.Antipassback ? 2 : 0);
        var ownZone = (zoneNode as IZoneUnit)?.GetName() ?? "";
        // An Always timezone maps to 0xFF and a Never timezone to 0x00. Any other timezone uses
        // its linked OuterId cast to byte, and it becomes 0 when no timezone link or no zone
        // access point exists.
        var ownZoneTz = conpositeZoneAccessPoint.AccessPoint != default
            ? conpositeZoneAccessPoint.AccessPoint!.Timezone.IsAlways()
                ? (byte)0xFF
                : conpositeZoneAccessPoint.AccessPoint!.Timezone.IsNever()
                    ? (byte)0x00
                    : (await _repository.GetLink<RubezhTimezoneLink>(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks, x => x.InnerId == conpositeZoneAccessPoint.AccessPoint!.Timezone.Uid, token)) is { } zoneTz 
                        ? (byte)zoneTz.OuterId
                        : (byte)0
            : (byte)0;
            
        // This follows the same rules as the zone timezone, except that an everywhere level yields
        // 0xFF before any timezone is checked.
        var bcpTz = everywhereExist
            ? (byte)0xFF
            : conpositeBcpAccessPoint.AccessPoint == default
                ? (byte)0
                : conpositeBcpAccessPoint.AccessPoint.Timezone.IsAlways()
                    ? (byte)0xFF
                    : conpositeBcpAccessPoint.AccessPoint.Timezone.IsNever()
                        ? (byte)0x00
                        : (await _repository.GetLink<RubezhTimezoneLink>(_rubezhApi.SerialNumber, x => x.RubezhTimezoneLinks, x => x.InnerId == conpositeBcpAccessPoint.AccessPoint.Timezone.Uid, token)) is { } bcpTZ
                            ? (byte)bcpTZ.OuterId
                            : (byte)0;

        // Al1 is the OuterId of the access level link for the first owned level. It is 0 when
        // there is no such level or it has no link.
        var al1 = everywhereExist
            ? 0xFF
            : ownLevels.FirstOrDefault() is { } ownLevel1
              && (await _repository.GetLink<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks, x => x.InnerId == ownLevel1.Uid, token)) is { } firstOrDefault
                ? firstOrDefault.OuterId
                : 0;

        // Al2 follows the same rules for the second owned level, so a person with only one owned
        // level gets Al2 = 0.
        var al2 = everywhereExist
            ? 0xFF
            : ownLevels.Skip(1).FirstOrDefault() is { } ownLevel2
              && (await _repository.GetLink<RubezhAccessLevelLink>(_rubezhApi.SerialNumber, x => x.RubezhAccessLevelLinks, x => x.InnerId == ownLevel2.Uid, token)) is { } secondOrDefault
                ? secondOrDefault.OuterId
                : 0;

        // LifeTime counts seconds since 2000-01-01; for example, an expiry of 2000-01-02 00:00
        // gives 86400. A null expiry, or one before the year 2000, gives 0.
        var lifeTime = person.Properties is { Expired.Year: >= 2000 }
            ? (uint)(person.Properties.Expired.Value - new DateTime(2000, 1, 1)).TotalSeconds
            : 0;

        // Id is the link's OuterId, which ties the panel record to the repository link.
        var p = new RubezhPerson
        {
            Flags = flags,
            Id = link.OuterId,
            CardType = cardType,
            Card = card,
            Pin = pin,
            Al1 = (byte)al1,
            CheckRules = checkRules,
            OwnZone = ownZone,
            LifeTime = lifeTime,
            BcpTz = bcpTz,
            Al2 = (byte)al2,
            OwnZoneTz = ownZoneTz,
            Weight = 99
        };
        return p;
    }
}
