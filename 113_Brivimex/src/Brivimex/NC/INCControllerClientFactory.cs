/*
 * Creates controller clients, either from a name and optional node or from a signature.
 */
using System.Threading.Tasks;

using Brivimex.Service;

namespace Brivimex.NC
{
    public interface INCControllerClientFactory
    {
        Task<INCControllerClient> Create(string name, string? node = null);
        Task<INCControllerClient> Create(EndpointSignature signature);
    }
}
