/*
 * Device controller for the DEA Security Fusion panel, built on the generic Driver base.
 * PostInitialize must run first: it disposes any earlier DeaSecurityFusionApi on the root, creates
 * a new one, attaches it and starts it. Configuration download, actions and settings updates then
 * go through root.DeviceLogic. Download and actions throw InvalidOperationException when no API is
 * attached.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.dea_security_fusion.module.impl;
using dralaria.driver.dea_security_fusion.module.impl.Helpers;
using dralaria.driver.dea_security_fusion.module.impl.Managers;
using dralaria.driver.dea_security_fusion.module.impl.Services;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module.service;

public class DeaSecurityFusionDriver : Driver<DeaSecurityFusionApi>
{
    private readonly ILoggerFactory _loggerFactory;
    private readonly IFactory _factory;
    public override string Brand => "DEA Security";
    public override string Model => "Fusion P2P";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.dea_security_fusion";
    public override string ServiceOwner => "DEA_SECURITY_FUSION_ROOT";

    public DeaSecurityFusionDriver
    (
        ILoggerFactory loggerFactory,
        IMediator mediator,
        IStringLocalizer<DeaSecurityFusionDriver> stringLocalizer,
        IFactory factory
    )
        : base(loggerFactory.CreateLogger<DeaSecurityFusionDriver>(), mediator, stringLocalizer)
    {
        _loggerFactory = loggerFactory;
        _factory = factory;
    }

    protected override async ValueTask PostInitialize(RootNode<DeaSecurityFusionApi> root, CancellationToken token)
    {
        // Disposing the previous API first keeps a re-initialization from leaving an older
        // instance running beside the new one.
        if (root.DeviceLogic != null)
        {
            await root.DeviceLogic.DisposeAsync();
        }
        var loggerProto = _loggerFactory.CreateLogger<DeaSecurityFusionApi>();
        
        var decorator = new DeaSecurityFusionApi(loggerProto, base.Localizer, _factory, Mediator);
        // The API is attached to the root before StartAsync, which also receives that root.
        await root.SetupApi(decorator);
        await decorator.StartAsync(root, token);
        
    }
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<DeaSecurityFusionApi> root,
        IUnit unit,
        [EnumeratorCancellation] CancellationToken token = default)
    {
        // Because this is an async iterator, the exception surfaces on the first MoveNextAsync,
        // not when the method is called.
        if (root.DeviceLogic == null) throw new InvalidOperationException("Device is not set up properly");
        {
            // WithCancellation passes the token to the API's enumerator; each (parent, child) pair
            // is forwarded unchanged.
            await foreach (var dataTuple in root.DeviceLogic.DownloadConfiguration(root).WithCancellation(token))
            {
                yield return dataTuple;
            }
        }
    }
    protected override Task<IMessage> PerformAction(RootNode<DeaSecurityFusionApi> root, IUnit unit, IAction action, CancellationToken token)
    {
        if (root.DeviceLogic == null) throw new InvalidOperationException("Device is not set up properly");
        // The API's task is returned without awaiting, so its exceptions reach the caller's own
        // await.
        return root.DeviceLogic.ExecuteCommand(unit, action, token);
        
    }
    protected override async Task UpdateSettings(
        RootNode<DeaSecurityFusionApi> rootNode
        , IUnit node
        , ISettings settings
        , IDictionary<string, (object, object)> dictionary
        , CancellationToken token)
    {
        // Only the unit and token are passed on; the settings object and the changes dictionary
        // are not forwarded.
        rootNode.DeviceLogic.UpdateSettings(node, token);
    }
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }
}
