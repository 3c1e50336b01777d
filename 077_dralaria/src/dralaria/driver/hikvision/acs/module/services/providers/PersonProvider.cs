/*
 * Reads the people stored on an access-control device and turns each device user record into a
 * Person model. GetAllPaged does the core work: it pages through the device's user list and maps
 * each UserInfo with AutoMapper, passing the person's identifiers (cards and an optional face
 * picture) and access levels (built from right plan templates and week plans) through the mapping
 * options. Every Find and FindAll overload enumerates that full list and filters it with Probe, so
 * all searching happens in memory. Get instead resolves a uid through the repository link table to
 * the device's own id. The constructor needs the root's device logic to be already set.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using HikSDKWrapper.isapi.models;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.resources;
using dralaria.boilerplate.data.service;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.extensions;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.hikvision.acs.module.services.providers;

internal class PersonProvider : IDataProvider<Person>
{
    private readonly RootNode<IHikvisionApi> _root;
    private readonly IHikvisionRepository _repository;
    private readonly IMapper _mapper;
    private readonly ILogger _logger;
    private readonly IHikvisionApi _api;

    public PersonProvider(RootNode<IHikvisionApi> root, IHikvisionRepository repository, IMapper mapper, ILogger logger)
    {
        _root = root;
        _repository = repository;
        _mapper = mapper;
        _logger = logger;
        // Construction fails unless the root already has device logic, and that instance is kept
        // for every later call.
        _api = _root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ProviderNotInitialized);
    }

    /// <summary>
    /// Scans the device list in its own order and returns the first match, or null once the list
    /// runs out.
    /// </summary>
    public async ValueTask<Person?> Find(Person? probe, CancellationToken token)
    {
        await foreach (var person in GetAll(token))
            if (person.Probe(probe))
                return person;
        return null;
    }

    public async IAsyncEnumerable<Person> FindAll(Person probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var person in GetAll(token))
            if (person.Probe(probe))
                yield return person;
    }

    /// <summary>
    /// A person matching several probes is still yielded only once, and an empty probe array yields
    /// nothing.
    /// </summary>
    public async IAsyncEnumerable<Person> FindAll(Person[] probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var person in GetAll(token))
            if (probe.Any(x => person.Probe(x)))
                yield return person;
    }

    public async IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var people in FindAllPaged(new[] { probe }, token)) yield return people;
    }

    /// <summary>
    /// Each device page is filtered on its own, so a page with no matches still comes back with
    /// empty Items. The new token takes the filtered count but keeps the unfiltered offset and
    /// size, so offsets still point at positions in the device list.
    /// </summary>
    public async IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person[] probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var persons in GetAllPaged(token))
        {
            var items = persons.Items.Where(person => probe.Any(x => person.Probe(x))).ToArray();
            yield return new PagedResponse<Person>
            {
                PageToken = new PageToken(items.Length, persons.PageToken.PageOffset, persons.PageToken.Size),
                Items = items
            };
        }
    }

    public async ValueTask<Person?> Get(string uid, CancellationToken token)
    {
        // The uid is the inner id; the link, scoped to this device's serial number, gives the
        // outer id the device knows the user by.
        var link = await _repository.GetLink<HikPersonLink>(c => c.PeopleLinks, _api.SerialNumber, p => p.InnerId == uid, token);
        if (link == null) return null;

        var personApi = _api.GetPersonApi();
        var getUser = personApi.Get(link.OuterId, token);
        // A failed request throws, while a successful request that returns no data yields null.
        if (!getUser.IsSuccess) throw new CoreException("Response is not successful", CoreError.ProviderNotInitialized);

        return getUser.Data == null
            ? null
            : _mapper.Map<Person>(getUser.Data, opts => 
            {
                // Identifiers and levels are turned into arrays before mapping, so the mapping
                // profile receives finished collections; building them takes further card, face
                // and timezone requests to the device.
                opts.Items["identifiers"] = getIdentifiers(getUser.Data.EmployeeNo, token).ToArray();
                opts.Items["levels"] = getLevels(getUser.Data, token).ToArray();
            });

    }

    public async IAsyncEnumerable<Person> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var persons in GetAllPaged(token))
            foreach (var person in persons.Items)
                yield return person;
    }

    public async IAsyncEnumerable<PagedResponse<Person>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        Func<UserInfo, Person> converter = userInfo => _mapper.Map<Person>(userInfo, opts =>
        {
            opts.Items["identifiers"] = getIdentifiers(userInfo.EmployeeNo, token).ToArray();
            opts.Items["levels"] = getLevels(userInfo, token).ToArray();
        });

        // Returns control to the caller before the synchronous device calls below begin.
        await Task.Yield();
        var personApi = _api.GetPersonApi();
        // The device's total user count becomes the third PageToken value on every page.
        var count = personApi.GetCount(token).Data;
        var index = 0;
        // Each response is one batch from the device. With batches of 30 and 12 people, the tokens
        // are (30, 0, count) and then (12, 30, count).
        foreach (var response in personApi.GetAll(token))
        {
            if (!response.IsSuccess) throw new CoreException("Failed to get people from device", CoreError.RequestFailed);

            var people = response.Data.Select(converter).ToArray();
            yield return new PagedResponse<Person>
            {
                PageToken = new PageToken(people.Length, index, count),
                Items = people
            };
            // Runs only when the consumer asks for the next page, so the offset follows the pages
            // actually handed out.
            index += people.Length;
        }
    }

    private IEnumerable<Level> getLevels(UserInfo userInfo, CancellationToken token)
    {
        var api = _api.GetTimezoneApi();
        // The door units are read once here and reused for every right plan of this user.
        var doors = _root.GetNodes().OfType<IDoorUnit>().ToArray();
        foreach (var rightPlan in userInfo.RightPlan)
        {
            var template = api.GetRightPlanTemplate(rightPlan.PlanTemplateNo, token);
            if (!template.IsSuccess)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get right plan template. EmployeeNo: {employeeNo}. TemplateNo: {templateNo}. Serial: {serial}", nameof(PersonProvider), userInfo.EmployeeNo, rightPlan.PlanTemplateNo, _api.SerialNumber);
                continue;
            }

            // Disabled templates are skipped without logging, unlike failed requests.
            if (!template.Data.Enable) continue;

            var weekPlan = api.GetWeekPlan(template.Data.WeekPlanNo, token);
            if (!weekPlan.IsSuccess)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get week plan. EmployeeNo: {employeeNo}. PlanNo: {planNo}. Serial: {serial}", nameof(PersonProvider), userInfo.EmployeeNo, template.Data.WeekPlanNo, _api.SerialNumber);
                continue;
            }

            var intervals = getWeekPlanItem(weekPlan.Data).ToArray();
            // The timezone is named after the week plan number and has no shift-work intervals.
            var timezone = FactoryExtension.CreateTimezone(string.Empty, 0, template.Data.WeekPlanNo.ToString(), intervals, Array.Empty<TimezoneShiftworkInterval>());
            // First throws if no door unit has the plan's door number, which ends the level
            // enumeration and the mapping of this person.
            var door = doors.First(d => d.Number == rightPlan.DoorNo);
            var accessPoint = FactoryExtension.CreateAccessPoint(door.Uid, door.Name, timezone);

            yield return FactoryExtension.CreateLevel(string.Empty, 0, template.Data.TemplateName, new[] { accessPoint });
        }
    }

    private IEnumerable<IIdentifier> getIdentifiers(string employeeNo, CancellationToken token)
    {
        if (_root.DeviceLogic == null) throw new CoreException("Service is not initialized", CoreError.ProviderNotInitialized);

        var api = _root.DeviceLogic;
        var converter = _root.GetCardConverter();
        var cardApi = api.GetCardApi(converter);
        // The card API may return several responses. A failed one stops reading cards but still
        // lets the face lookup run.
        foreach (var response in cardApi.Get(employeeNo, token))
        {
            if (!response.IsSuccess)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get person cards. EmployeeNo: {employeeNo}. Serial: {serial}", nameof(PersonProvider), employeeNo, api.SerialNumber);
                break;
            }

            for (var i = 0; i < response.Data.Length; i++)
            {
                var card = response.Data[i];
                // Cards the converter cannot turn into an identifier are logged and left out.
                var identifier = converter.Convert(card.CardNo);
                if (identifier == null)
                {
                    _logger.LogError(DriverConsts.LogId, "[{0}] Failed to convert card. CardNo: {cardNo}. Serial: {serial}", nameof(PersonProvider), card.CardNo, api.SerialNumber);
                    continue;
                }

                yield return identifier;
            }
        }

        // The face lookup runs only on devices that report face support.
        if (!api.DeviceAbilities.FaceSupported) yield break;

        var face = api.GetFaceApi().SearchFaceRecord(employeeNo, token);
        if (!face.IsSuccess)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Face search result is not successful. Serial: {serial}", nameof(PersonProvider), api.SerialNumber);
            yield break;
        }

        if (face.Data == null) yield break;

        // The raw face bytes are wrapped as a Picture identifier with empty name fields.
        var picture = new Picture(string.Empty, new BinaryResource(face.Data));
        yield return new Identifier<Picture>(string.Empty, 0, string.Empty, picture);

    }

    private IEnumerable<TimezoneInterval> getWeekPlanItem(UserRightWeekPlanCfg weekPlan)
    {
        // Entries that share the same begin and end time are grouped, so one interval covers every
        // day using that time segment.
        var groups = weekPlan.WeekPlanCfg.GroupBy(x => (Begin: x.TimeSegment.BeginTime, End: x.TimeSegment.EndTime));
        foreach (var group in groups)
        {
            // Each Week value becomes one bit, and the bits are OR'd together. Weeks 1 and 3 give
            // 0b10 | 0b1000 = 10.
            var days = group.Select(g => (ActiveDay)(byte)(1 << (byte)g.Week)).Aggregate((w, d) => w | d);

            var begin = ApiExtensions.TimeToDateTime(group.Key.Begin);
            // If the begin or end time cannot be parsed, the whole group is logged and skipped, so
            // those days get no interval.
            if (!begin.HasValue)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to parse time interval. Begin: {begin}. Serial: {serial}", nameof(PersonProvider), group.Key.Begin, _api.SerialNumber);
                continue;
            }

            var end = ApiExtensions.TimeToDateTime(group.Key.End);
            if (!end.HasValue)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to parse time interval. End: {end}. Serial: {serial}", nameof(PersonProvider), group.Key.End, _api.SerialNumber);
                continue;
            }

            yield return new TimezoneInterval(string.Empty, string.Empty, days, begin.Value, end.Value);
        }
    }
}
