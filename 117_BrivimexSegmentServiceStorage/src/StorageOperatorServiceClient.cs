/*
 * Acts as a client proxy for a remote operator-management endpoint reached through the MQTT bus,
 * built on the inherited RemoteEndpoint plumbing. The constructor binds the endpoint to the
 * OperatorAPI signature, optionally narrowed to a node, and creates one typed event subscription
 * per operator event. Every request method follows the same path: wrap the inputs as a command (an
 * arguments object, a bare command name, or a name-and-arguments tuple), send it with the
 * inherited Command, then turn the reply into an MqttResult with AsMqttResult. Some methods return
 * the whole response type, while others project the payload's Items or Item. Guid-based overloads
 * convert the ids to strings and delegate, so both id forms produce the same request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Operator;
using Brivimex.Segment.Service.Storage.Operator.Commands;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using Brivimex.Segment.Service.Storage.Operator.Events;

namespace Brivimex.Segment.Service.Storage;

/// <summary>
/// Single-item overloads take Items?.FirstOrDefault(), so both a null and an empty Items list give
/// a default (null) value. List overloads pass Items through EmptyIfNull instead.
/// </summary>
public class StorageOperatorServiceClient : RemoteEndpoint, IStorageOperatorServiceClient
{
    /// <summary>
    /// node is passed to WithNode as is, including its null default. The "operator_manager" string
    /// goes unchanged to the base constructor along with the logger.
    /// </summary>
    public StorageOperatorServiceClient(IServiceContext context, string node = null, ILogger<IStorageOperatorServiceClient> logger = null) : base(context, OperatorAPI.Signature.WithNode(node), "operator_manager", logger)
    {
        // Each subscription is created once here and exposed through a get-only property. Every
        // caller of a given instance therefore shares the same subscription objects for the
        // lifetime of that instance.
        OperatorsAdded = Events.CreateTypedSubscription<OperatorsAddedEvent>();
        OperatorsModified = Events.CreateTypedSubscription<OperatorsModifiedEvent>();
        OperatorsDeleted = Events.CreateTypedSubscription<OperatorsDeletedEvent>();
        OperatorCurrentPasswordModified = Events.CreateTypedSubscription<OperatorCurrentPasswordModifiedEvent>();
        OperatorsPasswordReseted = Events.CreateTypedSubscription<OperatorsPasswordResettedEvent>();
        OperatorsBlocked = Events.CreateTypedSubscription<OperatorsBlockedEvent>();
        OperatorsUnblocked = Events.CreateTypedSubscription<OperatorsUnblockedEvent>();
        OperatorsSettingsModified = Events.CreateTypedSubscription<OperatorsSettingsModifiedEvent>();
        OperatorsSettingsDeleted = Events.CreateTypedSubscription<OperatorsSettingsDeletedEvent>();
        OperatorConnected = Events.CreateTypedSubscription<OperatorConnectedEvent>();
        OperatorDisconnected = Events.CreateTypedSubscription<OperatorDisconnectedEvent>();
        ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
    }

    /// <summary>
    /// The getter is expression-bodied, so ApiMetadata.FromType runs on every access rather than
    /// being cached in a field.
    /// </summary>
    public override IApiEndpointMetadata API => ApiMetadata.FromType<OperatorAPI>();

    public IDeliverySubscription<OperatorsAddedEvent> OperatorsAdded { get; }
    public IDeliverySubscription<OperatorsModifiedEvent> OperatorsModified { get; }
    public IDeliverySubscription<OperatorsDeletedEvent> OperatorsDeleted { get; }
    public IDeliverySubscription<OperatorCurrentPasswordModifiedEvent> OperatorCurrentPasswordModified { get; }
    public IDeliverySubscription<OperatorsPasswordResettedEvent> OperatorsPasswordReseted { get; }
    public IDeliverySubscription<OperatorsBlockedEvent> OperatorsBlocked { get; }
    public IDeliverySubscription<OperatorsUnblockedEvent> OperatorsUnblocked { get; }
    public IDeliverySubscription<OperatorsSettingsModifiedEvent> OperatorsSettingsModified { get; }
    public IDeliverySubscription<OperatorsSettingsDeletedEvent> OperatorsSettingsDeleted { get; }
    public IDeliverySubscription<OperatorConnectedEvent> OperatorConnected { get; }
    public IDeliverySubscription<OperatorDisconnectedEvent> OperatorDisconnected { get; }
    public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

    /// <summary>
    /// pagination may be null. It is wrapped into OperatorsListArguments without any check, and the
    /// reply is returned as the full response type.
    /// </summary>
    public async Task<MqttResult<OperatorsListResponse>> List(Pagination pagination = null, RequestParameters parameters = null)
    {
        return await Command(new OperatorsListArguments(pagination), parameters).AsMqttResult<OperatorsListResponse>();
    }

    /// <summary>
    /// The caller supplies a ready-made OperatorsQueryArguments, which is sent without
    /// modification.
    /// </summary>
    public async Task<MqttResult<OperatorsQueryResponse>> Query(OperatorsQueryArguments arguments, RequestParameters parameters = null)
    {
        return await Command(arguments, parameters).AsMqttResult<OperatorsQueryResponse>();
    }

    /// <summary>
    /// Unlike most methods here, parameters has no default. A call must pass it explicitly, even if
    /// the value is null.
    /// </summary>
    public async Task<MqttResult<OperatorDto>> Get(Guid operatorId, RequestParameters parameters)
    {
        // Guid.ToString() yields the hyphenated 36-character form, so this sends the same request
        // as the string overload given that text.
        return await Get(operatorId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<OperatorDto>>> Get(IEnumerable<Guid> operatorsIds, RequestParameters parameters = null)
    {
        // Select is deferred. Each Guid is converted to text only when the resulting sequence is
        // enumerated, not at this line.
        return await Get(operatorsIds.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<OperatorDto>> Get(string operatorId, RequestParameters parameters)
    {
        // If the reply carries two operators, only the first is returned. If Items is null or
        // empty, the result value is null. This overload also requires parameters.
        return await Command(new OperatorsGetArguments(operatorId), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsGetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<OperatorDto>>> Get(IEnumerable<string> operatorsIds, RequestParameters parameters = null)
    {
        // Returns every item in reply order. A null Items list is handed to EmptyIfNull, so it is
        // not dereferenced here.
        return await Command(new OperatorsGetArguments(operatorsIds), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<OperatorDto>> Add(OperatorAddDto item, RequestParameters parameters = null)
    {
        // Adding one item still goes through the list-shaped OperatorsAddResponse, and only its
        // first item is returned. For example, a reply with Items [a] yields a, and a reply with
        // Items null yields null.
        return await Command(new OperatorsAddArguments(item), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsAddResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<OperatorDto>>> Add(IEnumerable<OperatorAddDto> items, RequestParameters parameters = null)
    {
        return await Command(new OperatorsAddArguments(items), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsAddResponse>().Items.EmptyIfNull());
    }

    /// <summary>
    /// Modify returns the whole OperatorsModifyResponse instead of projecting items out of it.
    /// Callers therefore read the outcome from that response themselves.
    /// </summary>
    public async Task<MqttResult<OperatorsModifyResponse>> Modify(OperatorModifyDto item, RequestParameters parameters = null)
    {
        return await Command(new OperatorsModifyArguments(item), parameters).AsMqttResult<OperatorsModifyResponse>();
    }

    public async Task<MqttResult<OperatorsModifyResponse>> Modify(IEnumerable<OperatorModifyDto> items, RequestParameters parameters = null)
    {
        return await Command(new OperatorsModifyArguments(items), parameters).AsMqttResult<OperatorsModifyResponse>();
    }

    /// <summary>
    /// Like Get, this converts the Guid to text and defers to the string overload. Unlike Get,
    /// parameters here defaults to null.
    /// </summary>
    public async Task<MqttResult<OperatorDto>> Delete(Guid operatorId, RequestParameters parameters = null)
    {
        return await Delete(operatorId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<OperatorDto>>> Delete(IEnumerable<Guid> operatorsIds, RequestParameters parameters = null)
    {
        return await Delete(operatorsIds.Select(x => x.ToString()), parameters);
    }

    public async Task<MqttResult<OperatorDto>> Delete(string operatorId, RequestParameters parameters = null)
    {
        // The single-id delete returns the first item the reply lists, or null when there are
        // none.
        return await Command(new OperatorsDeleteArguments(operatorId), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsDeleteResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<OperatorDto>>> Delete(IEnumerable<string> operatorsIds, RequestParameters parameters = null)
    {
        return await Command(new OperatorsDeleteArguments(operatorsIds), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsDeleteResponse>().Items.EmptyIfNull());
    }

    /// <summary>
    /// Validation returns the full response for both the single and the batch form, so nothing is
    /// projected here.
    /// </summary>
    public async Task<MqttResult<OperatorsValidateResponse>> Validate(OperatorValidateDto item, RequestParameters parameters = null)
    {
        return await Command(new OperatorsValidateArguments(item), parameters).AsMqttResult<OperatorsValidateResponse>();
    }

    public async Task<MqttResult<OperatorsValidateResponse>> Validate(IEnumerable<OperatorValidateDto> items, RequestParameters parameters = null)
    {
        return await Command(new OperatorsValidateArguments(items), parameters).AsMqttResult<OperatorsValidateResponse>();
    }

    public async Task<MqttResult<OperatorDto>> PasswordReset(OperatorPasswordResetDto item, RequestParameters parameters = null)
    {
        // Returns the first operator in the password-reset reply, or null when Items is null or
        // empty.
        return await Command(new OperatorsPasswordResetArguments(item), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsPasswordResetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<OperatorDto>>> PasswordReset(IEnumerable<OperatorPasswordResetDto> items, RequestParameters parameters = null)
    {
        return await Command(new OperatorsPasswordResetArguments(items), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorsPasswordResetResponse>().Items.EmptyIfNull());
    }

    /// <summary>
    /// Block and Unblock take prebuilt argument objects and return their responses whole.
    /// </summary>
    public async Task<MqttResult<OperatorsBlockResponse>> Block(OperatorsBlockArguments args, RequestParameters parameters = null)
    {
        return await Command(args, parameters).AsMqttResult<OperatorsBlockResponse>();
    }

    public async Task<MqttResult<OperatorsUnblockResponse>> Unblock(OperatorsUnblockArguments args, RequestParameters parameters = null)
    {
        return await Command(args, parameters).AsMqttResult<OperatorsUnblockResponse>();
    }

    /// <summary>
    /// SettingsGet and SettingsSet pass the caller's arguments straight through and return the full
    /// response type.
    /// </summary>
    public async Task<MqttResult<OperatorsSettingsGetResponse>> SettingsGet(OperatorsSettingsGetArguments args, RequestParameters parameters = null)
    {
        return await Command(args, parameters).AsMqttResult<OperatorsSettingsGetResponse>();
    }

    public async Task<MqttResult<OperatorsSettingsSetResponse>> SettingsSet(OperatorsSettingsSetArguments args, RequestParameters parameters = null)
    {
        return await Command(args, parameters).AsMqttResult<OperatorsSettingsSetResponse>();
    }

    public async Task<MqttResult<OperatorCurrentGetResponse>> OperatorCurrentGet(RequestParameters parameters = null)
    {
        // The command is identified by name only, with no arguments object. The current operator
        // is therefore not chosen by any value passed in this call.
        return await Command("operator_current_get", parameters).AsMqttResult<OperatorCurrentGetResponse>();
    }

    public async Task<MqttResult<OperatorDto>> OperatorCurrentLogout(RequestParameters parameters = null)
    {
        // This reads the response's singular Item rather than Items. No FirstOrDefault step
        // applies, and the value is returned as the reply holds it.
        return await Command("operator_current_logout", parameters).AsMqttResult(delivery => delivery.GetPayload<OperatorCurrentLogoutResponse>().Item);
    }

    public async Task<MqttResult<OperatorDto>> OperatorCurrentPasswordSet(OperatorCurrentPasswordSetArguments args, RequestParameters parameters = null)
    {
        // Like logout, this projects the singular Item of the response, not the first element of a
        // list.
        return await Command(args, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorCurrentPasswordSetResponse>().Item);
    }

    public async Task<MqttResult<IList<CommonDataDto>>> OperatorCurrentSettingsGet(OperatorCurrentSettingsGetArguments args, RequestParameters parameters = null)
    {
        // Settings are returned as CommonDataDto entries, and a null Items list is passed through
        // EmptyIfNull.
        return await Command(args, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorCurrentSettingsGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<OperatorCurrentSettingsSetResponse>> OperatorCurrentSettingsSet(OperatorCurrentSettingsSetArguments args, RequestParameters parameters = null)
    {
        // Setting current-operator values returns the whole response, while the get and delete
        // calls project their Items lists.
        return await Command(args, parameters).AsMqttResult<OperatorCurrentSettingsSetResponse>();
    }

    public async Task<MqttResult<IList<CommonDataDto>>> OperatorCurrentSettingsDelete(OperatorCurrentSettingsDeleteArguments args, RequestParameters parameters = null)
    {
        // The delete reply is projected to its Items list, so callers receive the entries the
        // reply lists rather than a status object.
        return await Command(args, parameters)
            .AsMqttResult(delivery => delivery.GetPayload<OperatorCurrentSettingsDeleteResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<EntityScope>> ScopesGet(string operatorGroupId, RequestParameters parameters = null)
    {
        // Unlike the other calls, this sends a tuple of an explicit command name and an arguments
        // object. Only the first EntityScope of the reply is returned, or null when there is none.
        return await Command(("scopes_get", new EntitiesScopesGetArguments(operatorGroupId)), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> operatorGroupsIds, RequestParameters parameters = null)
    {
        // The batch form sends the same "scopes_get" name with all group ids in one arguments
        // object.
        return await Command(("scopes_get", new EntitiesScopesGetArguments(operatorGroupsIds)), parameters)
            .AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null)
    {
        // The caller's arguments are paired with the "scopes_set" name, and the full response is
        // returned unchanged.
        return await Command(("scopes_set", arguments), parameters).AsMqttResult<EntitiesScopesSetResponse>();
    }
}
