/*
 * Declares one asynchronous polling operation over a FusionRoot, with a CancellationToken passed
 * in to end it.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.dea_security_fusion.module.impl.Managers.Interfaces
{
    public interface IStatePollingManager
    {
        Task StartPollingAsync(FusionRoot root, CancellationToken token);
    }
}
