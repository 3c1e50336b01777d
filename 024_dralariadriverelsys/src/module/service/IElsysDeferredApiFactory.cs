/*
 * Contract for getting deferred API objects for time blocks, cards, access levels and holidays.
 * Each getter takes a RootNode holding an ElsysApi and returns a cancellable ValueTask.
 */
using System.Threading;
using System.Threading.Tasks;

using dralaria.driver.elsys.module.api;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.elsys.module.service;

internal interface IElsysDeferredApiFactory
{
    public ValueTask<DeferredTimeblockApi> GetDeferredTimeblockApi(RootNode<ElsysApi> root, CancellationToken token);
    public ValueTask<DeferredCardApi> GetDeferredCardApi(RootNode<ElsysApi> root, CancellationToken token);
    public ValueTask<DeferredAccessLevelApi> GetDeferredAccessLevelApi(RootNode<ElsysApi> root, CancellationToken token);
    public ValueTask<DeferredHolidayApi> GetDeferredHolidayApi(RootNode<ElsysApi> root, CancellationToken token);
}
