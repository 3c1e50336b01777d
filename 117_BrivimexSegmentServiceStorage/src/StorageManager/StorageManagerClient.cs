/*
 * Client for the remote storage manager endpoint, reached under the "storage_manager" name on the
 * API signature bound to the given node. It exposes a typed subscription to backup-created events
 * and a "backup" command whose reply is decoded as a BackupResponse. The constructor does not
 * initialize the client; the factory calls Initialize.
 */
using Microsoft.Extensions.Logging;

using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Segment.Service.Storage.StorageManager.Commands;
using Brivimex.Segment.Service.Storage.StorageManager.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage.StorageManager
{
	internal class StorageManagerClient : RemoteEndpoint, IStorageManagerClient
	{
		public StorageManagerClient(IServiceContext context, string node = null, ILogger<StorageManagerClient> logger = null)
			: base(context, StorageManagerAPI.Signature.WithNode(node), "storage_manager", logger)
		{
			// The subscription is created once in the constructor, and the get-only property keeps
			// it for the client's lifetime.
			BackupCreated = Events.CreateTypedSubscription<BackupCreatedEvent>();
		}
		public override IApiEndpointMetadata API => ApiMetadata.FromType<StorageManagerAPI>();
		public IDeliverySubscription<BackupCreatedEvent> BackupCreated { get; }

        /// <summary>
        /// The command is named by string, and parameters, null by default, are passed on
        /// unchanged.
        /// </summary>
        public Task<MqttResult<BackupResponse>> Backup(RequestParameters parameters = null) => Command("backup", parameters).AsMqttResult<BackupResponse>();
    }
}
