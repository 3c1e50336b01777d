/*
 * Base contract for every logical device client: a remote endpoint that also reports its
 * LogicalDeviceType.
 */
using Brivimex.Service;

namespace Brivimex.LogicalDevice
{
    public interface ILogicalDeviceClient: IRemoteEndpoint
    {
        LogicalDeviceType Type { get; }
    }
}
