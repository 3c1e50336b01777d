/*
 * Creates an initialized device manager client for an endpoint signature.
 */
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device.Manager
{
    public interface IDeviceManagerClientFactory
    {
        Task<IDeviceManagerClient> Create(EndpointSignature signature);
    }
}
