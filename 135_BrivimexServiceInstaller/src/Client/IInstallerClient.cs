using Brivimex.Service;

namespace Brivimex.Service.Installer
{
    /// <summary>
    /// Client of the installer service (<see cref="InstallerAPI"/>); the client collection hands it
    /// out, and no caller in this program sends its commands.
    /// </summary>
    public interface IInstallerClient : IRemoteEndpoint
    {
    }
}
