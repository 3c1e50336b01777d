/*
 * Exposes the department service over the message bus as typed async methods. Each method builds a
 * command arguments object and sends it through the inherited Command call with optional
 * RequestParameters, then converts the reply with AsMqttResult. Guid overloads turn their ids into
 * strings and delegate to the string overloads, so the string forms are where each request is
 * actually built. Single-id forms keep only the first item of the reply's Items, while multi-id
 * forms return the whole list. Four event subscriptions are created once in the constructor and
 * exposed for callers to listen on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Department;
using Brivimex.Segment.Service.Storage.Department.Commands;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Department.Events;
using Brivimex.Segment.Service.Storage.Department.Filters;
using Brivimex.Service;
using Brivimex.API.Metadata;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;

namespace Brivimex.Segment.Service.Storage;

/// <summary>
/// Derives from RemoteEndpoint, whose Command method carries every request; beyond the four
/// subscription properties the class keeps no state of its own.
/// </summary>
internal class StorageDepartmentServiceClient : RemoteEndpoint, IStorageDepartmentServiceClient
{
    /// <summary>
    /// node goes through DepartmentAPI.Signature.WithNode, so the endpoint signature depends on it.
    /// The literal department_manager and the logger go to the base constructor unchanged, and both
    /// node and logger may be null.
    /// </summary>
    public StorageDepartmentServiceClient(IServiceContext context, string? node = null, ILogger<IStorageDepartmentServiceClient>? logger = null)
        : base(context, DepartmentAPI.Signature.WithNode(node), "department_manager", logger)
    {
        // Each subscription is created once here from the inherited Events and held in a get-only
        // property, so every read of DepartmentsAdded returns the same instance.
        DepartmentsAdded = this.Events.CreateTypedSubscription<DepartmentsAddedEvent>();
        DepartmentsModified = this.Events.CreateTypedSubscription<DepartmentsModifiedEvent>();
        DepartmentsDeleted = this.Events.CreateTypedSubscription<DepartmentsDeletedEvent>();
        ScopesModified = this.Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
    }

    /// <summary>
    /// Expression-bodied, so ApiMetadata.FromType runs on each read of API rather than being
    /// cached.
    /// </summary>
    public override IApiEndpointMetadata API => ApiMetadata.FromType<DepartmentAPI>();

    public IDeliverySubscription<DepartmentsAddedEvent> DepartmentsAdded { get; }

    public IDeliverySubscription<DepartmentsModifiedEvent> DepartmentsModified { get; }

    public IDeliverySubscription<DepartmentsDeletedEvent> DepartmentsDeleted { get; }

    public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

    /// <summary>
    /// Both arguments may be omitted. pagination is passed into DepartmentsListArguments as given,
    /// null included, and the reply comes back as the whole response type with no projection.
    /// </summary>
    public async Task<MqttResult<DepartmentsListResponse>> List(Pagination? pagination = null, RequestParameters parameters = null)
    {
        return await this.Command(new DepartmentsListArguments(pagination), parameters).AsMqttResult<DepartmentsListResponse>();
    }

    /// <summary>
    /// Bundles pagination, sort, filter and fieldSet into one arguments object in that order; only
    /// filter has no default.
    /// </summary>
    public async Task<MqttResult<DepartmentsQueryQlResponse>> QueryQl(DepartmentFilter filter,
                                            string fieldSet = null,
                                            Pagination pagination = null,
                                            Sort sort = null,
                                            RequestParameters parameters = null)
    {
        return await this.Command(new DepartmentsQueryQlArguments(pagination, sort, filter, fieldSet), parameters).AsMqttResult<DepartmentsQueryQlResponse>();
    }

    public async Task<MqttResult<DepartmentDto>> Get(Guid departmentId, RequestParameters? parameters = null)
    {
        // Guid.ToString() gives the hyphenated lowercase form, so 32 hex digits become a
        // 36-character string, and that string is what the string overload sends.
        return await this.Get(departmentId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<DepartmentDto>>> Get(IEnumerable<Guid> departmentsIds, RequestParameters parameters = null)
    {
        // Select is deferred but throws ArgumentNullException at once if departmentsIds is null.
        // The conversion itself runs only when the sequence is enumerated.
        return await this.Get(departmentsIds.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<DepartmentDto>> Get(string departmentId, RequestParameters? parameters = null)
    {
        // The projection reads Items through ?. and FirstOrDefault, so a reply with null or empty
        // Items yields null rather than throwing. Any items past the first are dropped.
        return await this.Command(new DepartmentsGetArguments(departmentId), parameters)
            .AsMqttResult<DepartmentDto>(delivery => delivery.GetPayload<DepartmentsGetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<DepartmentDto>>> Get(IEnumerable<string> departmentsIds, RequestParameters parameters = null)
    {
        // Unlike the single-id form, Items is not read through ?. but handed to EmptyIfNull, and
        // the whole list is returned in reply order.
        return await this.Command(new DepartmentsGetArguments(departmentsIds), parameters)
            .AsMqttResult<IList<DepartmentDto>>(delivery => delivery.GetPayload<DepartmentsGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<DepartmentDto>> Add(DepartmentAddDto item, RequestParameters? parameters = null)
    {
        // Sends a one-item add and returns only the first DepartmentDto of the reply, or null when
        // Items is null or empty.
        return await this.Command(new DepartmentsAddArguments(item), parameters)
            .AsMqttResult<DepartmentDto>(delivery => delivery.GetPayload<DepartmentsAddResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<DepartmentDto>>> Add(IEnumerable<DepartmentAddDto> items, RequestParameters? parameters = null)
    {
        return await this.Command(new DepartmentsAddArguments(items), parameters)
            .AsMqttResult<IList<DepartmentDto>>(delivery => delivery.GetPayload<DepartmentsAddResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<DepartmentsModifyResponse>> Modify(DepartmentModifyDto item, RequestParameters? parameters = null)
    {
        // Modify returns DepartmentsModifyResponse as is, with no projection to DepartmentDto, so
        // callers read the reply shape themselves.
        return await this.Command(new DepartmentsModifyArguments(item), parameters).AsMqttResult<DepartmentsModifyResponse>();
    }

    public async Task<MqttResult<DepartmentsModifyResponse>> Modify(IEnumerable<DepartmentModifyDto> items, RequestParameters? parameters = null)
    {
        // The list form sends all items in one command and, like the single form, returns one
        // DepartmentsModifyResponse for the batch.
        return await this.Command(new DepartmentsModifyArguments(items), parameters).AsMqttResult<DepartmentsModifyResponse>();
    }

    public async Task<MqttResult<DepartmentDto>> Delete(Guid departmentId, RequestParameters? parameters = null)
    {
        return await this.Delete(departmentId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<DepartmentDto>>> Delete(IEnumerable<Guid> departmentsIds, RequestParameters parameters = null)
    {
        return await this.Delete(departmentsIds.Select(x => x.ToString()), parameters);
    }
    
    public async Task<MqttResult<DepartmentDto>> Delete(string departmentId, RequestParameters? parameters = null)
    {
        // Reply handling matches the single-id Get: the first item, or null if none came back.
        return await this.Command(new DepartmentsDeleteArguments(departmentId), parameters)
            .AsMqttResult<DepartmentDto>(delivery => delivery.GetPayload<DepartmentsDeleteResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<DepartmentDto>>> Delete(IEnumerable<string> departmentsIds, RequestParameters parameters = null)
    {
        // Deleted departments pass through EmptyIfNull just as the list Get does, so the null case
        // is handled by that helper rather than by ?.
        return await this.Command(new DepartmentsDeleteArguments(departmentsIds), parameters)
            .AsMqttResult<IList<DepartmentDto>>(delivery => delivery.GetPayload<DepartmentsDeleteResponse>().Items.EmptyIfNull());
    }

    /// <summary>
    /// The DeleteAnalize overloads follow the Delete layout but build
    /// DepartmentsDeleteAnalyzeArguments. They return DepartmentDeleteAnalyzeDto items instead of
    /// DepartmentDto.
    /// </summary>
    public async Task<MqttResult<DepartmentDeleteAnalyzeDto>> DeleteAnalize(Guid departmentId, RequestParameters? parameters = null)
    {
        return await this.DeleteAnalize(departmentId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<DepartmentDeleteAnalyzeDto>>> DeleteAnalize(IEnumerable<Guid> departmentsIds, RequestParameters parameters = null)
    {
        return await this.DeleteAnalize(departmentsIds.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<DepartmentDeleteAnalyzeDto>> DeleteAnalize(string departmentId, RequestParameters? parameters = null)
    {
        return await this.Command(new DepartmentsDeleteAnalyzeArguments(departmentId), parameters)
            .AsMqttResult<DepartmentDeleteAnalyzeDto>(delivery => delivery.GetPayload<DepartmentsDeleteAnalyzeResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<DepartmentDeleteAnalyzeDto>>> DeleteAnalize(IEnumerable<string> departmentsIds, RequestParameters parameters = null)
    {
        return await this.Command(new DepartmentsDeleteAnalyzeArguments(departmentsIds), parameters)
            .AsMqttResult<IList<DepartmentDeleteAnalyzeDto>>(delivery => delivery.GetPayload<DepartmentsDeleteAnalyzeResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<EntityScope>> ScopesGet(string departmentId, RequestParameters parameters = null)
    {
        // Scope calls give Command a tuple of an explicit command name and arguments instead of a
        // dedicated arguments type. The single form takes the first EntityScope, or null.
        return await this.Command(("scopes_get", new EntitiesScopesGetArguments(departmentId)), parameters)
            .AsMqttResult<EntityScope>(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> departmentsIds, RequestParameters parameters = null)
    {
        return await this.Command(("scopes_get", new EntitiesScopesGetArguments(departmentsIds)), parameters
            ).AsMqttResult<IList<EntityScope>>(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());
    }

    /// <summary>
    /// The caller builds EntitiesScopesSetArguments itself. It is sent under the name scopes_set,
    /// and the response comes back unprojected.
    /// </summary>
    public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null)
    {
        return await this.Command(("scopes_set", arguments), parameters).AsMqttResult<EntitiesScopesSetResponse>();
    }

    public async Task<MqttResult<DepartmentDto>> GetByChildId(Guid childId, RequestParameters parameters = null)
    {
        return await GetByChildId(childId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<DepartmentDto>>> GetByChildrenIds(IEnumerable<Guid> childrenIds, RequestParameters parameters = null)
    {
        return await GetByChildrenIds(childrenIds.Select(x => x.ToString()), parameters);
    }

    /// <summary>
    /// A child id resolves to one department, taken as the first item of the reply, or null if none
    /// came back.
    /// </summary>
    public async Task<MqttResult<DepartmentDto>> GetByChildId(string childId, RequestParameters parameters = null)
    {
        return await this.Command(new DepartmentsGetByChildrenIdsArguments(childId), parameters)
            .AsMqttResult<DepartmentDto>(delivery => delivery.GetPayload<DepartmentsGetByChildrenIdsResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<DepartmentDto>>> GetByChildrenIds(IEnumerable<string> childrenIds, RequestParameters parameters = null)
    {
        return await this.Command(new DepartmentsGetByChildrenIdsArguments(childrenIds), parameters)
            .AsMqttResult<IList<DepartmentDto>>(delivery => delivery.GetPayload<DepartmentsGetByChildrenIdsResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<IList<DepartmentDto>>> GetByParentId(Guid parentId, RequestParameters parameters = null)
    {
        return await GetByParentId(parentId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<DepartmentDto>>> GetByParentsIds(IEnumerable<Guid> parentsIds, RequestParameters parameters = null)
    {
        return await GetByParentsIds(parentsIds.Select(x => x.ToString()), parameters);
    }

    /// <summary>
    /// Unlike GetByChildId, the single parent-id form returns a list, projected exactly as
    /// GetByParentsIds does.
    /// </summary>
    public async Task<MqttResult<IList<DepartmentDto>>> GetByParentId(string parentId, RequestParameters parameters = null)
    {
        return await this.Command(new DepartmentsGetByParentIdsArguments(parentId), parameters)
            .AsMqttResult<IList<DepartmentDto>>(delivery => delivery.GetPayload<DepartmentsGetByParentIdsResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<IList<DepartmentDto>>> GetByParentsIds(IEnumerable<string> parentsIds, RequestParameters parameters = null)
    {
        return await this.Command(new DepartmentsGetByParentIdsArguments(parentsIds), parameters)
            .AsMqttResult<IList<DepartmentDto>>(delivery => delivery.GetPayload<DepartmentsGetByParentIdsResponse>().Items.EmptyIfNull());
    }

    /// <summary>
    /// Only list forms exist here. The Guid form converts ids lazily, as the other Guid overloads
    /// do, and delegates to the string form.
    /// </summary>
    public async Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null)
    {
        return await ActiveAccessGroupsGet(subjectsIds.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(IEnumerable<string> subjectsIds, RequestParameters parameters = null)
    {
        // Items come back as ActiveAccessGroupsDto, and the whole list is returned for all the
        // given subject ids, with EmptyIfNull applied as in the other list forms.
        return await Command(new DepartmentsActiveAccessGroupsGetArguments(subjectsIds), parameters)
            .AsMqttResult<IList<ActiveAccessGroupsDto>>(delivery => delivery.GetPayload<DepartmentsActiveAccessGroupsResponse>().Items.EmptyIfNull());
    }
}
