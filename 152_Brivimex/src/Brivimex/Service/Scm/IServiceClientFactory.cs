using System.Threading.Tasks;

namespace Brivimex.Service.Scm
{
    /// <summary>Defines a factory class that creates <see cref="IServiceClient"/> instances.</summary>
    public interface IServiceClientFactory
    {
        /// <summary>Creates a service client instance of a particular service.</summary>
        /// <param name="name">Name of the service that the client is for.</param>
        /// <param name="node">Identifying name of a remote node that the service client is for, or <see langword="null"/> to use the local node.</param>
        Task<IServiceClient> Create(string name, string node = null);
    }
}
