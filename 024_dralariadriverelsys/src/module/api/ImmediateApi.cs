/*
 * Holds the submit path shared by the immediate device APIs. A subclass builds one IntentChange,
 * and Execute wraps it as a one-item channel batch for the change's own device. That batch goes
 * into a SubmitChangesRequest sent through MediatR.
 */
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.consumer;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.extensions;
using dralaria.lib.driver.abstraction;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;

internal abstract class ImmediateApi
{
    protected readonly RootNode<ElsysApi> Root;
    protected readonly ILogger Logger;
    protected readonly IntentAcsApi IntentAcsApi;
    protected readonly IServiceProvider ServiceProvider;

    private ElsysApi? _api;
    protected ElsysApi Api => _api ??= Root.GetApi();
    
    public ImmediateApi(ILogger logger, IntentAcsApi intentAcsApi, IServiceProvider serviceProvider, RootNode<ElsysApi> root)
    {
        Logger = logger;
        IntentAcsApi = intentAcsApi;
        ServiceProvider = serviceProvider;
        Root = root;
    }
    
    protected async ValueTask<SubmitChangesResponse> Execute(IntentChange change, CancellationToken token)
    {
        var request = new SubmitChangesRequest(new ChannelChanges(change.Device, [change]), Root);

        // A fresh DI scope per call gives the mediator and its handlers their scoped services, and
        // the scope is disposed only after the awaited send finishes.
        using var scope = ServiceProvider.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<IMediator>().Send(request);
    }
}
