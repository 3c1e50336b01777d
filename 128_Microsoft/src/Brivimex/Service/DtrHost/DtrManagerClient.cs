/*
 * Client for the dtr_manager endpoint: it reuses the device manager client base, passing the
 * DtrManagerAPI signature scoped to an optional node, and reports DtrManagerAPI metadata as its
 * API.
 */
using Microsoft.Extensions.Logging;

using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Device.Manager;
using Brivimex.Service;
using Brivimex.Service.DtrHost;


namespace Brivimex.Service.DtrHost
{
    internal class DtrManagerClient : DeviceManagerClient, IDtrManagerClient
    {
        public DtrManagerClient(IServiceContext context, string node = null, ILogger<DtrManagerClient> logger = null) : base(context, DtrManagerAPI.Signature.WithNode(node), "dtr_manager", logger)
        {

        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<DtrManagerAPI>();
    }
}
