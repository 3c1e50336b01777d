using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Proxy for the access-control-provider endpoint, addressed on the node it is given. It
    /// declares no calls or subscriptions of its own.
    /// </summary>
    internal class StorageAclProviderServiceClient : RemoteEndpoint, IStorageAclProviderServiceClient
    {
        /// <summary>
        /// Endpoint name "access_control_provider" together with the provider API signature, which
        /// carries the node.
        /// </summary>
        public StorageAclProviderServiceClient(IServiceContext context, string node = default, ILogger<IStorageAclProviderServiceClient> logger = default) 
            : base(context, Brivimex.AccessControl.AccessControlProviderAPI.Signature.WithNode(node), "access_control_provider", logger)
        {

        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessControl.AccessControlProviderAPI>();
    }
}
