using System.Threading.Tasks;
using Brivimex.AccessPoint.Manager.Commands;
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Manager.Commands;

namespace Brivimex.Service.NCHost.Client
{
    /// <summary>
    /// Client of the NC host, the service that serves the node's NC controllers as devices and
    /// their access points; it answers the device manager's and the access-point manager's list
    /// commands for what it serves.
    /// </summary>
    public interface INCHostClient : IRemoteEndpoint
    {
        Task<MqttResult<DevicesListResponse>> DevicesList(DevicesListArguments? arguments = default, RequestParameters? parameters = default);

        Task<MqttResult<AccessPointsListResponse>> AccessPointsList(AccessPointsListArguments arguments, RequestParameters? parameters = default);
    }
}
