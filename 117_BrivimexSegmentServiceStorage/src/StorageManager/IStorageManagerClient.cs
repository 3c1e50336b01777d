using System.Threading.Tasks;
using Brivimex;
using Brivimex.API;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.StorageManager.Events;
using Brivimex.Segment.Service.Storage.StorageManager.Commands;

namespace Brivimex.Segment.Service.Storage.StorageManager
{
    /// <summary>
    /// Client implementing storage manager service interface <see cref="IStorageManagerService"/>.
    /// </summary>
    public interface IStorageManagerClient : IRemoteEndpoint
    {
        #region Events

        /// <summary>
        /// Handling of the <see cref="BackupCreatedEvent"/> event.
        /// </summary>
        IDeliverySubscription<BackupCreatedEvent> BackupCreated { get; }

        #endregion
        #region Requests: Storage manager

        /// <summary>
        /// Sends command <see cref="IStorageManagerService.Backup()"/> to the service.
        /// </summary>
        /// <returns>Backup command response.<para>
        /// Exceptions:<br/>
        /// <see cref="InstanceNotAvailableException" />
        /// <see cref="BrivimexClientTimeoutException" />
        /// <see cref="BrivimexClientException" />.<br/></para>
        /// </returns>
        Task<MqttResult<BackupResponse>> Backup(RequestParameters parameters = default);

        #endregion
    }
}
