/*
 * Declares the client contract for custom fields and custom field sets. It has six event
 * subscription properties, each typed by an added, modified or deleted event, and asynchronous
 * operations that each return a Task of MqttResult wrapping their payload. Get, ResolvedGet and
 * Delete, for fields and for sets, each take either a Guid or a string id, singly or as a
 * sequence, and the sequence forms return an IList. Every operation ends with an optional
 * RequestParameters that defaults to null. The interface extends IRemoteEndpoint, so implementers
 * must also satisfy that contract.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Brivimex.Bus.Mqtt;
using Brivimex.CustomField;
using Brivimex.Segment.Service.Storage.CustomField.Commands;
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Resolved;
using Brivimex.Segment.Service.Storage.CustomField.Dto.Resolved;
using Brivimex.Segment.Service.Storage.CustomField.Events;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageCustomFieldsServiceClient : IRemoteEndpoint
    {

        /// <summary>
        /// Three subscriptions for individual custom fields; each generic argument fixes the event
        /// type that a handler of that property works with.
        /// </summary>
        IDeliverySubscription<CustomFieldsAddedEvent> CustomFieldsAdded { get; }
        IDeliverySubscription<CustomFieldsModifiedEvent> CustomFieldsModified { get; }
        IDeliverySubscription<CustomFieldsDeletedEvent> CustomFieldsDeleted { get; }

        /// <summary>
        /// The set-level subscriptions use event types separate from the field-level ones, so a
        /// handler written for field events cannot be attached to set events.
        /// </summary>
        IDeliverySubscription<CustomFieldsSetAddedEvent> CustomFieldsSetAdded { get; }
        IDeliverySubscription<CustomFieldsSetModifiedEvent> CustomFieldsSetModified { get; }
        IDeliverySubscription<CustomFieldsSetDeletedEvent> CustomFieldsSetDeleted { get; }

        /// <summary>
        /// List takes only optional pagination, so it can be called with no arguments; Query
        /// instead requires a CustomFieldsQueryArguments and has no separate pagination parameter.
        /// </summary>
        Task<MqttResult<CustomFieldsListResponse>> List(Pagination? pagination = null, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldsQueryResponse>> Query(CustomFieldsQueryArguments arguments, RequestParameters? parameters = null);
        /// <summary>
        /// The four Get overloads share one name, so the argument's type picks the overload: a Guid
        /// or string gives one CustomFieldDto, and a sequence of either gives an IList of them.
        /// </summary>
        Task<MqttResult<CustomFieldDto>> Get(Guid id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldDto>>> Get(IEnumerable<Guid> ids, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldDto>> Get(string id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldDto>>> Get(IEnumerable<string> ids, RequestParameters? parameters = null);

        /// <summary>
        /// ResolvedGet mirrors the four Get overloads but yields CustomFieldResolvedDto rather than
        /// CustomFieldDto.
        /// </summary>
        Task<MqttResult<CustomFieldResolvedDto>> ResolvedGet(Guid id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldResolvedDto>>> ResolvedGet(IEnumerable<Guid> ids, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldResolvedDto>> ResolvedGet(string id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldResolvedDto>>> ResolvedGet(IEnumerable<string> ids, RequestParameters? parameters = null);

        /// <summary>
        /// Add returns CustomFieldDto, or an IList of them for a batch, whereas Modify returns the
        /// same CustomFieldsModifyResponse for both single and batch calls rather than an IList.
        /// </summary>
        Task<MqttResult<CustomFieldDto>> Add(CustomFieldAddDto item, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldDto>>> Add(IEnumerable<CustomFieldAddDto> items, RequestParameters? parameters = null);

        Task<MqttResult<CustomFieldsModifyResponse>> Modify(CustomFieldModifyDto item, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldsModifyResponse>> Modify(IEnumerable<CustomFieldModifyDto> items, RequestParameters? parameters = null);

        /// <summary>
        /// Delete results carry CustomFieldDto values, the same shape that Get returns, with the
        /// same Guid and string, single and sequence split.
        /// </summary>
        Task<MqttResult<CustomFieldDto>> Delete(Guid id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldDto>>> Delete(IEnumerable<Guid> ids, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldDto>> Delete(string id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldDto>>> Delete(IEnumerable<string> ids, RequestParameters? parameters = null);

        /// <summary>
        /// Unlike the field operations, which overload one name, set operations use singular names
        /// (CustomFieldSet...) for one id or item and plural names (CustomFieldsSet...) for
        /// sequences.
        /// </summary>
        Task<MqttResult<CustomFieldsSetQueryResponse>> CustomFieldsSetQuery(CustomFieldsSetQueryArguments arguments, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldSetSchemaDto>> CustomFieldSetGet(Guid id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldSetSchemaDto>>> CustomFieldsSetGet(IEnumerable<Guid> ids, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldSetSchemaDto>> CustomFieldSetGet(string id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldSetSchemaDto>>> CustomFieldsSetGet(IEnumerable<string> ids, RequestParameters? parameters = null);

        /// <summary>
        /// Resolved set lookups follow the same singular and plural naming and return
        /// CustomFieldSetResolvedDto instead of CustomFieldSetSchemaDto.
        /// </summary>
        Task<MqttResult<CustomFieldSetResolvedDto>> CustomFieldSetResolvedGet(Guid id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldSetResolvedDto>>> CustomFieldsSetResolvedGet(IEnumerable<Guid> ids, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldSetResolvedDto>> CustomFieldSetResolvedGet(string id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldSetResolvedDto>>> CustomFieldsSetResolvedGet(IEnumerable<string> ids, RequestParameters? parameters = null);

        /// <summary>
        /// Set Add returns CustomFieldSetDto, while set lookups return CustomFieldSetSchemaDto, so
        /// the add result and the get result are different types.
        /// </summary>
        Task<MqttResult<CustomFieldSetDto>> CustomFieldSetAdd(CustomFieldSetAddDto item, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldSetDto>>> CustomFieldsSetAdd(IEnumerable<CustomFieldSetAddDto> items, RequestParameters? parameters = null);

        /// <summary>
        /// Set modification takes CustomFieldSetMutationDto and, like field Modify, returns a
        /// single response type for both single and batch calls.
        /// </summary>
        Task<MqttResult<CustomFieldsSetModifyResponse>> CustomFieldSetModify(CustomFieldSetMutationDto item, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldsSetModifyResponse>> CustomFieldsSetModify(IEnumerable<CustomFieldSetMutationDto> items, RequestParameters? parameters = null);

        Task<MqttResult<CustomFieldSetDto>> CustomFieldSetDelete(Guid id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldSetDto>>> CustomFieldsSetDelete(IEnumerable<Guid> ids, RequestParameters? parameters = null);
        Task<MqttResult<CustomFieldSetDto>> CustomFieldSetDelete(string id, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldSetDto>>> CustomFieldsSetDelete(IEnumerable<string> ids, RequestParameters? parameters = null);

        /// <summary>
        /// CustomFieldsTypesList returns NameLocalizedTitle entries and accepts optional
        /// pagination, while CustomFieldsTypesGet takes CustomFieldType values and returns
        /// CustomFieldTypeDto records.
        /// </summary>
        Task<MqttResult<IList<NameLocalizedTitle>>> CustomFieldsTypesList(Pagination? pagination = null, RequestParameters? parameters = null);
        Task<MqttResult<IList<CustomFieldTypeDto>>> CustomFieldsTypesGet(IEnumerable<CustomFieldType> items, RequestParameters? parameters = null);

        /// <summary>
        /// Validation returns EntityValidation wrapping the same CustomFieldValidateDto type it was
        /// given; the batch form returns an IList of these wrappers.
        /// </summary>
        Task<MqttResult<EntityValidation<CustomFieldValidateDto>>> CustomFieldValidate(CustomFieldValidateDto item, RequestParameters? parameters = null);
        Task<MqttResult<IList<EntityValidation<CustomFieldValidateDto>>>> CustomFieldsValidate(IEnumerable<CustomFieldValidateDto> items, RequestParameters? parameters = null);
    }
}
