/*
 * Declares the client contract for departments. It has four event subscription properties, one of
 * them for scope changes, and asynchronous operations that each return a Task of MqttResult
 * wrapping their payload. Get, Delete, DeleteAnalize and the parent and child lookups each accept
 * a Guid or a string id, singly or as a sequence. Scope and access-group calls take a narrower set
 * of argument types. Every operation ends with an optional RequestParameters that defaults to
 * null, and the interface extends IRemoteEndpoint.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.AccessGroup;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.Department.Commands;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Department.Events;
using Brivimex.Segment.Service.Storage.Department.Filters;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageDepartmentServiceClient : IRemoteEndpoint
    {

        IDeliverySubscription<DepartmentsAddedEvent> DepartmentsAdded { get; }
        IDeliverySubscription<DepartmentsModifiedEvent> DepartmentsModified { get; }
        IDeliverySubscription<DepartmentsDeletedEvent> DepartmentsDeleted { get; }
        /// <summary>
        /// ScopesModified uses EntityScopesModifiedEvent from Brivimex.API.Events rather than a
        /// department-specific event type like the other three.
        /// </summary>
        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        Task<MqttResult<DepartmentsListResponse>> List(Pagination? pagination = null, RequestParameters? parameters = null);
        /// <summary>
        /// QueryQl is the only method here with filter, field set, pagination and sort parameters;
        /// only the DepartmentFilter is required, and fieldSet, pagination and sort default to
        /// null.
        /// </summary>
        Task<MqttResult<DepartmentsQueryQlResponse>> QueryQl(DepartmentFilter filter, string? fieldSet = null, Pagination? pagination = null, Sort? sort = null, RequestParameters? parameters = null);
        /// <summary>
        /// The argument's type picks the overload: a single Guid or string gives one DepartmentDto,
        /// and a sequence gives an IList of them.
        /// </summary>
        Task<MqttResult<DepartmentDto>> Get(Guid departmentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> Get(IEnumerable<Guid> departmentsIds, RequestParameters? parameters = null);
        Task<MqttResult<DepartmentDto>> Get(string departmentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> Get(IEnumerable<string> departmentsIds, RequestParameters? parameters = null);

        Task<MqttResult<DepartmentDto>> Add(DepartmentAddDto item, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> Add(IEnumerable<DepartmentAddDto> items, RequestParameters? parameters = null);

        /// <summary>
        /// Both Modify forms return the same DepartmentsModifyResponse, so a batch modify does not
        /// yield an IList of departments.
        /// </summary>
        Task<MqttResult<DepartmentsModifyResponse>> Modify(DepartmentModifyDto item, RequestParameters? parameters = null);
        Task<MqttResult<DepartmentsModifyResponse>> Modify(IEnumerable<DepartmentModifyDto> items, RequestParameters? parameters = null);

        Task<MqttResult<DepartmentDto>> Delete(Guid departmentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> Delete(IEnumerable<Guid> departmentsIds, RequestParameters? parameters = null);
        Task<MqttResult<DepartmentDto>> Delete(string departmentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> Delete(IEnumerable<string> departmentsIds, RequestParameters? parameters = null);

        /// <summary>
        /// DeleteAnalize keeps this spelling and mirrors the four Delete overloads, but it returns
        /// DepartmentDeleteAnalyzeDto instead of DepartmentDto.
        /// </summary>
        Task<MqttResult<DepartmentDeleteAnalyzeDto>> DeleteAnalize(Guid departmentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDeleteAnalyzeDto>>> DeleteAnalize(IEnumerable<Guid> departmentsIds, RequestParameters? parameters = null);
        Task<MqttResult<DepartmentDeleteAnalyzeDto>> DeleteAnalize(string departmentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDeleteAnalyzeDto>>> DeleteAnalize(IEnumerable<string> departmentsIds, RequestParameters? parameters = null);

        /// <summary>
        /// ScopesGet has only string-id overloads, unlike Get. ScopesSet takes one
        /// EntitiesScopesSetArguments value and returns EntitiesScopesSetResponse.
        /// </summary>
        Task<MqttResult<EntityScope>> ScopesGet(string departmentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> departmentsIds, RequestParameters? parameters = null);
        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters? parameters = null);

        /// <summary>
        /// Child lookups use GetByChildId for one id and GetByChildrenIds for a sequence, returning
        /// one DepartmentDto or an IList.
        /// </summary>
        Task<MqttResult<DepartmentDto>> GetByChildId(Guid childId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> GetByChildrenIds(IEnumerable<Guid> childrenIds, RequestParameters? parameters = null);
        Task<MqttResult<DepartmentDto>> GetByChildId(string childId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> GetByChildrenIds(IEnumerable<string> childrenIds, RequestParameters? parameters = null);

        /// <summary>
        /// GetByParentId returns an IList even for one parent id, so parent and child lookups
        /// differ in result shape for single-id calls.
        /// </summary>
        Task<MqttResult<IList<DepartmentDto>>> GetByParentId(Guid parentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> GetByParentsIds(IEnumerable<Guid> parentsIds, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> GetByParentId(string parentId, RequestParameters? parameters = null);
        Task<MqttResult<IList<DepartmentDto>>> GetByParentsIds(IEnumerable<string> parentsIds, RequestParameters? parameters = null);

        /// <summary>
        /// ActiveAccessGroupsGet takes only sequences of subject ids, either Guid or string, and
        /// has no single-id overload; it returns ActiveAccessGroupsDto from the AccessGroup
        /// namespace.
        /// </summary>
        Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(IEnumerable<Guid> subjectsIds, RequestParameters? parameters = null);
        Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(IEnumerable<string> subjectsIds, RequestParameters? parameters = null);
    }
}
