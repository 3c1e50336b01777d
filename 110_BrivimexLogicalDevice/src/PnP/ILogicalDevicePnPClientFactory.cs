/*
 * Asynchronous factory for plug-and-play clients, which takes an optional node.
 */
using System.Threading.Tasks;

namespace Brivimex.LogicalDevice.PnP
{
    public interface ILogicalDevicePnPClientFactory
    {
        Task<ILogicalDevicePnPClient> Create(string? node = null);
    }
}
