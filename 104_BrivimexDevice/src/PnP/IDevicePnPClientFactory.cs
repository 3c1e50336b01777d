/*
 * Creates an initialized plug-and-play client, optionally for a specific node.
 */
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device.PnP
{
    public interface IDevicePnPClientFactory
    {
        Task<IDevicePnPClient> Create(string node = default);
    }
}
