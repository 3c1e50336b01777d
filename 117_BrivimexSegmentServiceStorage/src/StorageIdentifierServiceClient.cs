/*
 * Wraps the remote identifier service as typed async calls. Each command method puts its inputs
 * into an arguments object, sends it with the inherited Command call and any request parameters,
 * and converts the reply delivery into an MqttResult. Single-value methods take the first item of
 * the reply's Items list. Batch methods return the whole list. Guid overloads convert to strings
 * and forward to the string overloads, so each remote call is built in one place. The constructor
 * creates five typed event subscriptions once and exposes them as read-only properties.
 */
namespace Brivimex.Segment.Service.Storage;

using global::System.Linq;
using Bus.Mqtt;
using Identifier.Commands;
using Identifier.Dto;
using Identifier.Events;
using Identifier.Filters;
using Microsoft.Extensions.Logging;
using API.Metadata;
using global::Brivimex.Service;
using AccessGroup.Dto;

/// <summary>
///   Segment Storage service Identifier Remote Client
/// </summary>
internal class StorageIdentifierServiceClient : RemoteEndpoint, IStorageIdentifierServiceClient
{
	/// <summary>
	/// Passes the node to IdentifierAPI.Signature.WithNode without checking it, so the default null
	/// node goes through unchanged. The string "identifier_manager" is handed to the base endpoint
	/// as given.
	/// </summary>
	public StorageIdentifierServiceClient(IServiceContext context, string node = null, ILogger<IStorageIdentifierServiceClient> logger = null) : base(context, IdentifierAPI.Signature.WithNode(node),
		"identifier_manager", logger)
	{
		// These subscriptions are created only here, and the properties have no setters. Every
		// read of a property therefore returns the same subscription object for the client's
		// lifetime.
		IdentifiersModified = this.Events.CreateTypedSubscription<IdentifiersModifiedEvent>();
		IdentifiersPinsGenerated = this.Events.CreateTypedSubscription<IdentifiersPinsGeneratedEvent>();
		IdentifiersQrsGenerated = this.Events.CreateTypedSubscription<IdentifiersQrsGeneratedEvent>();

		IdentifiersBlocked = this.Events.CreateTypedSubscription<IdentifiersBlockedEvent>();
		IdentifiersUnblocked = this.Events.CreateTypedSubscription<IdentifiersUnblockedEvent>();
	}

	/// <summary>
	/// Because this is expression-bodied, the metadata is rebuilt from the IdentifierAPI type on
	/// every read rather than cached.
	/// </summary>
	public override IApiEndpointMetadata API => Brivimex.API.ApiMetadata.FromType<IdentifierAPI>();

	/// <summary>
	///   Identifiers modified
	/// </summary>
	public IDeliverySubscription<IdentifiersModifiedEvent> IdentifiersModified { get; }

	public IDeliverySubscription<IdentifiersPinsGeneratedEvent> IdentifiersPinsGenerated { get; }

	public IDeliverySubscription<IdentifiersQrsGeneratedEvent> IdentifiersQrsGenerated { get; }

	public IDeliverySubscription<IdentifiersBlockedEvent> IdentifiersBlocked { get; }

	public IDeliverySubscription<IdentifiersUnblockedEvent> IdentifiersUnblocked { get; }


	/// <summary>
	/// Pagination may be null and is passed to the arguments as is. The whole payload is read as
	/// IdentifiersListResponse rather than unpacked into items. The trailing ! only silences the
	/// nullable warning and adds no runtime check.
	/// </summary>
	public async Task<MqttResult<IdentifiersListResponse>> List(Pagination pagination = null, RequestParameters parameters = null)
	{
		var body = new IdentifiersListArguments(pagination);
		return (await Command<IdentifiersListArguments>(body, parameters).AsMqttResult<IdentifiersListResponse>())!;
	}

	/// <summary>
	///   Get a Identifier from ID
	/// </summary>
	public async Task<MqttResult<SubjectIdentifierDto>> Get(Guid identifierId, RequestParameters parameters) => await Get(identifierId.ToString(), parameters);

	/// <summary>
	/// Converts each Guid with Guid.ToString(), which uses the hyphenated "D" format (36
	/// characters), then forwards to the string overload. Select is lazy, so the conversion happens
	/// when that sequence is enumerated.
	/// </summary>
	public async Task<MqttResult<IList<SubjectIdentifierDto>>> Get(IEnumerable<Guid> identifiersIds, RequestParameters parameters = null) => await Get(identifiersIds.Select(x => x.ToString()), parameters);

	/// <summary>
	///   Get a Identifier from ID
	/// </summary>
	public async Task<MqttResult<SubjectIdentifierDto>> Get(string identifierId, RequestParameters parameters)
	{
		var body = new IdentifiersGetArguments(identifierId);
		// The ?. on Items and FirstOrDefault make a missing or empty list produce a null value
		// instead of throwing. For example, Items = [] gives null, and Items = [a, b] gives a, so
		// any extra items are dropped.
		return (await Command<IdentifiersGetArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersGetResponse>().Items?.FirstOrDefault()))!;
	}

	public async Task<MqttResult<IList<SubjectIdentifierDto>>> Get(IEnumerable<string> identifiersIds, RequestParameters parameters = null)
	{
		var body = new IdentifiersGetArguments(identifiersIds);
		// Unlike the single overload, this keeps every returned item and passes Items through
		// EmptyIfNull instead of a null-conditional access.
		return (await Command<IdentifiersGetArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersGetResponse>().Items.EmptyIfNull()))!;
	}

	public async Task<MqttResult<IdentifiersQueryResponse>> Query(IdentifierFilter filter, RequestParameters parameters = null)
	{
		// Only the filter is set here. The first two constructor arguments are passed as null.
		var body = new IdentifiersQueryArguments(null, null, filter);
		return (await Command<IdentifiersQueryArguments>(body, parameters).AsMqttResult<IdentifiersQueryResponse>())!;
	}

	public async Task<MqttResult<IdentifiersQueryQlResponse>> QueryQl(IdentifierFilter filter, string fieldSet, RequestParameters parameters = null)
	{
		// Same as Query, but it also sends fieldSet and reads the reply as
		// IdentifiersQueryQlResponse, a different response type.
		var body = new IdentifiersQueryQlArguments(null, null, filter, fieldSet);
		return (await Command<IdentifiersQueryQlArguments>(body, parameters).AsMqttResult<IdentifiersQueryQlResponse>())!;
	}


	/// <summary>
	///   Modify an Identifier. This can be used to update one or more properties of Identifiers.
	/// </summary>
	public async Task<MqttResult<IdentifiersModifyResponse>> IdentifierModify(IdentifierModifyDto item, RequestParameters parameters = null)
	{
		// Both modify overloads return the full IdentifiersModifyResponse, with no unpacking to a
		// single item, so callers read the result the same way whether they sent one item or many.
		var body = new IdentifiersModifyArguments(item);
		return (await Command<IdentifiersModifyArguments>(body, parameters).AsMqttResult<IdentifiersModifyResponse>())!;
	}

	public async Task<MqttResult<IdentifiersModifyResponse>> IdentifiersModify(IEnumerable<IdentifierModifyDto> items, RequestParameters parameters = null)
	{
		var body = new IdentifiersModifyArguments(items);
		return (await Command<IdentifiersModifyArguments>(body, parameters).AsMqttResult<IdentifiersModifyResponse>())!;
	}


	/// <summary>
	///   Generate PIN for a Identifier.
	/// </summary>
	public async Task<MqttResult<IdentifierGeneratedPinDto>> IdentifierPinGenerate(IdentifierCodeDto identifier, RequestParameters parameters = null)
	{
		var body = new IdentifiersPinsGenerateArguments(identifier);
		// Returns only the first generated PIN. It is null when the reply's Items list is null or
		// empty.
		return (await Command<IdentifiersPinsGenerateArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersPinsGenerateResponse>().Items?.FirstOrDefault()))!;
	}

	public async Task<MqttResult<IList<IdentifierGeneratedPinDto>>> IdentifiersPinsGenerate(IEnumerable<IdentifierCodeDto> identifiers, RequestParameters parameters = null)
	{
		var body = new IdentifiersPinsGenerateArguments(identifiers);
		// Batch PIN generation: the reply's item list is returned as a whole after EmptyIfNull.
		return (await Command<IdentifiersPinsGenerateArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersPinsGenerateResponse>().Items.EmptyIfNull()))!;
	}


	/// <summary>
	///   Generate QR for a Identifier.
	/// </summary>
	public async Task<MqttResult<IdentifierGeneratedQRDto>> IdentifierQRGenerate(IdentifierCodeGenerateQRDto identifier, RequestParameters parameters = null)
	{
		var body = new IdentifiersQRsGenerateArguments(identifier);
		// The QR overloads follow the PIN pair. The single form keeps only the first item, and the
		// batch form returns all items.
		return (await Command<IdentifiersQRsGenerateArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersQRGenerateResponse>().Items?.FirstOrDefault()))!;
	}

	public async Task<MqttResult<IList<IdentifierGeneratedQRDto>>> IdentifiersQRsGenerate(IEnumerable<IdentifierCodeGenerateQRDto> identifiers, RequestParameters parameters = null)
	{
		var body = new IdentifiersQRsGenerateArguments(identifiers);
		return (await Command<IdentifiersQRsGenerateArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersQRGenerateResponse>().Items.EmptyIfNull()))!;
	}

	/// <summary>
	///   Generate identifier code.
	/// </summary>
	public async Task<MqttResult<GeneratedIdentifierKeyDto>> IdentifiersCodeGenerate(AccessControl.IdentifierType identifierType, RequestParameters parameters = null)
	{
		var body = new IdentifiersCodeGenerateArguments(identifierType);
		// Asks for a generated code for one identifier type and returns the first key, or null
		// when the reply has no items.
		return (await Command<IdentifiersCodeGenerateArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersCodeGenerateResponse>().Items?.FirstOrDefault()))!;
	}

	public async Task<MqttResult<IList<GeneratedIdentifierKeyDto>>> IdentifiersCodesGenerate(IEnumerable<AccessControl.IdentifierType> identifierTypes, RequestParameters parameters = null)
	{
		var body = new IdentifiersCodeGenerateArguments(identifierTypes);
		// Sends all the types in one request through the same arguments type as the single-type
		// method, and returns the whole list.
		return (await Command<IdentifiersCodeGenerateArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersCodeGenerateResponse>().Items.EmptyIfNull()))!;
	}

	/// <summary>
	///   Block a Identifier.
	/// </summary>
	public async Task<MqttResult<IdentifierDto>> Block(Guid identifierId, RequestParameters parameters = null) => await Block(identifierId.ToString(), parameters);

	/// <summary>
	/// Formats each Guid with ToString() and forwards to the string batch overload, which sends the
	/// block command.
	/// </summary>
	public async Task<MqttResult<IList<IdentifierDto>>> Block(IEnumerable<Guid> identifiersIds, RequestParameters parameters = null) => await Block(identifiersIds.Select(x => x.ToString()), parameters);

	public async Task<MqttResult<IdentifierDto>> Block(string identifierId, RequestParameters parameters = null)
	{
		var body = new IdentifiersBlockArguments(identifierId);
		// Yields the first IdentifierDto from the block reply, or null when Items is null or
		// empty.
		return (await Command<IdentifiersBlockArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersBlockResponse>().Items?.FirstOrDefault()))!;
	}

	public async Task<MqttResult<IList<IdentifierDto>>> Block(IEnumerable<string> identifiersIds, RequestParameters parameters = null)
	{
		var body = new IdentifiersBlockArguments(identifiersIds);
		return (await Command<IdentifiersBlockArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersBlockResponse>().Items.EmptyIfNull()))!;
	}


	/// <summary>
	///   Unblock a Identifier.
	/// </summary>
	public async Task<MqttResult<IdentifierDto>> Unblock(Guid subjectId, RequestParameters parameters = null) => await Unblock(subjectId.ToString(), parameters);

	/// <summary>
	/// Formats each Guid with ToString() and forwards to the string batch overload. The single Guid
	/// overload above does the same and passes its subjectId on as the identifier string.
	/// </summary>
	public async Task<MqttResult<IList<IdentifierDto>>> Unblock(IEnumerable<Guid> identifiersIds, RequestParameters parameters = null) => await Unblock(identifiersIds.Select(x => x.ToString()), parameters);

	public async Task<MqttResult<IdentifierDto>> Unblock(string subjectId, RequestParameters parameters = null)
	{
		var body = new IdentifiersUnblockArguments(subjectId);
		// Uses the same first-item rule as Block, so a reply with no items gives a null value.
		return (await Command<IdentifiersUnblockArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersUnblockResponse>().Items?.FirstOrDefault()))!;
	}

	public async Task<MqttResult<IList<IdentifierDto>>> Unblock(IEnumerable<string> identifiersIds, RequestParameters parameters = null)
	{
		var body = new IdentifiersUnblockArguments(identifiersIds);
		return (await Command<IdentifiersUnblockArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersUnblockResponse>().Items.EmptyIfNull()))!;
	}

	/// <summary>
	/// Only a batch form exists for active access groups. This overload converts the Guids to
	/// strings and forwards.
	/// </summary>
	public async Task<MqttResult<IList<ActiveAccessGroupsDto>>> IdentifiersActiveAccessGroupsGet(IEnumerable<Guid> identifiersIds,
		RequestParameters parameters = null) => await IdentifiersActiveAccessGroupsGet(identifiersIds.Select(x => x.ToString()), parameters);

	public async Task<MqttResult<IList<ActiveAccessGroupsDto>>> IdentifiersActiveAccessGroupsGet(IEnumerable<string> identifiersIds,
		RequestParameters parameters = null)
	{
		var body = new IdentifiersActiveAccessGroupsGetArguments(identifiersIds);
		// Returns one ActiveAccessGroupsDto per item in the reply, with the list passed through
		// EmptyIfNull.
		return (await Command<IdentifiersActiveAccessGroupsGetArguments>(body, parameters).AsMqttResult(delivery => delivery.GetPayload<IdentifiersActiveAccessGroupsResponse>().Items.EmptyIfNull()))!;
	}
}
