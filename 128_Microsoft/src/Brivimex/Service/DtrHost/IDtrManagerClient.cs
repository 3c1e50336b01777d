using Brivimex.Device.Manager;

namespace Brivimex.Service.DtrHost
{
    /// <summary>
    /// Client of the DTR host's manager endpoint: the device manager's commands and events for the
    /// readers the host holds.
    /// </summary>
    public interface IDtrManagerClient : IDeviceManagerClient
    {
    }
}
