/*
 * Talks to a remote access control provider to fetch rule snapshots for the calling service.
 * GetBySignature puts the single string form of the context's own service signature into the
 * request set and sends it with the given timeout. A null cancellation token becomes the default
 * token, which is never cancelled.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Service;
using Brivimex.AccessControl.Commands;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageAclProviderServiceClient : RemoteEndpoint, IStorageAclProviderServiceClient
    {
        /// <summary>
        /// Binds the provider API signature to the requested node under the endpoint name
        /// access_control_provider. No event subscriptions are created.
        /// </summary>
        public StorageAclProviderServiceClient(IServiceContext context, string node = default, ILogger<IStorageAclProviderServiceClient> logger = default) 
            : base(context, Brivimex.AccessControl.AccessControlProviderAPI.Signature.WithNode(node), "access_control_provider", logger)
        {

        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessControl.AccessControlProviderAPI>();

        /// <summary>
        /// Asks the provider for the snapshot of the rules held for this client's own service signature.
        /// </summary>
        public Task<MqttResult<object>> GetBySignature(TimeSpan? timeout = null, CancellationToken? cancellationToken = null)
            => Command(new AclSnapshotGetArguments { Signatures = new HashSet<string> { Context.ServiceSignature.ToString() } },
                new RequestParameters { Timeout = timeout, CancellationToken = cancellationToken ?? default }).AsMqttResult<object>();
    }
}
