/*
 * Creates initialized device clients from a full endpoint signature or from a device signature
 * plus an optional node.
 */
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device
{
    public interface IDeviceClientFactory
    {
        Task<IDeviceClient> Create(EndpointSignature signature);

        Task<IDeviceClient> Create(DeviceSignature signature, string node = default);
    }
}
