/*
 * Defines the archive client contract that DI consumers depend on: two backup event subscriptions
 * plus query, filtered query, chunked query, backup and restore commands.
 */
using System;
using System.Threading.Tasks;

namespace Brivimex.Service.Archive
{
    using Bus.Mqtt;
    using Brivimex.Service.Archive.Commands;
    using Brivimex.Service.Archive.Events;

    public interface IArchiveClient: IRemoteEndpoint
    {   
        #region Events
        IDeliverySubscription<BackupCreatedEvent> BackupCreated { get; }
        IDeliverySubscription<BackupRestoredEvent> BackupRestored { get; }
        #endregion
        
        #region Commands
        Task<MqttResult<ArchiveQueryResponse>> Query(
            QueryArguments arguments,
            RequestParameters parameters = default
        );
        
        Task<MqttResult<ArchiveQueryResponse>> QueryWithFilter(
            QueryFilterArguments arguments,
            RequestParameters parameters = default
        );

        /// <summary>
        /// In ArchiveClient, chunkCallback runs once per page, and the loop stops when it returns
        /// false or no more data remains; chunkSize sets the page size.
        /// </summary>
        Task QueryChunks(
            QueryArguments arguments,
            Func<ArchiveQueryResponse,Task<bool>> chunkCallback,
            int chunkSize = 256,
            RequestParameters parameters = default
        );
        
        /// <summary>
        /// Arguments may be omitted for Backup but are required for BackupRestore.
        /// </summary>
        Task<MqttResult<BackupResponse>> Backup(
            BackupArguments arguments = default,
            RequestParameters parameters = default
        );
        
        Task<MqttResult<BackupRestoreResponse>> BackupRestore(
            BackupRestoreArguments arguments,
            RequestParameters parameters = default
        );
        #endregion
    }
}
