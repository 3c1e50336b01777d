using Brivimex.Service;

namespace Brivimex.Segment.Territories.Client
{
    /// <summary>
    /// Client of the territories service (the territories segment); the client
    /// collection hands it out, and no caller in this program sends its commands.
    /// </summary>
    public interface ITerritoriesClient : IRemoteEndpoint
    {
    }
}
