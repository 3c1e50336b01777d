using System.Threading.Tasks;
using Brivimex.AccessPoint.Manager.Commands;
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Manager.Commands;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Brivimex.Service.NCHost.Client
{
    /// <summary>
    /// Remote endpoint of the NC host on a node; each list command goes out under the name its
    /// arguments carry (devices_list, access_points_list).
    /// </summary>
    public class NCHostClient : RemoteEndpoint, INCHostClient
    {
        public const string SignatureBase = "/sys/nc_host";

        public static readonly EndpointSignature Signature = SignatureBase;

        public NCHostClient(IServiceContext context, string? node = default, ILogger<NCHostClient>? logger = default)
            : base(context, Signature.WithNode(node), "nc_host", logger)
        {
        }

        public Task<MqttResult<DevicesListResponse>> DevicesList(DevicesListArguments? arguments = default, RequestParameters? parameters = default)
            => Command(arguments ?? new DevicesListArguments(), parameters).AsMqttResult<DevicesListResponse>();

        public Task<MqttResult<AccessPointsListResponse>> AccessPointsList(AccessPointsListArguments arguments, RequestParameters? parameters = default)
            => Command(arguments, parameters).AsMqttResult<AccessPointsListResponse>();
    }

    /// <summary>
    /// Builds initialized NC host clients for a node; name and details are not used.
    /// </summary>
    internal class NCHostClientFactory(IServiceContext context) : IEndpointFactory<INCHostClient>
    {
        public async Task<INCHostClient> Create(string node, string? name = null, string? details = null)
        {
            var result = new NCHostClient(context, node, context.ServiceProvider.GetService<ILogger<NCHostClient>>());
            await result.Initialize();
            return result;
        }
    }
}
