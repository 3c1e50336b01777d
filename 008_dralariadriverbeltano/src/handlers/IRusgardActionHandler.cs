/*
 * Declares one asynchronous contract for handling an action sent to a Beltano object in a unit,
 * which returns an ActionHandleResult.
 */
using dralaria.driver.beltano.models;
using dralaria.driver.beltano.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.beltano.handlers
{
    public interface IRusgardActionHandler
    {
        /// <summary>
        /// root is typed over IBeltanoApi, the same root type that IBeltanoApi.WriteAccessLevel
        /// receives.
        /// </summary>
        Task<ActionHandleResult> Handle(RootNode<IBeltanoApi> root, IUnit unit, BeltanoObjectBase beltanoObject, IAction action, CancellationToken token);
    }
}
