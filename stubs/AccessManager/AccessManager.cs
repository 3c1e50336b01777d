// Stand-in for the Ixraren host's access manager: the Ixraren.Am services that the driver's
// access-manager clients call (people, departments, levels, timezones, photos, biometrics,
// property schemes, passages, health and the data updates), keeping what they are sent in memory and
// answering from it; an update replaces a record's fields and adds the links it lacks. Lists answer
// the records that pass the request's filters. Host: services.AddAccessManager() and
// endpoints.MapAccessManager(); AccessManagerStore.Load fills it from a file at start.
using System.Collections.Concurrent;
using System.Text.Json;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Ixraren.Am;
using Ixraren.Am.Dynamic;
using Ixraren.Am.Internal;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Update = Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update;

namespace AccessManager;

/// <summary>
/// What the access manager holds. Every change is recorded as one data update, which each
/// driver (by the uuid it asks with) reads once.
/// </summary>
public class AccessManagerStore
{
    public ConcurrentDictionary<string, PersonDescriptor> People { get; } = new();
    public ConcurrentDictionary<string, DepartmentDescriptor> Departments { get; } = new();
    public ConcurrentDictionary<string, AccessLevelDescriptor> Levels { get; } = new();
    public ConcurrentDictionary<string, TimezoneDescriptor> Timezones { get; } = new();
    public ConcurrentDictionary<string, BiometricDescriptor> Biometrics { get; } = new();
    public ConcurrentDictionary<string, List<PropertyDescriptor>> PropertySchemes { get; } = new();
    public ConcurrentQueue<PassageRequest.Types.PassageLog> Passages { get; } = new();
    private readonly List<Update> _updates = [];
    private readonly Dictionary<string, int> _read = [];

    /// <summary>
    /// The updates of one change share its transaction hash.
    /// </summary>
    public void Record(params Update[] updates)
    {
        var hash = Guid.NewGuid().ToString("N");
        lock (_updates)
            foreach (var update in updates)
            {
                update.TransactionHash = hash;
                _updates.Add(update);
            }
    }

    public Update[] ReadUpdates(string uuid)
    {
        lock (_updates)
        {
            var from = _read.GetValueOrDefault(uuid);
            _read[uuid] = _updates.Count;
            return _updates.Skip(from).ToArray();
        }
    }

    /// <summary>
    /// One page by the request's token of the records that pass the filter; the answer's Size is their count.
    /// </summary>
    public static (Ixraren.Am.PageToken Token, IEnumerable<T> Items) Page<T>(ConcurrentDictionary<string, T> items, Ixraren.Am.PageToken? token, Func<T, bool>? passes = null)
    {
        var all = items.OrderBy(x => x.Key).Select(x => x.Value).Where(passes ?? (_ => true)).ToList();
        var size = token is { PageSize: > 0 } ? token.PageSize : all.Count;
        var offset = token?.PageOffset ?? 0;
        return (new Ixraren.Am.PageToken { PageSize = size, PageOffset = offset, Size = all.Count }, all.Skip(offset).Take(size));
    }

    /// <summary>
    /// Stores a descriptor under its id (a new id when it has none) and records the change.
    /// </summary>
    internal T Put<T>(ConcurrentDictionary<string, T> items, T item, Func<T, string> id, Action<T> setId, Func<T?, T, Update[]> update) where T : class
    {
        if (string.IsNullOrEmpty(id(item))) setId(item);
        items.TryGetValue(id(item), out var old);
        items[id(item)] = item;
        Record(update(old, item));
        return item;
    }

    /// <summary>
    /// Updates a stored descriptor by an update packet: the packet's fields replace those of the same
    /// name, and the links it adds that the record lacks are added; the change is recorded.
    /// </summary>
    internal T Update<T>(ConcurrentDictionary<string, T> items, string id, IMessage fields, IMessage? added, Func<T, T, Update> update) where T : class, IMessage<T>
    {
        var old = Found(items.GetValueOrDefault(id), id);
        var item = old.Clone();
        foreach (var (field, target) in same(fields, item))
            if (!field.IsRepeated)
                target.Accessor.SetValue(item, field.Accessor.GetValue(fields));
            else if (target.IsRepeated)
            {
                var list = (System.Collections.IList)target.Accessor.GetValue(item);
                list.Clear();
                foreach (var value in (System.Collections.IList)field.Accessor.GetValue(fields)) list.Add(value);
            }
        foreach (var (field, target) in added is null ? [] : same(added, item))
            if (field.IsRepeated && target.IsRepeated)
            {
                var list = (System.Collections.IList)target.Accessor.GetValue(item);
                foreach (var value in (System.Collections.IList)field.Accessor.GetValue(added))
                    if (!list.Contains(value)) list.Add(value);
            }
            else if (!field.IsRepeated && field.Accessor.GetValue(added!) is { } value)
                target.Accessor.SetValue(item, value);
        items[id] = item;
        Record(update(old, item));
        return item;
    }

    /// <summary>
    /// The fields of a packet's message and the record's fields of the same name and type.
    /// </summary>
    private static IEnumerable<(FieldDescriptor, FieldDescriptor)> same(IMessage from, IMessage to)
        => from.Descriptor.Fields.InDeclarationOrder()
            .Select(f => (f, to.Descriptor.FindFieldByName(f.Name)))
            .Where(x => x.Item2 is not null && x.f.FieldType == x.Item2.FieldType
                && (x.f.FieldType != FieldType.Message || x.f.MessageType.FullName == x.Item2.MessageType.FullName));

    /// <summary>
    /// Whether a record passes a group filter: each constraint holds on the record's field that its id names, a
    /// string as its comparator says (the whole value matches, contains, starts or ends with the constraint's), a
    /// number equal to, less or more than the constraint's.
    /// </summary>
    public static bool Passes(IMessage item, GroupFilter? filter)
    {
        object? field(string id) => item.Descriptor.FindFieldByName(id)?.Accessor.GetValue(item);
        return filter is null || filter.FilterConstraint.All(c =>
            (c.StringGroup?.And ?? []).All(x => field(x.Id) is string value && x.Comparator switch
            {
                FieldStringComparator.Contains => value.Contains(x.Value),
                FieldStringComparator.StartsWith => value.StartsWith(x.Value),
                FieldStringComparator.EndsWith => value.EndsWith(x.Value),
                _ => value == x.Value
            })
            && (c.NumericGroup?.And ?? []).All(x => field(x.Id) is (int or long) and var number && Convert.ToInt64(number) is var value && x.Comparator switch
            {
                FieldNumericComparator.Less => value < x.IntValue,
                FieldNumericComparator.More => value > x.IntValue,
                _ => value == x.IntValue
            }));
    }

    internal T? Delete<T>(ConcurrentDictionary<string, T> items, string id, Func<T, Update> update) where T : class
    {
        if (!items.TryRemove(id, out var old)) return null;
        Record(update(old));
        return old;
    }

    internal static T Found<T>(T? item, string id) where T : class
        => item ?? throw new RpcException(new Status(StatusCode.NotFound, id));

    /// <summary>
    /// What the access manager holds at start: a JSON file of "timezones", "departments", "levels" and
    /// "people", each in its descriptor's JSON form. An access point's timezone and a person's level
    /// named by id alone are given the whole one the file holds, as the access manager sends them.
    /// </summary>
    public void Load(string path)
    {
        var file = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
        IEnumerable<T> read<T>(string name) where T : IMessage, new() => file.TryGetProperty(name, out var items)
            ? items.EnumerateArray().Select(x => JsonParser.Default.Parse<T>(x.GetRawText())).ToList() : [];
        foreach (var timezone in read<TimezoneDescriptor>("timezones"))
            Timezones[timezone.Id] = timezone;
        foreach (var department in read<DepartmentDescriptor>("departments"))
            Departments[department.Id] = department;
        foreach (var level in read<AccessLevelDescriptor>("levels"))
        {
            foreach (var point in level.AccessPoints)
            {
                point.AccessLevelId = level.Id;
                point.Timezone = Timezones.GetValueOrDefault(point.Timezone?.Id ?? "") ?? point.Timezone;
            }
            Levels[level.Id] = level;
        }
        foreach (var person in read<PersonDescriptor>("people"))
        {
            var levels = person.AccessLevels.Select(l => Levels.GetValueOrDefault(l.Id) ?? l).ToList();
            person.AccessLevels.Clear();
            person.AccessLevels.Add(levels);
            foreach (var card in person.Identifiers)
                card.PersonId = person.Id;
            People[person.Id] = person;
        }
    }

    /// <summary>
    /// What the store holds, a line each: people with their cards and levels, levels with the units
    /// they open and when, timezones with their weekly intervals, departments.
    /// </summary>
    public IEnumerable<string> Holds()
    {
        static string time(Google.Type.TimeOfDay? t) => $"{t?.Hours:D2}:{t?.Minutes:D2}";
        static IEnumerable<T> sorted<T>(ConcurrentDictionary<string, T> items) => items.OrderBy(x => x.Key).Select(x => x.Value);
        return
        [
            .. sorted(People).Select(p => $"person {p.Id} {p.Name} {p.Surname}{(p.Blocked ? " (blocked)" : "")}: cards ["
                + string.Join(", ", p.Identifiers.Select(i => i.Identifier?.Code)) + "], levels [" + string.Join(", ", p.AccessLevels.Select(l => l.Id)) + "]"),
            .. sorted(Levels).Select(l => $"level {l.Id} {l.Name}: " + string.Join(", ", l.AccessPoints.Select(a => $"{a.UnitUid} ({a.Timezone?.Id})"))),
            .. sorted(Timezones).Select(t => $"timezone {t.Id} {t.Name}: "
                + string.Join(", ", t.WeeklySchedule?.Intervals.Select(i => $"{time(i.StartedAt)}-{time(i.EndedAt)} days {i.DailyMask}") ?? [])),
            .. sorted(Departments).Select(d => $"department {d.Id} {d.Name}")
        ];
    }
}

public class PeopleService(AccessManagerStore store) : PeopleManagement.PeopleManagementBase
{
    public override Task<ListPeopleResponse> ListPeople(ListPeopleRequest request, ServerCallContext context)
    {
        var (token, items) = AccessManagerStore.Page(store.People, request.Token, x => AccessManagerStore.Passes(x, request.GroupFilter)
            && (request.IdentifierFilter.Count == 0 || request.IdentifierFilter.Any(f => x.Identifiers.Any(i => carries(i, f))))
            && (request.AccessLevelFilter.Count == 0 || request.AccessLevelFilter.Any(f => x.AccessLevels.Any(l => opens(store.Levels.GetValueOrDefault(l.Id) ?? l, f)))));
        // Listed without photos when asked so; HasPhoto still tells that one is there.
        if (request.Includes is { IncludePhoto: false })
            items = items.Select(x => { var person = x.Clone(); person.HasPhoto = x.Photo is not null; person.Photo = null; return person; });
        return Task.FromResult(new ListPeopleResponse { Token = token, People = { items } });
    }

    /// <summary>
    /// A card passes an identifier filter by its id or its code.
    /// </summary>
    private static bool carries(IdentifierDescriptor card, ListPeopleRequest.Types.PersonIdentifierFilter filter) => filter.IdentifierFilterCase switch
    {
        ListPeopleRequest.Types.PersonIdentifierFilter.IdentifierFilterOneofCase.Id => card.Id == filter.Id,
        ListPeopleRequest.Types.PersonIdentifierFilter.IdentifierFilterOneofCase.Identifier => card.Identifier?.Code == filter.Identifier,
        _ => false
    };

    /// <summary>
    /// A level, as the access manager holds it now, passes an access-level filter by its id, its name or a unit
    /// that one of its access points names, or one above it (086 asks by its devices for the people of their doors).
    /// </summary>
    private static bool opens(AccessLevelDescriptor level, ListPeopleRequest.Types.PersonAccessLevelFilter filter) => filter.AccessLevelFilterCase switch
    {
        ListPeopleRequest.Types.PersonAccessLevelFilter.AccessLevelFilterOneofCase.Id => level.Id == filter.Id,
        ListPeopleRequest.Types.PersonAccessLevelFilter.AccessLevelFilterOneofCase.Name => level.Name == filter.Name,
        ListPeopleRequest.Types.PersonAccessLevelFilter.AccessLevelFilterOneofCase.UnitUid => level.AccessPoints.Any(a => a.UnitUid == filter.UnitUid || a.UnitUid.StartsWith(filter.UnitUid + "/")),
        _ => false
    };

    public override Task<GetPersonResponse> GetPeople(GetPersonRequest request, ServerCallContext context)
        => Task.FromResult(new GetPersonResponse { Person = AccessManagerStore.Found(store.People.GetValueOrDefault(request.Id), request.Id) });

    public override Task<CreatePeopleResponse> CreatePeople(CreatePeopleRequest request, ServerCallContext context)
        => Task.FromResult(new CreatePeopleResponse { Person = store.Put(store.People, request.Person, x => x.Id, x => x.Id = Guid.NewGuid().ToString(),
            // A person comes with the links to its access levels, in one transaction.
            (o, n) => [new Update { Person = new PersonUpdate { OldOne = o, NewOne = n } },
                .. o is null ? n.AccessLevels.Select(l => new Update { PersonLevel = new LinkPersonLevelUpdate { NewOne = new() { PersonId = n.Id, AccessLevelId = l.Id } } }) : []]) });

    public override Task<UpdatePeopleResponse> UpdatePeople(UpdatePeopleRequest request, ServerCallContext context)
        => Task.FromResult(new UpdatePeopleResponse { People = { request.PersonPackets.Select(p => store.Update(store.People, p.Person.Id, p.Person, p.Added,
            (o, n) => new Update { Person = new PersonUpdate { OldOne = o, NewOne = n } })) } });

    public override Task<DeletePeopleResponse> DeletePeople(DeletePeopleRequest request, ServerCallContext context)
        => Task.FromResult(new DeletePeopleResponse { People = { request.Ids.Select(id => store.Delete(store.People, id,
            o => new Update { Person = new PersonUpdate { OldOne = o } })).OfType<PersonDescriptor>() } });
}

public class DepartmentsService(AccessManagerStore store) : DepartmentManagement.DepartmentManagementBase
{
    public override Task<ListDepartmentsResponse> ListDepartments(ListDepartmentsRequest request, ServerCallContext context)
    {
        var (token, items) = AccessManagerStore.Page(store.Departments, request.Token, x => AccessManagerStore.Passes(x, request.GroupFilter));
        return Task.FromResult(new ListDepartmentsResponse { Token = token, Departments = { items } });
    }

    public override Task<GetDepartmentsResponse> GetDepartments(GetDepartmentsRequest request, ServerCallContext context)
        => Task.FromResult(new GetDepartmentsResponse { Department = AccessManagerStore.Found(store.Departments.GetValueOrDefault(request.Id), request.Id) });

    public override Task<CreateDepartmentsResponse> CreateDepartments(CreateDepartmentsRequest request, ServerCallContext context)
        => Task.FromResult(new CreateDepartmentsResponse { Department = store.Put(store.Departments, request.Department, x => x.Id, x => x.Id = Guid.NewGuid().ToString(),
            (o, n) => [new Update { Department = new DepartmentUpdate { OldOne = o, NewOne = n } }]) });

    public override Task<UpdateDepartmentsResponse> UpdateDepartments(UpdateDepartmentsRequest request, ServerCallContext context)
        => Task.FromResult(new UpdateDepartmentsResponse { Departments = { request.DepartmentPackets.Select(p => store.Update(store.Departments, p.Department.Id, p.Department, p.Added,
            (o, n) => new Update { Department = new DepartmentUpdate { OldOne = o, NewOne = n } })) } });

    public override Task<DeleteDepartmentsResponse> DeleteDepartments(DeleteDepartmentsRequest request, ServerCallContext context)
        => Task.FromResult(new DeleteDepartmentsResponse { Departments = { request.Ids.Select(id => store.Delete(store.Departments, id,
            o => new Update { Department = new DepartmentUpdate { OldOne = o } })).OfType<DepartmentDescriptor>() } });
}

public class LevelsService(AccessManagerStore store) : LevelsManagement.LevelsManagementBase
{
    public override Task<ListLevelsResponse> ListLevels(ListLevelsRequest request, ServerCallContext context)
    {
        var (token, items) = AccessManagerStore.Page(store.Levels, request.Token, x => AccessManagerStore.Passes(x, request.GroupFilter));
        return Task.FromResult(new ListLevelsResponse { Token = token, Levels = { items } });
    }

    public override Task<GetLevelsResponse> GetLevels(GetLevelRequest request, ServerCallContext context)
        => Task.FromResult(new GetLevelsResponse { AccessLevel = AccessManagerStore.Found(store.Levels.GetValueOrDefault(request.Id), request.Id) });

    public override Task<CreateLevelsResponse> CreateLevels(CreateLevelRequest request, ServerCallContext context)
        => Task.FromResult(new CreateLevelsResponse { AccessLevel = store.Put(store.Levels, request.AccessLevel, x => x.Id,
            x => { x.Id = Guid.NewGuid().ToString(); foreach (var point in x.AccessPoints) point.AccessLevelId = x.Id; },
            (o, n) => [new Update { AccessLevel = new AccessLevelUpdate { OldOne = o, NewOne = n } }]) });

    public override Task<UpdateLevelsResponse> UpdateLevels(UpdateLevelsRequest request, ServerCallContext context)
        => Task.FromResult(new UpdateLevelsResponse { AccessLevels = { request.AccessLevelsPackets.Select(p => store.Update(store.Levels, p.AccessLevel.Id, p.AccessLevel, p.Added,
            (o, n) => new Update { AccessLevel = new AccessLevelUpdate { OldOne = o, NewOne = n } })) } });

    public override Task<DeleteLevelsResponse> DeleteLevels(DeleteLevelsRequest request, ServerCallContext context)
        => Task.FromResult(new DeleteLevelsResponse { Levels = { request.Ids.Select(id => store.Delete(store.Levels, id,
            o => new Update { AccessLevel = new AccessLevelUpdate { OldOne = o } })).OfType<AccessLevelDescriptor>() } });
}

public class TimezonesService(AccessManagerStore store) : TimezonesManagement.TimezonesManagementBase
{
    public override Task<ListTimezonesResponse> ListTimezones(ListTimezonesRequest request, ServerCallContext context)
    {
        var (token, items) = AccessManagerStore.Page(store.Timezones, request.Token, x => AccessManagerStore.Passes(x, request.GroupFilter));
        return Task.FromResult(new ListTimezonesResponse { Token = token, Timezones = { items } });
    }

    public override Task<GetTimezoneResponse> GetTimezone(GetTimezoneRequest request, ServerCallContext context)
        => Task.FromResult(new GetTimezoneResponse { Timezone = AccessManagerStore.Found(store.Timezones.GetValueOrDefault(request.Id), request.Id) });

    public override Task<CreateTimezoneResponse> CreateTimezone(CreateTimezoneRequest request, ServerCallContext context)
    {
        store.Put(store.Timezones, request.Timezone, x => x.Id, x => x.Id = Guid.NewGuid().ToString(),
            (o, n) => [new Update { Timezone = new TimezoneUpdate { OldOne = o, NewOne = n } }]);
        return Task.FromResult(new CreateTimezoneResponse());
    }

    public override Task<UpdateTimezonesResponse> UpdateTimezones(UpdateTimezonesRequest request, ServerCallContext context)
    {
        foreach (var p in request.TimezonePackets)
            store.Update(store.Timezones, p.Timezone.Id, p.Timezone, p.Added, (o, n) => new Update { Timezone = new TimezoneUpdate { OldOne = o, NewOne = n } });
        return Task.FromResult(new UpdateTimezonesResponse());
    }
}

public class BiometricsService(AccessManagerStore store) : BiometricsManagement.BiometricsManagementBase
{
    public override Task<GetPersonBiometricResponse> GetPersonBiometric(GetPersonBiometricRequest request, ServerCallContext context)
        => Task.FromResult(new GetPersonBiometricResponse { Biometric = AccessManagerStore.Found(store.Biometrics.Values.FirstOrDefault(x => x.PersonId == request.PersonId)
            ?? store.People.GetValueOrDefault(request.PersonId)?.Biometrics.FirstOrDefault(), request.PersonId) });

    public override Task<CreateBiometricResponse> CreateBiometric(CreateBiometricRequest request, ServerCallContext context)
        => Task.FromResult(new CreateBiometricResponse { Biometric = store.Put(store.Biometrics, request.Biometric, x => x.Id, x => x.Id = Guid.NewGuid().ToString(),
            (o, n) => [new Update { Biometric = new BiometricUpdate { OldOne = o, NewOne = n } }]) });
}

/// <summary>
/// The photo a person was sent with.
/// </summary>
public class PhotosService(AccessManagerStore store) : PhotosManagement.PhotosManagementBase
{
    public override Task<PhotoAttachmentResponse> GetPersonPhoto(PersonAttachmentRequest request, ServerCallContext context)
        => Task.FromResult(new PhotoAttachmentResponse { Photo = AccessManagerStore.Found(store.People.GetValueOrDefault(request.Id)?.Photo, request.Id) });
}

/// <summary>
/// Person and department property schemes, replaced whole by each update and listed by page.
/// </summary>
public class PropertySchemesService(AccessManagerStore store) : PropertiesSchemeManagement.PropertiesSchemeManagementBase
{
    private Task<ListPropertySchemeResponse> list(string entry, ListPropertySchemeRequest request)
    {
        var all = store.PropertySchemes.GetValueOrDefault(entry) ?? [];
        var (token, items) = AccessManagerStore.Page(new ConcurrentDictionary<string, PropertyDescriptor>(all.Select((x, i) => KeyValuePair.Create(i.ToString("D6"), x))), request.Token);
        return Task.FromResult(new ListPropertySchemeResponse { Token = token, Properties = { items } });
    }

    private Task<UpdatePropertySchemeResponse> update(string entry, UpdatePropertySchemeRequest request)
    {
        store.PropertySchemes[entry] = request.Properties.ToList();
        return Task.FromResult(new UpdatePropertySchemeResponse());
    }

    public override Task<ListPropertySchemeResponse> ListPersonPropertySchemes(ListPropertySchemeRequest request, ServerCallContext context) => list("person", request);
    public override Task<ListPropertySchemeResponse> ListDepartmentPropertySchemes(ListPropertySchemeRequest request, ServerCallContext context) => list("department", request);
    public override Task<UpdatePropertySchemeResponse> UpdatePersonPropertySchemes(UpdatePropertySchemeRequest request, ServerCallContext context) => update("person", request);
    public override Task<UpdatePropertySchemeResponse> UpdateDepartmentPropertySchemes(UpdatePropertySchemeRequest request, ServerCallContext context) => update("department", request);
}

public class PassageService(AccessManagerStore store) : Passage.PassageBase
{
    public override Task<PassageResponse> Pass(PassageRequest request, ServerCallContext context)
    {
        var response = new PassageResponse();
        foreach (var passage in request.Passages)
        {
            store.Passages.Enqueue(passage);
            response.Uuids.Add(Guid.NewGuid().ToString());
        }
        return Task.FromResult(response);
    }
}

public class HealthService : Health.HealthBase
{
    public override Task<HealthCheckResponse> Check(HealthCheckRequest request, ServerCallContext context)
        => Task.FromResult(new HealthCheckResponse { Status = HealthCheckResponse.Types.ServingStatus.Serving });
}

public class DataUpdatesService(AccessManagerStore store) : DataUpdates.DataUpdatesBase
{
    public override Task<ListUpdatesResponse> ListUpdates(ListUpdatesRequest request, ServerCallContext context)
    {
        var updates = store.ReadUpdates(request.Uuid);
        return Task.FromResult(new ListUpdatesResponse
        {
            Updates = { updates },
            Token = new ResponseChangesToken { RequestedSize = request.Token?.PageSize ?? 0, ActualSize = updates.Length }
        });
    }
}

public static class AccessManagerEndpoints
{
    public static IServiceCollection AddAccessManager(this IServiceCollection services)
        => services.AddSingleton<AccessManagerStore>();

    public static IEndpointRouteBuilder MapAccessManager(this IEndpointRouteBuilder endpoints)
    {
        endpoints.MapGrpcService<PeopleService>();
        endpoints.MapGrpcService<DepartmentsService>();
        endpoints.MapGrpcService<LevelsService>();
        endpoints.MapGrpcService<TimezonesService>();
        endpoints.MapGrpcService<BiometricsService>();
        endpoints.MapGrpcService<PhotosService>();
        endpoints.MapGrpcService<PropertySchemesService>();
        endpoints.MapGrpcService<PassageService>();
        endpoints.MapGrpcService<HealthService>();
        endpoints.MapGrpcService<DataUpdatesService>();
        return endpoints;
    }
}
