using System.Threading.Tasks;
using Brivimex.Service;

namespace Brivimex.Service.CustomAccessPointManager
{
    /// <summary>
    /// Client of the custom access-point manager (<see cref="CustomAccessPointManagerAPI"/>); the
    /// client collection hands it out, and no caller in this program sends its commands.
    /// </summary>
    public interface ICustomAccessPointManagerClient : IRemoteEndpoint
    {
    }

    public interface ICustomAccessPointManagerClientFactory
    {
        Task<ICustomAccessPointManagerClient> Create(string? node = null);
    }
}
