using Brivimex.Service;

namespace Brivimex.Service.NCPort.Client
{
    /// <summary>
    /// Client of the NC port manager (<see cref="NCPortManagerAPI"/>); the client collection hands
    /// it out, and no caller in this program sends its commands.
    /// </summary>
    public interface INCPortManagerClient : IRemoteEndpoint
    {
    }

    /// <summary>
    /// Client of one NC port (<see cref="NCPortAPI"/>), named by its device signature.
    /// </summary>
    public interface INCPortClient : IRemoteEndpoint
    {
    }
}
