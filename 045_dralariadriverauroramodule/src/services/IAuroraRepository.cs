using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.aurora.module.services
{
    /// <summary>
    /// The driver do not operate directly with persistetnt repsoitory. It is asked for last event status
    /// You can cache some of node values too if you need to avoid the trafic uneccessaty.
    /// The cached nodes are provided for services in <c>PersistentNodesAsync</c> methods.
    /// </summary>
    public interface IAuroraRepository : IDisposable
    {
        /// <summary>
        ///  Last event cache. 
        /// </summary>
        /// <param name="auroraUid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        ValueTask<AuroraCache> GetLastEventInfo(string auroraUid, CancellationToken token);

        /// <summary>
        /// This method is called afro drivers when AuroraScan has finished
        /// </summary>
        /// <param name="auroraCache"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        ValueTask UpdateLastEventInfo(AuroraCache auroraCache, CancellationToken token);
    }
}
