/*
 * Wraps the archive service's remote endpoint, bound to the archive signature for a given node
 * under the "archive" schema. Both query commands turn the raw QueryResponse into an
 * ArchiveQueryResponse of VerbalizedEvent items. QueryChunks loops over Query page by page, so it
 * depends on the paging data that conversion copies.
 */
namespace Brivimex.Service.Archive
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Brivimex.API;
    using API.Metadata;
    using Bus.Mqtt;
    using Microsoft.Extensions.Logging;
    using Brivimex.Service;
    using Brivimex.Service.Archive.Commands;
    using Brivimex.Service.Archive.Events;

    internal class ArchiveClient : RemoteEndpoint, IArchiveClient
    {
        public ArchiveClient(
            IServiceContext context,
            string node = default,
            ILogger<ArchiveClient> logger = default
        ): base(
            context,
            ArchiveAPI.Signature.WithNode(node),
            logger: logger,
            schema: "archive"
        )
        {
            #region Events
            // Each subscription is created once here, and the get-only properties keep these
            // instances for the client's lifetime.
            BackupCreated = Events.CreateTypedSubscription<BackupCreatedEvent>();
            BackupRestored = Events.CreateTypedSubscription<BackupRestoredEvent>();
            #endregion
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<ArchiveAPI>();

        public IDeliverySubscription<BackupCreatedEvent> BackupCreated { get; }

        public IDeliverySubscription<BackupRestoredEvent> BackupRestored { get; }
        
        
        #region Commands
        public async Task<MqttResult<ArchiveQueryResponse>> Query(
            QueryArguments arguments,
            RequestParameters parameters = default
        ) => await Command(
            arguments,
            parameters
        ).AsMqttResult(delivery =>
        {
            // Each payload item is wrapped in a VerbalizedEvent, and PagedResult is copied
            // unchanged so QueryChunks can read HasMoreData from it.
            var payload = delivery.GetPayload<QueryResponse>();
            var result = new ArchiveQueryResponse();
            result.Items = payload.Items
                .EmptyIfNull()
                .Select(item => new VerbalizedEvent(item))
                .ToList();
            result.PagedResult = payload.PagedResult;
            return result;
        });
        
         public async Task<MqttResult<ArchiveQueryResponse>> QueryWithFilter(
            QueryFilterArguments arguments,
            RequestParameters parameters = default
        ) => await Command(
            arguments,
            parameters
        ).AsMqttResult(delivery =>
        {
            // Same conversion as Query; only the arguments type differs.
            var payload = delivery.GetPayload<QueryResponse>();
            var result = new ArchiveQueryResponse();
            result.Items = payload.Items
                .EmptyIfNull()
                .Select(item => new VerbalizedEvent(item))
                .ToList();
            result.PagedResult = payload.PagedResult;
            return result;
        });

        public async Task QueryChunks(
            QueryArguments arguments,
            Func<ArchiveQueryResponse,Task<bool>> chunkCallback,
            int chunkSize = 256,
            RequestParameters parameters = default
        )
        {
            // Any pagination the caller set is replaced with a new one of chunkSize. The caller's
            // arguments object is changed in place, so it still holds the last PageIndex after
            // return.
            arguments.Pagination = new Pagination(chunkSize);
            bool hasMoreData;
            do
            {
                // With chunkSize 256, the index is incremented once after each page, so the next
                // request asks for the following 256 items.
                var response = await Query(arguments, parameters).Unwrap();
                var shouldContinue = await chunkCallback(response);
                // Returning false stops the loop before the index moves, so no further page is
                // requested even if more data exists.
                if (!shouldContinue) {
                    break;
                }
                arguments.Pagination.PageIndex++;
                // This is read after the callback, so the final page is still delivered before the
                // loop ends.
                hasMoreData = response.PagedResult.HasMoreData;
            } while (hasMoreData);
        }
        
        /// <summary>
        /// Backup and BackupRestore read the reply directly as the response type, without the item
        /// conversion the queries do.
        /// </summary>
        public async Task<MqttResult<BackupResponse>> Backup(
            BackupArguments arguments = default,
            RequestParameters parameters = default
        ) => await Command(
            arguments,
            parameters
        ).AsMqttResult<BackupResponse>();
        
        public async Task<MqttResult<BackupRestoreResponse>> BackupRestore(
            BackupRestoreArguments arguments,
            RequestParameters parameters = default
        ) => await Command(
            arguments,
            parameters
        ).AsMqttResult<BackupRestoreResponse>();
        #endregion
    }
}
