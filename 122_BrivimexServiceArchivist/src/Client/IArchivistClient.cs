using Brivimex.Service;

namespace Brivimex.Service.Archivist.Client
{
    /// <summary>
    /// Client of the archivist service (<see cref="ArchivistAPI"/>); the client collection hands it
    /// out, and no caller in this program sends its commands.
    /// </summary>
    public interface IArchivistClient : IRemoteEndpoint
    {
    }
}
