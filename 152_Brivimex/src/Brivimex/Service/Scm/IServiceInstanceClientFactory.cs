using System.Threading.Tasks;

namespace Brivimex.Service.Scm
{
    /// <summary>Defines a factory class that creates <see cref="IServiceInstanceClient"/> instances.</summary>
    public interface IServiceInstanceClientFactory
    {
        /// <summary>Creates a service instance client instance of a particular service instance given its name and instance.</summary>
        /// <param name="instance">Name of the service instance that the client is for.</param>
        /// <param name="node">Identifying name of a remote node that the service instance client is for, or <see langword="null"/> to use the local node.</param>
        Task<IServiceInstanceClient> Create(NameInstance instance, string node = null);
    }
}
