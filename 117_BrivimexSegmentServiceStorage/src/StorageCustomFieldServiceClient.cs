/*
 * Wraps the custom-field storage service behind typed async calls. Each public method builds a
 * command-arguments object, sends it through the inherited Command with the caller's optional
 * RequestParameters, and turns the reply into an MqttResult. Some methods keep the whole response
 * payload; others unwrap its Items or Validations list. Guid overloads convert ids to strings and
 * forward to the string overloads, so the request is built in one place for each operation. Six
 * event subscriptions, for field and field-set add, modify and delete, are created once in the
 * constructor and exposed as read-only properties.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.CustomField;
using Brivimex.Segment.Service.Storage.CustomField.Commands;
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;
using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Resolved;
using Brivimex.Segment.Service.Storage.CustomField.Dto.Resolved;
using Brivimex.Segment.Service.Storage.CustomField.Events;
using Brivimex.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage;

/// <summary>
/// Exposes one client per remote endpoint. Both custom fields and custom field sets go through the
/// same endpoint and the same Command pipeline, so a change to the base class affects every method
/// here.
/// </summary>
public class StorageCustomFieldServiceClient
    : RemoteEndpoint, IStorageCustomFieldsServiceClient
{
    /// <summary>
    /// The endpoint address comes from the API signature passed through Xtensions.WithNode together
    /// with the optional node, and the fixed name "custom_field_manager" is given to the base. Both
    /// node and logger default to null when the caller omits them.
    /// </summary>
    public StorageCustomFieldServiceClient(IServiceContext context, string node = default, ILogger<IStorageCustomFieldsServiceClient> logger = default)
        : base(context, Xtensions.WithNode(CustomField.CustomFieldAPI.Signature, node), "custom_field_manager", logger)
    {
        // The subscriptions are created from the inherited Events before any property is read, so
        // callers see non-null subscription objects as soon as construction completes.
        CustomFieldsAdded = Events.CreateTypedSubscription<CustomFieldsAddedEvent>();
        CustomFieldsDeleted = Events.CreateTypedSubscription<CustomFieldsDeletedEvent>();
        CustomFieldsModified = Events.CreateTypedSubscription<CustomFieldsModifiedEvent>();

        // Field-set subscriptions are made in the same way as the field subscriptions above, one
        // per event type.
        CustomFieldsSetAdded = Events.CreateTypedSubscription<CustomFieldsSetAddedEvent>();
        CustomFieldsSetModified = Events.CreateTypedSubscription<CustomFieldsSetModifiedEvent>();
        CustomFieldsSetDeleted = Events.CreateTypedSubscription<CustomFieldsSetDeletedEvent>();
    }

    /// <summary>
    /// These getter-only properties are assigned only in the constructor, so each instance keeps
    /// the same subscription objects for its lifetime.
    /// </summary>
    public IDeliverySubscription<CustomFieldsAddedEvent> CustomFieldsAdded { get; }
    public IDeliverySubscription<CustomFieldsDeletedEvent> CustomFieldsDeleted { get; }
    public IDeliverySubscription<CustomFieldsModifiedEvent> CustomFieldsModified { get; }

    public IDeliverySubscription<CustomFieldsSetAddedEvent> CustomFieldsSetAdded { get; }
    public IDeliverySubscription<CustomFieldsSetModifiedEvent> CustomFieldsSetModified { get; }
    public IDeliverySubscription<CustomFieldsSetDeletedEvent> CustomFieldsSetDeleted { get; }

    /// <summary>
    /// Returns the whole list response, not an unwrapped item list. A null pagination is forwarded
    /// as is into CustomFieldsListArguments.
    /// </summary>
    public async Task<MqttResult<CustomFieldsListResponse>> List(Pagination pagination = null, RequestParameters parameters = null)
    {
        return await Command(new CustomFieldsListArguments(pagination), parameters).AsMqttResult<CustomFieldsListResponse>();
    }

    /// <summary>
    /// Query element by value field
    /// </summary>
    public async Task<MqttResult<CustomFieldsQueryResponse>> Query(CustomFieldsQueryArguments arguments, RequestParameters parameters = null)
    {
        // Unlike most methods here, the caller's arguments object is sent unchanged, so the caller
        // builds the whole query.
        return await Command(arguments, parameters).AsMqttResult<CustomFieldsQueryResponse>();
    }

    /// <summary>
    /// Guid.ToString() gives the default hyphenated form, for example
    /// "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx", which is the string the string overload then sends.
    /// </summary>
    public async Task<MqttResult<CustomFieldDto>> Get(Guid id, RequestParameters parameters = null)
    {
        return await Get(id.ToString(), parameters);
    }

    /// <summary>
    /// A null ids throws ArgumentNullException from Select before any request is sent. The
    /// Guid-to-string conversion is deferred until the projected sequence is enumerated.
    /// </summary>
    public async Task<MqttResult<IList<CustomFieldDto>>> Get(IEnumerable<Guid> ids, RequestParameters parameters = null)
    {
        return await Get(ids.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<CustomFieldDto>> Get(string id, RequestParameters parameters = null)
    {
        // The null-conditional means a reply with null Items and a reply with an empty Items both
        // give a null value. If several items come back, only the first is kept.
        return await Command(new CustomFieldsGetArguments(id), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsGetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<CustomFieldDto>>> Get(IEnumerable<string> ids, RequestParameters parameters = null)
    {
        // The bulk form passes Items through EmptyIfNull instead of taking the first element, so
        // every returned item reaches the caller.
        return await Command(new CustomFieldsGetArguments(ids), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsGetResponse>().Items.EmptyIfNull());
    }

    /// <summary>
    /// Получение структуры справочника редконструкции с указанием ссылок в ответе
    /// </summary>    
    public async Task<MqttResult<CustomFieldResolvedDto>> ResolvedGet(Guid id, RequestParameters parameters = null)
    {
        // Forwards to the string overload in the same way as Get, but the request uses the
        // resolved-get arguments and response types.
        return await ResolvedGet(id.ToString(), parameters);
    }

    /// <summary>
    /// Получение списка справочников с указанием ссылок в ответе
    /// </summary>    
    public async Task<MqttResult<IList<CustomFieldResolvedDto>>> ResolvedGet(IEnumerable<Guid> ids, RequestParameters parameters = null)
    {
        return await ResolvedGet(ids.Select(x => x.ToString()), parameters);
    }

    /// <summary>
    /// Получение структуры справочника редконструкции с указанием ссылок в ответе
    /// </summary>    
    public async Task<MqttResult<CustomFieldResolvedDto>> ResolvedGet(string id, RequestParameters parameters = null)
    {
        // Picks the first resolved item in the same way as Get(string). A missing or empty Items
        // list yields null.
        return await Command(new CustomFieldsResolvedGetArguments(id), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsResolvedGetResponse>().Items?.FirstOrDefault());
    }

    /// <summary>
    /// Получение списка справочников с указанием ссылок в ответе
    /// </summary>    
    public async Task<MqttResult<IList<CustomFieldResolvedDto>>> ResolvedGet(IEnumerable<string> ids, RequestParameters parameters = null)
    {
        // Returns every resolved item from the reply via EmptyIfNull rather than only the first.
        return await Command(new CustomFieldsResolvedGetArguments(ids), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsResolvedGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<CustomFieldDto>> Delete(Guid id, RequestParameters parameters = null)
    {
        // Converts the id and forwards to the string Delete.
        return await Delete(id.ToString(), parameters);
    }

    public async Task<MqttResult<IList<CustomFieldDto>>> Delete(IEnumerable<Guid> ids, RequestParameters parameters = null)
    {
        return await Delete(ids.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<CustomFieldDto>> Delete(string id, RequestParameters parameters = null)
    {
        // The value returned is whatever the reply's Items holds. Here that is the first
        // CustomFieldDto, or null if the list is empty or missing.
        return await Command(new CustomFieldsDeleteArguments(id), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsDeleteResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<CustomFieldDto>>> Delete(IEnumerable<string> ids, RequestParameters parameters = null)
    {
        // Bulk delete returns all items reported in the reply, passed through EmptyIfNull.
        return await Command(new CustomFieldsDeleteArguments(ids), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsDeleteResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<CustomFieldDto>> Add(CustomFieldAddDto item, RequestParameters parameters = null)
    {
        // A single item is wrapped into CustomFieldsAddArguments. The result is the first
        // CustomFieldDto in the reply, which is null if the reply lists none.
        return await Command(new CustomFieldsAddArguments(item), parameters)
             .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsAddResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<CustomFieldDto>>> Add(IEnumerable<CustomFieldAddDto> items, RequestParameters parameters = null)
    {
        // Bulk add returns the reply's full Items list through EmptyIfNull.
        return await Command(new CustomFieldsAddArguments(items), parameters)
             .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsAddResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<CustomFieldsModifyResponse>> Modify(CustomFieldModifyDto item, RequestParameters parameters = null)
    {
        // Modify does not unwrap Items. The caller receives the whole CustomFieldsModifyResponse
        // for both the single and bulk forms.
        return await Command(new CustomFieldsModifyArguments(item), parameters)
            .AsMqttResult<CustomFieldsModifyResponse>();
    }

    public async Task<MqttResult<CustomFieldsModifyResponse>> Modify(IEnumerable<CustomFieldModifyDto> items, RequestParameters parameters = null)
    {
        return await Command(new CustomFieldsModifyArguments(items), parameters)
            .AsMqttResult<CustomFieldsModifyResponse>();
    }
    /// <summary>
    /// Query element by value field
    /// </summary>
    public async Task<MqttResult<CustomFieldsSetQueryResponse>> CustomFieldsSetQuery(CustomFieldsSetQueryArguments arguments, RequestParameters parameters = null)
    {
        // As with Query, the caller supplies the full arguments object, here for field sets.
        return await Command(arguments, parameters).AsMqttResult<CustomFieldsSetQueryResponse>();
    }

    /// <summary>
    /// Single-set methods are named CustomFieldSet..., while their bulk counterparts are named
    /// CustomFieldsSet..., so each Guid overload forwards to the string overload with its own
    /// spelling.
    /// </summary>
    public async Task<MqttResult<CustomFieldSetSchemaDto>> CustomFieldSetGet(Guid id, RequestParameters parameters = null)
    {
        return await CustomFieldSetGet(id.ToString(), parameters);
    }

    /// <summary>
    /// Forwards to the plural-named string overload. A null ids throws from Select.
    /// </summary>
    public async Task<MqttResult<IList<CustomFieldSetSchemaDto>>> CustomFieldsSetGet(IEnumerable<Guid> ids, RequestParameters parameters = null)
    {
        return await CustomFieldsSetGet(ids.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<CustomFieldSetSchemaDto>> CustomFieldSetGet(string id, RequestParameters parameters = null)
    {
        // Returns the first schema in Items. Both an empty and a null Items list give null.
        return await Command(new CustomFieldsSetGetArguments(id), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetGetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<CustomFieldSetSchemaDto>>> CustomFieldsSetGet(IEnumerable<string> ids, RequestParameters parameters = null)
    {
        // Returns all schemas, with Items passed through EmptyIfNull.
        return await Command(new CustomFieldsSetGetArguments(ids), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<CustomFieldSetResolvedDto>> CustomFieldSetResolvedGet(Guid id, RequestParameters parameters = null)
    {
        // Converts the Guid and forwards to the single resolved-set string overload.
        return await CustomFieldSetResolvedGet(id.ToString(), parameters);
    }

    /// <summary>
    /// Получение списка справочников с указанием ссылок в ответе
    /// </summary>    
    public async Task<MqttResult<IList<CustomFieldSetResolvedDto>>> CustomFieldsSetResolvedGet(IEnumerable<Guid> ids, RequestParameters parameters = null)
    {
        // Projects the Guids to strings lazily and forwards to the bulk resolved-set string
        // overload.
        return await CustomFieldsSetResolvedGet(ids.Select(x => x.ToString()), parameters);
    }

    /// <summary>
    /// Получение структуры справочника редконструкции с указанием ссылок в ответе
    /// </summary>    
    public async Task<MqttResult<CustomFieldSetResolvedDto>> CustomFieldSetResolvedGet(string id, RequestParameters parameters = null)
    {
        // Takes only the first resolved set from the reply, or null if none is listed.
        return await Command(new CustomFieldsSetResolvedGetArguments(id), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetResolvedGetResponse>().Items?.FirstOrDefault());
    }

    /// <summary>
    /// Получение списка справочников с указанием ссылок в ответе
    /// </summary>    
    public async Task<MqttResult<IList<CustomFieldSetResolvedDto>>> CustomFieldsSetResolvedGet(IEnumerable<string> ids, RequestParameters parameters = null)
    {
        // Returns every resolved set in the reply through EmptyIfNull.
        return await Command(new CustomFieldsSetResolvedGetArguments(ids), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetResolvedGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<CustomFieldSetDto>> CustomFieldSetAdd(CustomFieldSetAddDto item, RequestParameters parameters = null)
    {
        // The single-set add returns the first created CustomFieldSetDto. A reply with no items
        // yields null rather than an error value.
        return await Command(new CustomFieldsSetAddArguments(item), parameters)
             .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetAddResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<CustomFieldSetDto>>> CustomFieldsSetAdd(IEnumerable<CustomFieldSetAddDto> items, RequestParameters parameters = null)
    {
        // Bulk set add returns the reply's full Items list through EmptyIfNull.
        return await Command(new CustomFieldsSetAddArguments(items), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetAddResponse>().Items.EmptyIfNull());
    }


    public async Task<MqttResult<CustomFieldsSetModifyResponse>> CustomFieldSetModify(CustomFieldSetMutationDto item, RequestParameters parameters = null)
    {
        // Both modify forms take CustomFieldSetMutationDto and return the whole
        // CustomFieldsSetModifyResponse, matching the field Modify methods.
        return await Command(new CustomFieldsSetModifyArguments(item), parameters)
            .AsMqttResult<CustomFieldsSetModifyResponse>();
    }

    public async Task<MqttResult<CustomFieldsSetModifyResponse>> CustomFieldsSetModify(IEnumerable<CustomFieldSetMutationDto> items, RequestParameters parameters = null)
    {
        return await Command(new CustomFieldsSetModifyArguments(items), parameters)
            .AsMqttResult<CustomFieldsSetModifyResponse>();
    }

    /// <summary>
    /// Converts the Guid and forwards to the single set-delete string overload.
    /// </summary>
    public async Task<MqttResult<CustomFieldSetDto>> CustomFieldSetDelete(Guid id, RequestParameters parameters = null)
    {
        return await CustomFieldSetDelete(id.ToString(), parameters);
    }

    /// <summary>
    /// Forwards to the bulk set delete. A null ids throws before any request is sent.
    /// </summary>
    public async Task<MqttResult<IList<CustomFieldSetDto>>> CustomFieldsSetDelete(IEnumerable<Guid> ids, RequestParameters parameters = null)
    {
        return await CustomFieldsSetDelete(ids.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<CustomFieldSetDto>> CustomFieldSetDelete(string id, RequestParameters parameters = null)
    {
        // Returns the first deleted set from the reply's Items, or null if none is listed.
        return await Command(new CustomFieldsSetDeleteArguments(id), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetDeleteResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<CustomFieldSetDto>>> CustomFieldsSetDelete(IEnumerable<string> ids, RequestParameters parameters = null)
    {
        // Returns all deleted sets reported in the reply through EmptyIfNull.
        return await Command(new CustomFieldsSetDeleteArguments(ids), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsSetDeleteResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<IList<NameLocalizedTitle>>> CustomFieldsTypesList(Pagination pagination = null, RequestParameters parameters = null)
    {
        // Unlike List, this unwraps the reply into its Items list of NameLocalizedTitle.
        // Pagination is optional and forwarded unchanged.
        return await Command(new CustomFieldsTypesListArguments(pagination), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsTypesListResponse>().Items.EmptyIfNull());
    }


    public async Task<MqttResult<IList<CustomFieldTypeDto>>> CustomFieldsTypesGet(IEnumerable<CustomFieldType> items, RequestParameters parameters = null)
    {
        // Takes CustomFieldType values rather than ids and returns the reply's Items through
        // EmptyIfNull.
        return await Command(new CustomFieldsTypesGetArguments(items), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsTypesGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<EntityValidation<CustomFieldValidateDto>>> CustomFieldValidate(CustomFieldValidateDto item, RequestParameters parameters = null)
    {
        // Validation replies carry their results in Validations, not Items. The single form keeps
        // the first EntityValidation, or null if none.
        return await Command(new CustomFieldsValidateArguments(item), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsValidateResponse>().Validations?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<EntityValidation<CustomFieldValidateDto>>>> CustomFieldsValidate(IEnumerable<CustomFieldValidateDto> items, RequestParameters parameters = null)
    {
        // The bulk form returns every EntityValidation in the reply through EmptyIfNull.
        return await Command(new CustomFieldsValidateArguments(items), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<CustomFieldsValidateResponse>().Validations.EmptyIfNull());
    }
}
