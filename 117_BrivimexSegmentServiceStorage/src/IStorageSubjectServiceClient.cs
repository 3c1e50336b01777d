/*
 * Declares the client contract for a subject storage service on the MQTT bus. It has subscriptions
 * to subject, identifier, block-state and scope change events, and asynchronous commands to list,
 * query, fetch, add, modify, delete, block and unblock subjects. Other commands manage their
 * identifiers, primary photos, scopes and active access groups. Each command returns a Task of
 * MqttResult and takes an optional RequestParameters that defaults to null. Many lookups and
 * actions come as four overloads: one Guid, a Guid sequence, one string and a string sequence. The
 * single forms yield one DTO and the sequence forms an IList.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Brivimex.AccessControl;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.Identifier;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Events;
using Brivimex.Segment.Service.Storage.Subject;
using Brivimex.Segment.Service.Storage.Subject.Commands;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Subject.Events;
using Brivimex.Segment.Service.Storage.Subject.Filters;
using Brivimex.Service;
using Brivimex.API.Events;
using Brivimex.API.Commands;

namespace Brivimex.Segment.Service.Storage
{
    #region Service

    /// <summary>
    /// Extends IRemoteEndpoint, so an implementation must meet that contract as well as the members
    /// below.
    /// </summary>
    public interface IStorageSubjectServiceClient : IRemoteEndpoint
    {
        #region Events

        IDeliverySubscription<SubjectsAddedEvent> SubjectsAdded { get; }
        IDeliverySubscription<SubjectsModifiedEvent> SubjectsModified { get; }
        IDeliverySubscription<SubjectsDeletedEvent> SubjectsDeleted { get; }

        /// <summary>
        /// This subscription is typed with IdentifiersModifiedEvent from the identifier namespace,
        /// while the added and deleted ones use subject-specific event types.
        /// </summary>
        IDeliverySubscription<IdentifiersModifiedEvent> SubjectsIdentifiersModified { get; }
        IDeliverySubscription<SubjectsIdentifiersDeletedEvent> SubjectsIdentifiersDeleted { get; }
        IDeliverySubscription<SubjectsIdentifiersAddedEvent> SubjectsIdentifiersAdded { get; }

        /// <summary>
        /// Block state changes arrive on two separate subscriptions, one for blocking and one for
        /// unblocking.
        /// </summary>
        IDeliverySubscription<SubjectsBlockedEvent> SubjectsBlocked { get; }
        IDeliverySubscription<SubjectsUnblockedEvent> SubjectsUnblocked { get; }

        /// <summary>
        /// Scope changes use the Entity-prefixed scope types, as ScopesGet and ScopesSet do.
        /// </summary>
        IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        #endregion

        #region Commands

        /// <summary>
        /// List takes only paging, Query takes a SubjectsQueryArguments object, and QueryQl takes a
        /// SubjectFilter plus an optional field set, paging and sort. Each returns its own response
        /// type rather than a bare list.
        /// </summary>
        Task<MqttResult<SubjectsListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);
        Task<MqttResult<SubjectsQueryResponse>> Query(SubjectsQueryArguments arguments, RequestParameters parameters = null);
        Task<MqttResult<SubjectsQueryQlResponse>> QueryQl(SubjectFilter filter, String fieldSet = null, Pagination pagination = null, Sort sort = null, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> Get(Guid subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Get(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> Get(string subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Get(IEnumerable<string> subjectsIds, RequestParameters parameters = null);
        /// <summary>
        /// GetWithDeleted comes only in batch form, for Guid ids and for string ids.
        /// </summary>
        Task<MqttResult<IList<SubjectDto>>> GetWithDeleted(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> GetWithDeleted(IEnumerable<string> subjectsIds, RequestParameters parameters = null);
        /// <summary>
        /// Although it is keyed by a type id, this overload returns a single SubjectDto, while
        /// GetByTypesIds returns an IList. The department lookups below have the same shape.
        /// </summary>
        Task<MqttResult<SubjectDto>> GetByTypeId(Guid typeId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> GetByTypesIds(IEnumerable<Guid> typesIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> GetByTypeId(String typeId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> GetByTypesIds(IEnumerable<String> typesIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> GetByDepartmentId(Guid departmentId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> GetByDepartmentsIds(IEnumerable<Guid> departmentsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> GetByDepartmentId(String departmentId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> GetByDepartmentsIds(IEnumerable<String> departmentsIds, RequestParameters parameters = null);
        /// <summary>
        /// Identifier codes are raw byte arrays, so the batch overload takes a sequence of arrays,
        /// one code per element.
        /// </summary>
        Task<MqttResult<SubjectDto>> GetByIdentifierCode(Byte[] identifierCode, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> GetByIdentifiersCodes(IEnumerable<Byte[]> identifiersCodes, RequestParameters parameters = null);

        /// <summary>
        /// Add takes SubjectAddDto and yields SubjectDto. Modify takes SubjectModifyDto and yields
        /// SubjectsModifyResponse in both its single and batch forms.
        /// </summary>
        Task<MqttResult<SubjectDto>> Add(SubjectAddDto item, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Add(IEnumerable<SubjectAddDto> items, RequestParameters parameters = null);
        Task<MqttResult<SubjectsModifyResponse>> Modify(SubjectModifyDto item, RequestParameters parameters = null);
        Task<MqttResult<SubjectsModifyResponse>> Modify(IEnumerable<SubjectModifyDto> items, RequestParameters parameters = null);
        /// <summary>
        /// Delete returns SubjectDto values rather than a separate response type.
        /// </summary>
        Task<MqttResult<SubjectDto>> Delete(Guid subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Delete(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> Delete(String subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Delete(IEnumerable<String> subjectsIds, RequestParameters parameters = null);

        /// <summary>
        /// Scope reads take string ids only. Writes go through one ScopesSet call taking
        /// EntitiesScopesSetArguments, with no per-subject overload.
        /// </summary>
        Task<MqttResult<EntityScope>> ScopesGet(String subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<String> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// Blocking and unblocking work by subject id or by department id, each in the four
        /// Guid/string and single/batch forms. All of them return SubjectDto values.
        /// </summary>
        Task<MqttResult<SubjectDto>> Block(Guid subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Block(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> Block(String subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Block(IEnumerable<String> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> Unblock(Guid subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Unblock(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> Unblock(String subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> Unblock(IEnumerable<String> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> BlockByDepartmentId(Guid departmentId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> BlockByDepartmentsIds(IEnumerable<Guid> departmentsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> BlockByDepartmentId(String departmentId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> BlockByDepartmentsIds(IEnumerable<String> departmentsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> UnblockByDepartmentId(Guid departmentId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> UnblockByDepartmentsIds(IEnumerable<Guid> departmentsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectDto>> UnblockByDepartmentId(String departmentId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectDto>>> UnblockByDepartmentsIds(IEnumerable<String> departmentsIds, RequestParameters parameters = null);

        /// <summary>
        /// Identifier reads are keyed by subject id, while IdentifierDelete is keyed by identifier
        /// id. IdentifiersDeleteByKeys offers a third route using IdentifierKey values.
        /// </summary>
        Task<MqttResult<SubjectIdentifierDto>> IdentifierGet(Guid subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersGet(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectIdentifierDto>> IdentifierGet(String subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersGet(IEnumerable<String> subjectsIds, RequestParameters parameters = null);

        /// <summary>
        /// Adds take IdentifierAddDto and return SubjectIdentifierDto. The single and batch forms
        /// have different names, IdentifierAdd and IdentifiersAdd, rather than being overloads.
        /// </summary>
        Task<MqttResult<SubjectIdentifierDto>> IdentifierAdd(IdentifierAddDto item, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersAdd(IEnumerable<IdentifierAddDto> items, RequestParameters parameters = null);
        Task<MqttResult<SubjectIdentifierDto>> IdentifierDelete(Guid identifierId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersDelete(IEnumerable<Guid> identifiersIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectIdentifierDto>> IdentifierDelete(String identifierId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersDelete(IEnumerable<String> identifiersIds, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersDeleteByKeys(IEnumerable<IdentifierKey> identifierKeys, RequestParameters parameters = null);

        /// <summary>
        /// Get and set both use SubjectPhotoDto, so a value read here has the same type that
        /// PrimaryPhotoSet accepts.
        /// </summary>
        Task<MqttResult<SubjectPhotoDto>> PrimaryPhotoGet(Guid subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectPhotoDto>>> PrimaryPhotosGet(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectPhotoDto>> PrimaryPhotoGet(String subjectId, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectPhotoDto>>> PrimaryPhotosGet(IEnumerable<String> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<SubjectPhotoDto>> PrimaryPhotoSet(SubjectPhotoDto subjectPhoto, RequestParameters parameters = null);
        Task<MqttResult<IList<SubjectPhotoDto>>> PrimaryPhotosSet(IEnumerable<SubjectPhotoDto> subjectsPhotos, RequestParameters parameters = null);

        /// <summary>
        /// Active access groups are fetched only in batch, by Guid or string ids, and return an
        /// IList of ActiveAccessGroupsDto.
        /// </summary>
        Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null);
        Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(IEnumerable<String> subjectsIds, RequestParameters parameters = null);

        /// <summary>
        /// Unlike QueryQl, this query takes no field set; it combines a territory access filter
        /// with optional paging and sort.
        /// </summary>
        Task<MqttResult<SubjectsByAccessOnTerritoriesQueryResponse>> SubjectsByAccessOnTerritoriesQuery(SubjectByAccessOnTerritoryFilter filter, Pagination pagination = null, Sort sort = null, RequestParameters parameters = null);

        #endregion
    }

    #endregion
}
