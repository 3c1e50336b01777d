/*
 * Adapts the Vauban VERSO device to the shared driver base. It reports fixed identity strings and
 * routes setup, configuration download, actions and settings changes to the VaubanVersoApi held as
 * the root node's device logic. Download and action throw while no device logic is set, so setup
 * must run before them.
 */
using dralaria.driver.vauban_verso.module.impl;
using dralaria.driver.vauban_verso.module.impl.Repository;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.service;

public class VaubanVersoDriver(
  ILoggerFactory loggerFactory,
  IMediator mediator,
  IStringLocalizer<VaubanVersoDriver> stringLocalizer,
  IFactory factory,
  IMapper mapper,
  IDbContextFactory<VaubanContext> contextFactory)
  : Driver<VaubanVersoApi>(loggerFactory.CreateLogger<VaubanVersoDriver>(), mediator, stringLocalizer)
{
    private readonly ILoggerFactory _loggerFactory = loggerFactory;
    private readonly IFactory _factory = factory;
    /// <summary>
    /// One context is created per driver instance and handed to every api built in PostInitialize.
    /// </summary>
    private readonly VaubanContext _vaubanDbContext = contextFactory.CreateDbContext();

    public override string Brand => "Vauban";

    public override string Model => "VERSO";

    public override string Version => "1.0.0";

    public override string AsmName => "dralaria.driver.vauban_verso";

    public override string ServiceOwner => "VAUBAN_SERVER";
    
    protected override async ValueTask PostInitialize(RootNode<VaubanVersoApi> root, CancellationToken token)
    {
        // Disposal of the previous logic is started but not awaited, so the new api is built while
        // the old one may still be shutting down.
        if (root.DeviceLogic is not null) _ = root.DeviceLogic.DisposeAsync();
        ILogger<VaubanVersoApi> apiLogger = _loggerFactory.CreateLogger<VaubanVersoApi>();
        var api = new VaubanVersoApi(apiLogger, root, Localizer, _factory, _vaubanDbContext);
        // The api is handed to the root before it starts, and StartAsync then receives the
        // caller's token.
        await root.SetupApi(api);
        await api.StartAsync(root, token);
    }

    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<VaubanVersoApi> root, IUnit unit,
        CancellationToken token = new CancellationToken())
    {
        if (root.DeviceLogic is null)
            throw new InvalidOperationException("Device is not set up properly");
        // The whole result is awaited first, and then each (parent, child) pair is yielded in
        // order.
        var result = await root.DeviceLogic.DownloadConfiguration(root, Mediator);
        foreach (var unitResult in result)
            yield return unitResult;
    }

    protected override Task<IMessage> PerformAction(RootNode<VaubanVersoApi> root, IUnit unit, IAction action,
        CancellationToken token)
    {
        if (root.DeviceLogic is null) throw new InvalidOperationException("Device is not set up properly");
        // The command's task is returned as is, so its result or exception reaches the caller
        // unchanged.
        return root.DeviceLogic.ExecuteCommand(unit, action, token);
    }

    protected override async Task UpdateSettings(RootNode<VaubanVersoApi> rootNode, IUnit node, ISettings settings,
        IDictionary<string, (object, object)> dictionary, CancellationToken token)
    {
        rootNode.DeviceLogic.UpdateSettings(node, settings, token);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }
}
