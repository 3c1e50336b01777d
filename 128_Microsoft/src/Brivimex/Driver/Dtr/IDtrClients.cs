using System.Threading.Tasks;
using Brivimex.Service;

namespace Brivimex.Driver.Dtr.PREH08
{
    /// <summary>
    /// Client of a PREH08 reader that the DTR host serves, named by its device signature; the client
    /// collection hands it out, and no caller in this program sends its commands.
    /// </summary>
    public interface IDtrPREH08Client : IRemoteEndpoint
    {
    }

    public interface IDtrPREH08ClientFactory
    {
        Task<IDtrPREH08Client> Create(string? node, DeviceSignature signature);
    }
}

namespace Brivimex.Driver.Dtr.PRP18
{
    /// <summary>
    /// Client of a PRP18 reader that the DTR host serves, named by its device signature.
    /// </summary>
    public interface IDtrPRP18Client : IRemoteEndpoint
    {
    }

    public interface IDtrPRP18ClientFactory
    {
        Task<IDtrPRP18Client> Create(string? node, DeviceSignature signature);
    }
}

namespace Brivimex.Driver.Dtr.PRX18
{
    /// <summary>
    /// Client of a PRX18 reader that the DTR host serves, named by its device signature.
    /// </summary>
    public interface IDtrPRX18Client : IRemoteEndpoint
    {
    }

    public interface IDtrPRX18ClientFactory
    {
        Task<IDtrPRX18Client> Create(string? node, DeviceSignature signature);
    }
}
