// Stand-in for the Brivimex storage service, written from what 117's clients send and read: the
// territory manager (territories and their groups) and the subject manager (people and the
// identifiers given to them) answer on the SDK's local endpoints from the SQLite store. Only the
// commands that the jobs and the Brivimex MQTT driver call are served; a subject type is known by
// its id alone, which stands for its title too. Territories are made by the
// storage itself when access points are registered; here TerritoryAdd stands for that.
using Brivimex.AccessControl;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject;
using Brivimex.Segment.Service.Storage.Subject.Commands;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Subject.Validation;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;
using Brivimex.Segment.Service.Storage.Territory;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Segment.Service.Storage.Territory.Validation;
using Brivimex.Service;
using Brivimex.Territory;
using FluentValidation;

namespace Brivimex.Segment.Service.Storage.StandIn;

public sealed class StorageService(IServiceContext context, StorageServiceConfiguration configuration) : IAsyncDisposable
{
    private readonly Store _store = new(configuration.DatabaseConnectionString ?? "Data Source=:memory:");
    private readonly List<LocalEndpoint> _endpoints = new();

    public async Task Start()
    {
        var territories = await Endpoint(TerritoryManagerAPI.Signature, TerritoryManagerAPI.Name);
        await Serve<TerritoriesListArguments, TerritoriesListResponse>(territories, TerritoriesList);
        await Serve<TerritoriesGetArguments, TerritoriesGetResponse>(territories, arguments => new(arguments.IDs.Select(_store.Get<TerritoryDto>).OfType<TerritoryDto>()));
        await Serve<TerritoriesModifyArguments, TerritoriesModifyResponse>(territories, TerritoriesModify);
        await Serve<TerritoriesDeleteArguments, TerritoriesDeleteResponse>(territories, arguments => new(arguments.IDs.Select(Found<TerritoryDto>).ToList().Where(x => _store.Delete<TerritoryDto>(x.Id))));
        await Serve<TerritoryGroupsAddArguments, TerritoryGroupsAddResponse>(territories, TerritoryGroupsAdd);
        await Serve<TerritoryGroupsListArguments, TerritoryGroupsListResponse>(territories, TerritoryGroupsList);
        await Serve<TerritoryGroupsModifyArguments, TerritoryGroupsModifyResponse>(territories, TerritoryGroupsModify);
        await Serve<TerritoryGroupsDeleteArguments, TerritoryGroupsDeleteResponse>(territories, TerritoryGroupsDelete);
        await Serve<TerritoriesAddToGroupsArguments, TerritoriesAddToGroupsResponse>(territories, TerritoriesAddToGroups);
        await Serve<TerritoriesGetByGroupsIdsArguments, TerritoriesGetByGroupsIdsResponse>(territories, arguments => new(_store.All<TerritoryDto>().Where(x => x.ParentGroups.EmptyIfNull().Any(g => arguments.IDs.Contains(g.Id)))));

        var subjects = await Endpoint(SubjectAPI.Signature, SubjectAPI.Name);
        await Serve<SubjectsAddArguments, SubjectsAddResponse>(subjects, SubjectsAdd);
        await Serve<SubjectsGetArguments, SubjectsGetResponse>(subjects, arguments => new(arguments.IDs.Select(_store.Get<SubjectDto>).OfType<SubjectDto>()));
        await Serve<SubjectsIdentifiersAddArguments, SubjectsIdentifiersAddResponse>(subjects, SubjectsIdentifiersAdd);
        await Serve<SubjectsIdentifiersGetArguments, SubjectsIdentifiersGetResponse>(subjects, arguments => new(_store.All<SubjectIdentifierDto>().Where(x => arguments.IDs.Contains(x.Subject.Id))));
        await Serve<SubjectsGetByIdentifiersCodesArguments, SubjectsGetByIdentifiersCodesResponse>(subjects, arguments =>
            new(_store.All<SubjectIdentifierDto>().Where(x => arguments.Keys.Any(code => new IdentifierCode(code) == x.Code)).Select(x => Found<SubjectDto>(x.Subject.Id)).DistinctBy(x => x.Id)));
    }

    /// <summary>
    /// A territory as the storage makes one for a registered access point.
    /// </summary>
    public TerritoryDto TerritoryAdd(string title)
    {
        var territory = new TerritoryDto { Id = Guid.NewGuid().ToString(), Title = title, ParentGroups = new() };
        _store.Put(territory.Id, territory);
        return territory;
    }

    private TerritoriesListResponse TerritoriesList(TerritoriesListArguments arguments)
    {
        var all = _store.All<TerritoryDto>();
        var page = arguments.Pagination is { PageSize: > 0 } pagination ? all.Skip(pagination.Skip).Take(pagination.Limit) : all;
        return new(page.Select(x => new TerritoryDigestDto { Id = x.Id, Title = x.Title }), all.Count, arguments.Pagination);
    }

    private TerritoriesModifyResponse TerritoriesModify(TerritoriesModifyArguments arguments)
    {
        var old = arguments.Items.Select(x => Found<TerritoryDto>(x.Id)).ToList();
        var current = old.Zip(arguments.Items, (territory, change) => new TerritoryDto
        {
            Id = territory.Id,
            Title = change.Title.HasValue ? change.Title.Value : territory.Title,
            Description = change.Description.HasValue ? change.Description.Value : territory.Description,
            Rules = change.Rules.HasValue ? change.Rules.Value : territory.Rules,
            ParentGroups = change.ParentGroups.HasValue ? change.ParentGroups.Value.Select(x => Digest(Found<TerritoryGroupDto>(x.ID))).ToList() : territory.ParentGroups,
        }).ToList();
        current.ForEach(x => _store.Put(x.Id, x));
        return new(current, old);
    }

    private TerritoryGroupsAddResponse TerritoryGroupsAdd(TerritoryGroupsAddArguments arguments)
    {
        new TerritoryGroupsAddArgumentsValidator().ValidateAndThrow(arguments);
        var groups = arguments.Items.Select(x => new TerritoryGroupDto
        {
            Id = Guid.NewGuid().ToString(), Title = x.Title, Description = x.Description,
            ParentGroup = x.ParentGroup?.ID is { } parent ? Digest(Found<TerritoryGroupDto>(parent)) : null,
        }).ToList();
        groups.ForEach(x => _store.Put(x.Id, x));
        return new(groups);
    }

    private TerritoryGroupsListResponse TerritoryGroupsList(TerritoryGroupsListArguments arguments)
    {
        var all = _store.All<TerritoryGroupDto>();
        var page = arguments.Pagination is { PageSize: > 0 } pagination ? all.Skip(pagination.Skip).Take(pagination.Limit) : all;
        return new(page.Select(Digest), all.Count, arguments.Pagination);
    }

    private TerritoryGroupsModifyResponse TerritoryGroupsModify(TerritoryGroupsModifyArguments arguments)
    {
        new TerritoryGroupsModifyArgumentsValidator().ValidateAndThrow(arguments);
        var old = arguments.Items.Select(x => Found<TerritoryGroupDto>(x.Id)).ToList();
        var current = old.Zip(arguments.Items, (group, change) => new TerritoryGroupDto
        {
            Id = group.Id,
            Title = change.Title.HasValue ? change.Title.Value : group.Title,
            Description = change.Description.HasValue ? change.Description.Value : group.Description,
            ParentGroup = !change.ParentGroup.HasValue ? group.ParentGroup : change.ParentGroup.Value?.ID is { } parent ? Digest(Found<TerritoryGroupDto>(parent)) : null,
        }).ToList();
        current.ForEach(x => _store.Put(x.Id, x));
        foreach (var territory in _store.All<TerritoryDto>().Where(x => x.ParentGroups.EmptyIfNull().Any(g => current.Any(c => c.Id == g.Id))))
        {
            territory.ParentGroups = territory.ParentGroups!.Select(g => current.Find(c => c.Id == g.Id) is { } changed ? Digest(changed) : g).ToList();
            _store.Put(territory.Id, territory);
        }
        return new(current, old);
    }

    private TerritoryGroupsDeleteResponse TerritoryGroupsDelete(TerritoryGroupsDeleteArguments arguments)
    {
        var groups = arguments.IDs.Select(Found<TerritoryGroupDto>).ToList();
        foreach (var territory in _store.All<TerritoryDto>().Where(x => x.ParentGroups.EmptyIfNull().Any(g => arguments.IDs.Contains(g.Id))))
        {
            territory.ParentGroups!.RemoveAll(g => arguments.IDs.Contains(g.Id));
            _store.Put(territory.Id, territory);
        }
        groups.ForEach(x => _store.Delete<TerritoryGroupDto>(x.Id));
        return new(groups);
    }

    private TerritoriesAddToGroupsResponse TerritoriesAddToGroups(TerritoriesAddToGroupsArguments arguments)
    {
        var result = new List<TerritoryGroupWithChildrenDto>();
        foreach (var item in arguments.Items)
        {
            var group = Digest(Found<TerritoryGroupDto>(item.GroupId));
            var territories = item.IDs.Select(Found<TerritoryDto>).ToList();
            foreach (var territory in territories.Where(x => x.ParentGroups.EmptyIfNull().All(g => g.Id != group.Id)))
            {
                (territory.ParentGroups ??= new()).Add(group);
                _store.Put(territory.Id, territory);
            }
            result.Add(new TerritoryGroupWithChildrenDto
            {
                Id = group.Id, Title = group.Title, ParentGroupId = group.ParentGroupId,
                Territories = _store.All<TerritoryDto>().Where(x => x.ParentGroups.EmptyIfNull().Any(g => g.Id == group.Id)).Select(x => new TerritoryDigestDto { Id = x.Id, Title = x.Title }).ToList(),
            });
        }
        return new(result);
    }

    private SubjectsAddResponse SubjectsAdd(SubjectsAddArguments arguments)
    {
        new SubjectsAddArgumentsValidator().ValidateAndThrow(arguments);
        var subjects = arguments.Items.Select(x => new SubjectDto
        {
            Id = Guid.NewGuid().ToString(), Title = x.Title, Type = new SubjectTypeDigestDto { Id = x.Type.ID, Title = x.Type.ID }, IsActive = x.IsActive,
            Department = x.Department, AccessGroups = x.AccessGroups, OwnerOfTerritories = x.OwnerOfTerritories, Identifiers = new(),
        }).ToList();
        foreach (var (subject, item) in subjects.Zip(arguments.Items))
        {
            _store.Put(subject.Id, subject);
            Assign(item.Identifiers.EmptyIfNull().Select(x => new IdentifierAddDto { Code = x.Code, Type = x.Type, Title = x.Title, Data = x.Data, Subject = new() { Id = subject.Id } }));
        }
        return new(subjects.Select(x => Found<SubjectDto>(x.Id)));
    }

    private SubjectsIdentifiersAddResponse SubjectsIdentifiersAdd(SubjectsIdentifiersAddArguments arguments) => new(Assign(arguments.Items));

    /// <summary>
    /// Gives each identifier to its subject; a code that another identifier of its type already
    /// holds is refused, as the subject validators refuse it within one request.
    /// </summary>
    private List<SubjectIdentifierDto> Assign(IEnumerable<IdentifierAddDto> items)
    {
        var assigned = new List<SubjectIdentifierDto>();
        foreach (var item in items)
        {
            var subject = Found<SubjectDto>(item.Subject.Id);
            if (_store.All<SubjectIdentifierDto>().Any(x => x.Type == item.Type && x.Code == item.Code))
                throw new StorageException($"identifier {item.Code} of type {item.Type} is already given");
            var identifier = new SubjectIdentifierDto
            {
                Id = Guid.NewGuid().ToString(), Code = item.Code, Type = item.Type, Title = item.Title, ValidationInterval = item.ValidationInterval,
                IdentifierAccessGroups = item.IdentifierAccessGroups, Data = item.Data, Subject = new() { Id = subject.Id, Title = subject.Title, IsActive = subject.IsActive },
            };
            _store.Put(identifier.Id, identifier);
            (subject.Identifiers ??= new()).Add(new IdentifierDto { Id = identifier.Id, Code = identifier.Code, Type = identifier.Type, Title = identifier.Title, ValidationInterval = identifier.ValidationInterval, IdentifierAccessGroups = identifier.IdentifierAccessGroups, Data = identifier.Data });
            _store.Put(subject.Id, subject);
            assigned.Add(identifier);
        }
        return assigned;
    }

    private T Found<T>(string id) where T : class => _store.Get<T>(id) ?? throw new StorageException($"{typeof(T).Name} {id} is not found");

    private static TerritoryGroupDigestDto Digest(TerritoryGroupDto group) => new() { Id = group.Id, Title = group.Title, ParentGroupId = group.ParentGroup?.Id };

    private async Task<LocalEndpoint> Endpoint(EndpointSignature signature, string name)
    {
        var endpoint = new LocalEndpoint(context, signature.WithNode(context.ServiceSignature.Node), name);
        await endpoint.Initialize();
        _endpoints.Add(endpoint);
        return endpoint;
    }

    /// <summary>
    /// Answers the command named by TArguments with the work's result, or with an error carrying
    /// the reason when the arguments are invalid or name what the store does not hold.
    /// </summary>
    private static Task Serve<TArguments, TResponse>(LocalEndpoint endpoint, Func<TArguments, TResponse> work) =>
        endpoint.Commands.AddHandler<TArguments>(async (handler, arguments) =>
        {
            TResponse response;
            try
            {
                response = work(arguments!);
            }
            catch (Exception exception) when (exception is StorageException or ValidationException)
            {
                await handler.TryRespondError(exception.Message);
                return;
            }
            await handler.TryRespondOk(response);
        });

    public async ValueTask DisposeAsync()
    {
        foreach (var endpoint in _endpoints) await endpoint.DisposeAsync();
        _store.Dispose();
    }

    private sealed class StorageException(string message) : Exception(message);
}
