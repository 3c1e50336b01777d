/*
 * Implements the visitor-control client on top of RemoteEndpoint, bound to the visitor control API
 * signature for a given node. The constructor creates one typed subscription per event. Each
 * request method sends its arguments through the inherited Command call and maps the reply payload
 * to the declared result type with AsMqttResult. AllVisitorRequestsByBatchesQuery builds on
 * VisitorRequestsQuery, repeating it page by page and collecting the items.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.VisitorControl.Commands;
using Brivimex.Service.VisitorControl.Dto;
using Brivimex.Service.VisitorControl.Events;

namespace Brivimex.Service.VisitorControl
{
    public class VisitorControlClient : RemoteEndpoint, IVisitorControlClient
    {
        /// <summary>
        /// The node is attached to the API signature through WithNode, so the client addresses the
        /// visitor-control service on that node. Both node and logger are optional and default to
        /// null.
        /// </summary>
        public VisitorControlClient(IServiceContext context, string node = null, ILogger<VisitorControlClient> logger = null) : base(context, VisitorControlAPI.Signature.WithNode(node), "visitor_control", logger)
        {
            // Subscriptions are made once here and exposed through get-only properties, so each
            // property returns the same subscription object for the life of this client.
            VisitorRequestsModified = Events.CreateTypedSubscription<VisitorRequestsModifiedEvent>();
            VisitorRequestsRegistered = Events.CreateTypedSubscription<VisitorRequestsRegisteredEvent>();
            VisitorRequestsDeleted = Events.CreateTypedSubscription<VisitorRequestsDeletedEvent>();
            VisitorRequestStateChanged = Events.CreateTypedSubscription<VisitorRequestsStateChangedEvent>();
            EntityScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();

            BackupCreated = Events.CreateTypedSubscription<BackupCreatedEvent>();
            BackupRestored = Events.CreateTypedSubscription<BackupRestoredEvent>();
        }

        /// <summary>
        /// This property is expression-bodied, so the metadata is read from VisitorControlAPI again
        /// on every access rather than kept in the instance.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<VisitorControlAPI>();

        public IDeliverySubscription<VisitorRequestsModifiedEvent> VisitorRequestsModified { get; }

        public IDeliverySubscription<VisitorRequestsRegisteredEvent> VisitorRequestsRegistered { get; }

        public IDeliverySubscription<VisitorRequestsDeletedEvent> VisitorRequestsDeleted { get; }

        public IDeliverySubscription<VisitorRequestsStateChangedEvent> VisitorRequestStateChanged { get; }

        public IDeliverySubscription<EntityScopesModifiedEvent> EntityScopesModified { get; }

        public IDeliverySubscription<BackupCreatedEvent> BackupCreated { get; }

        public IDeliverySubscription<BackupRestoredEvent> BackupRestored { get; }


        public Task<MqttResult<VisitorRequestsListResponse>>
            VisitorRequestsList(
                VisitorRequestsListArguments arguments,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).
                        AsMqttResult<VisitorRequestsListResponse>
                        (d => d.GetPayload<VisitorRequestsListResponse>());


        /// <summary>
        /// The reply is a response object, but only its Items list, passed through EmptyIfNull, is
        /// handed to the caller as the result.
        /// </summary>
        public Task<MqttResult<IList<VisitorRequestDto>>>
            VisitorRequestsGet(
                VisitorRequestsGetArguments arguments,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).
                        AsMqttResult<IList<VisitorRequestDto>>
                            (d => d.GetPayload<VisitorRequestsGetResponse>().Items.EmptyIfNull());


        public Task<MqttResult<VisitorRequestsModifyResponse>>
            VisitorRequestsModify(
                VisitorRequestsModifyArguments arguments,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).
                        AsMqttResult<VisitorRequestsModifyResponse>
                            (d => d.GetPayload<VisitorRequestsModifyResponse>());


        /// <summary>
        /// Unlike its siblings, this method sends a tuple of an explicit command name and the
        /// arguments instead of the arguments alone.
        /// </summary>
        public Task<MqttResult<IList<VisitorRequestDto>>>
            VisitorRequestsRegister(
                VisitorRequestsRegisterArguments arguments,
                RequestParameters parameters = null) =>
                    Command(("visitor_requests_register", arguments), parameters).
                        AsMqttResult<IList<VisitorRequestDto>>
                            (d => d.GetPayload<VisitorRequestsRegisterResponse>().Items.EmptyIfNull());


        public Task<MqttResult<VisitorRequestsCompleteResponse>>
            VisitorRequestsComplete(
                VisitorRequestsCompleteArguments arguments,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).
                        AsMqttResult<VisitorRequestsCompleteResponse>
                            (d => d.GetPayload<VisitorRequestsCompleteResponse>());


        public Task<MqttResult<IList<VisitorRequestDto>>>
            VisitorRequestsDelete(
                VisitorRequestsDeleteArguments arguments,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).AsMqttResult<IList<VisitorRequestDto>>
                        (d => d.GetPayload<VisitorRequestsDeleteResponse>().Items.EmptyIfNull());


        public Task<MqttResult<VisitorRequestsQueryResponse>>
            VisitorRequestsQuery(
                VisitorRequestsQueryArguments arguments, 
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).
                        AsMqttResult<VisitorRequestsQueryResponse>
                            (d => d.GetPayload<VisitorRequestsQueryResponse>());

               
        /// <summary>
        /// Requests pages one after another and concatenates their items. No further pages are
        /// fetched when arguments.Pagination is null or the first reply reports at most one page.
        /// PageIndex is advanced in place, so the caller's arguments object is left pointing past
        /// the last page fetched.
        /// </summary>
        public async Task<IList<VisitorRequestDto>> 
            AllVisitorRequestsByBatchesQuery(
                VisitorRequestsQueryArguments arguments, 
                RequestParameters parameters = null) 
        {
            var result = new List<VisitorRequestDto>();

            var chunk = await VisitorRequestsQuery(arguments, parameters).Unwrap();

            if (chunk.Items.IsNotNullOrEmpty())
                result.AddRange(chunk.Items);

            // Example with PageIndex starting at 0 and TotalPages 3: page 0 is added above, then
            // PageIndex becomes 1 and page 1 is fetched. The loop adds page 1, moves to 2 and
            // fetches page 2, then adds page 2, moves to 3 and fetches again. The check 3 < 3
            // fails, so that last reply is not added and the result holds pages 0 to 2.
            if (arguments.Pagination.IsNotNull() && chunk.PagedResult.TotalPages > 1)
            {
                arguments.Pagination.PageIndex++;
                chunk = await VisitorRequestsQuery(arguments, parameters).Unwrap();
                // The loop also ends when a page comes back empty or null. The TotalPages it
                // compares against comes from the most recent reply.
                while (chunk.Items.IsNotNullOrEmpty() && arguments.Pagination.PageIndex < chunk.PagedResult.TotalPages)
                {
                    result.AddRange(chunk.Items);
                    arguments.Pagination.PageIndex++;
                    chunk = await VisitorRequestsQuery(arguments, parameters).Unwrap();
                }
            }

            return result;
        }

        public Task<MqttResult<IList<EntityScope>>>
            VisitorRequestsScopesGet(
                EntitiesScopesGetArguments arguments,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).
                        AsMqttResult<IList<EntityScope>>
                            (d => d.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());

        public Task<MqttResult<EntitiesScopesSetResponse>>
            VisitorRequestsScopesSet(
                EntitiesScopesSetArguments arguments,
                RequestParameters parameters = null) => Command(arguments, parameters).AsMqttResult<EntitiesScopesSetResponse>(d => d.GetPayload<EntitiesScopesSetResponse>());

        /// <summary>
        /// Backup and BackupRestore call AsMqttResult without a payload selector, unlike the other
        /// commands, which pick the response out of the payload explicitly.
        /// </summary>
        public Task<MqttResult<BackupResponse>> 
            Backup(
                BackupArguments arguments = null,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).AsMqttResult<BackupResponse>();

        public Task<MqttResult<BackupRestoreResponse>> 
            BackupRestore(
                BackupRestoreArguments arguments,
                RequestParameters parameters = null) =>
                    Command(arguments, parameters).AsMqttResult<BackupRestoreResponse>();
    }
}
