/*
 * Exposes the remote worktime modification manager as a typed client over the MQTT bus. Each
 * operation wraps its inputs in an arguments object, sends it through the inherited Command call
 * and turns the reply delivery into an MqttResult. Guid-keyed overloads convert their ids to
 * strings and delegate, so only the string overloads build Get and Delete arguments. Single and
 * batch variants share arguments and response types and differ only in how the response Items are
 * unwrapped. Added, modified and deleted events are typed subscriptions created once at
 * construction.
 */
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.WorktimeModification;
using Brivimex.Segment.Service.Storage.WorktimeModification.Commands;
using Brivimex.Segment.Service.Storage.WorktimeModification.Dto;
using Brivimex.Segment.Service.Storage.WorktimeModification.Events;
using Brivimex.Segment.Service.Storage.WorktimeModification.Filters;

namespace Brivimex.Segment.Service.Storage
{
  /// <summary>
  /// The base class receives WorktimeModificationAPI's signature bound to the given node, together
  /// with the fixed manager name that identifies the remote endpoint.
  /// </summary>
  internal class StorageWorktimeModificationServiceClient : RemoteEndpoint, IStorageWorktimeModificationServiceClient
  {
    public StorageWorktimeModificationServiceClient(IServiceContext context, string node = null, ILogger<IStorageWorktimeModificationServiceClient> logger = null) : base(context, WorktimeModificationAPI.Signature.WithNode(node), "worktime_modification_manager", logger)
    {
      // The subscriptions are created here, before the factory calls Initialize, and the get-only
      // properties mean they are never replaced afterwards.
      WorktimeModificationsAdded = Events.CreateTypedSubscription<WorktimeModificationsAddedEvent>();
      WorktimeModificationsModified = Events.CreateTypedSubscription<WorktimeModificationsModifiedEvent>();
      WorktimeModificationsDeleted = Events.CreateTypedSubscription<WorktimeModificationsDeletedEvent>();
    }

    public override IApiEndpointMetadata API => ApiMetadata.FromType<WorktimeModificationAPI>();

    public IDeliverySubscription<WorktimeModificationsAddedEvent> WorktimeModificationsAdded { get; }

    public IDeliverySubscription<WorktimeModificationsModifiedEvent> WorktimeModificationsModified { get; }

    public IDeliverySubscription<WorktimeModificationsDeletedEvent> WorktimeModificationsDeleted { get; }

     
    public async Task<MqttResult<WorktimeModificationsListResponse>> List(Pagination pagination = default(Pagination), RequestParameters parameters = default(RequestParameters))
    {
      // Only pagination is sent, and the response type comes back as is, without the Items
      // unwrapping used by Get, Add and Delete.
      return await Command<WorktimeModificationsListArguments>( new WorktimeModificationsListArguments(pagination), parameters).AsMqttResult<WorktimeModificationsListResponse>();
    }
     
    public async Task<MqttResult<WorktimeModificationsQueryResponse>> Query(WorktimeModificationsQueryArguments arguments, RequestParameters parameters = default(RequestParameters))
    {
      return await Command<WorktimeModificationsQueryArguments>( arguments, parameters).AsMqttResult<WorktimeModificationsQueryResponse>();
    }
     
    public async Task<MqttResult<WorktimeModificationsQueryQlResponse>> QueryQl(WorktimeModificationFilter filter, string fieldSet = default(string),  Pagination pagination = default(Pagination), Sort sort = default(Sort), RequestParameters parameters = default(RequestParameters))
    {
      // The arguments constructor takes pagination, sort, filter, fieldSet, which is a different
      // order from this method's parameters, so keep both in step when changing either.
      return await Command<WorktimeModificationsQueryQlArguments>( new WorktimeModificationsQueryQlArguments(pagination, sort, filter, fieldSet), parameters).AsMqttResult<WorktimeModificationsQueryQlResponse>();
    }

    public async Task<MqttResult<WorktimeModificationDto>> Get( global::System.Guid WorktimeModificationId, RequestParameters parameters)
    {
      // Guid.ToString() gives the hyphenated 36-character form (32 hex digits and four hyphens),
      // and the string overload sends that form.
      return await Get( WorktimeModificationId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<WorktimeModificationDto>>> Get(IEnumerable<global::System.Guid> WorktimeModificationsIds, RequestParameters parameters = default(RequestParameters))
    {
      return await Get( WorktimeModificationsIds.Select(x=>x.ToString()), parameters);
    }
     
    public async Task<MqttResult<WorktimeModificationDto>> Get( string WorktimeModificationId, RequestParameters parameters)
    {
      // The single result is the first of the response Items. When Items is null or empty, this
      // mapping yields the DTO's default instead of throwing.
      return await Command<WorktimeModificationsGetArguments>( new WorktimeModificationsGetArguments( WorktimeModificationId), parameters).AsMqttResult(delivery => delivery.GetPayload<WorktimeModificationsGetResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<WorktimeModificationDto>>> Get(IEnumerable<string> WorktimeModificationsIds, RequestParameters parameters = default(RequestParameters))
    {

      // Batch Get keeps every returned item rather than the first. Results are not matched against
      // the requested ids, so their order and count follow the server's reply.
      return await Command<WorktimeModificationsGetArguments>( new WorktimeModificationsGetArguments( WorktimeModificationsIds), parameters).AsMqttResult(delivery => delivery.GetPayload<WorktimeModificationsGetResponse>().Items.EmptyIfNull());
    }

    public async Task<MqttResult<WorktimeModificationDto>> Add(WorktimeModificationAddDto item, RequestParameters parameters = null)
    {
      // The same arguments type carries one or many DTOs. The single form returns the first DTO in
      // the reply, or default if there is none.
      return await Command<WorktimeModificationsAddArguments>( new WorktimeModificationsAddArguments( item), parameters).AsMqttResult(delivery => delivery.GetPayload<WorktimeModificationsAddResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<WorktimeModificationDto>>> Add(IEnumerable<WorktimeModificationAddDto> items, RequestParameters parameters = null)
    {
      return await Command<WorktimeModificationsAddArguments>( new WorktimeModificationsAddArguments( items), parameters).AsMqttResult(delivery => delivery.GetPayload<WorktimeModificationsAddResponse>().Items.EmptyIfNull());
    }
     
    public async Task<MqttResult<WorktimeModificationsModifyResponse>> Modify(WorktimeModificationModifyDto item, RequestParameters parameters = null)
    {
      // Modify returns the raw modify response instead of DTOs, so callers read its fields
      // themselves.
      return await Command<WorktimeModificationsModifyArguments>( new WorktimeModificationsModifyArguments( item), parameters).AsMqttResult<WorktimeModificationsModifyResponse>();
    }
     
    public async Task<MqttResult<WorktimeModificationsModifyResponse>> Modify(IEnumerable<WorktimeModificationModifyDto> items, RequestParameters parameters = null)
    {
      return await Command<WorktimeModificationsModifyArguments>( new WorktimeModificationsModifyArguments( items), parameters).AsMqttResult<WorktimeModificationsModifyResponse>();
    }

    public async Task<MqttResult<WorktimeModificationDto>> Delete( global::System.Guid WorktimeModificationId, RequestParameters parameters = null)
    {
      // Guid ids go through their string form, as in Get.
      return await Delete( WorktimeModificationId.ToString(), parameters);
    }

    public async Task<MqttResult<IList<WorktimeModificationDto>>> Delete(IEnumerable<global::System.Guid> WorktimeModificationsIds, RequestParameters parameters = null)
    {
      return await Delete( WorktimeModificationsIds.Select(x=>x.ToString()), parameters);
    }
     
    public async Task<MqttResult<WorktimeModificationDto>> Delete( string WorktimeModificationId, RequestParameters parameters = null)
    {
      return await Command<WorktimeModificationsDeleteArguments>( new WorktimeModificationsDeleteArguments( WorktimeModificationId), parameters).AsMqttResult(delivery => delivery.GetPayload<WorktimeModificationsDeleteResponse>().Items?.FirstOrDefault());
    }

    public async Task<MqttResult<IList<WorktimeModificationDto>>> Delete(IEnumerable<string> WorktimeModificationsIds, RequestParameters parameters = null)
    {

      // Whatever Items the reply holds become the result, so this method does not flag a requested
      // id that is missing from it.
      return await Command<WorktimeModificationsDeleteArguments>( new WorktimeModificationsDeleteArguments( WorktimeModificationsIds), parameters).AsMqttResult(delivery => delivery.GetPayload<WorktimeModificationsDeleteResponse>().Items.EmptyIfNull());
    }
     
  }
}
