using System.Threading.Tasks;

namespace Brivimex.Service.Scm
{
    /// <summary>Defines a factory class that creates <see cref="IScmClient"/> instances.</summary>
    public interface IScmClientFactory : IFactory<IScmClient>
    {
        /// <summary>Creates an SCM client instance.</summary>
        /// <param name="node">Identifying name of a remote node that the SCM client is for, or <see langword="null"/> to use the local node.</param>
        Task<IScmClient> Create(string node = null);
    }
}
