/*
 * Counterpart of the deferred factory for immediate API objects. It covers the same four kinds,
 * takes the same RootNode with an ElsysApi, and uses the same cancellable ValueTask getters.
 */
using System.Threading;
using System.Threading.Tasks;

using dralaria.driver.elsys.module.api;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.elsys.module.service;

internal interface IElsysImmediateApiFactory
{
    public ValueTask<ImmediateTimeblockApi> GetImmediateTimeblockApi(RootNode<ElsysApi> root, CancellationToken token);
    public ValueTask<ImmediateCardApi> GetImmediateCardApi(RootNode<ElsysApi> root, CancellationToken token);
    public ValueTask<ImmediateAccessLevelApi> GetImmediateAccessLevelApi(RootNode<ElsysApi> root, CancellationToken token);
    public ValueTask<ImmediateHolidayApi> GetImmediateHolidayApi(RootNode<ElsysApi> root, CancellationToken token);
}
