/*
 * Implements the base Driver for this brand. After initialization it builds the PaxtonApi and
 * starts it, and each later download, action or settings change goes to the root's DeviceLogic.
 * Downloads and actions throw when no DeviceLogic is present, while settings changes are then
 * skipped.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.paxton.module.consts;
using dralaria.driver.paxton.module.helpers.interfaces;
using dralaria.driver.paxton.module.impl;
using dralaria.driver.paxton.module.impl.repository;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.paxton.module.service;

/// <summary>
/// Hands each job to the root's <see cref="PaxtonApi"/>, which PostInitialize starts.
/// </summary>
public class PaxtonDriver(ILoggerFactory loggerFactory, IMediator mediator, IStringLocalizer<PaxtonDriver> stringLocalizer,
    IFactory factory, IUnitHelper unitHelper, IDbContextFactory<PaxtonContext> contextFactory)
    : Driver<PaxtonApi>(loggerFactory.CreateLogger<PaxtonDriver>(), mediator, stringLocalizer)
{
    public override string Brand => DriverConst.BRAND;
    public override string Model => DriverConst.MODEL;
    public override string Version => "1.0.0";
    public override string AsmName => DriverConst.ASM;
    public override string ServiceOwner => DriverConst.ROOT;

    protected override async ValueTask PostInitialize(RootNode<PaxtonApi> root, CancellationToken token)
    {
        // Each start makes its own database context from the factory and hands it to the api.
        var api = new PaxtonApi(loggerFactory.CreateLogger<PaxtonApi>(), root, Localizer, factory, unitHelper, contextFactory.CreateDbContext());
        // SetupApi is awaited before StartAsync begins the api's work.
        await root.SetupApi(api);
        await api.StartAsync(root, token);
    }

    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<PaxtonApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        var api = root.DeviceLogic ?? throw new InvalidOperationException("Device is not set up properly");
        // WithCancellation passes the token to the api's enumeration, which takes none of its own.
        await foreach (var item in api.DownloadConfiguration(root, Mediator).WithCancellation(token))
        {
            yield return item;
        }
    }

    protected override Task<IMessage> PerformAction(RootNode<PaxtonApi> root, IUnit unit, IAction action, CancellationToken token)
        => (root.DeviceLogic ?? throw new InvalidOperationException("Device is not set up properly")).ExecuteCommand(unit, action, token);

    protected override Task UpdateSettings(RootNode<PaxtonApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
        => root.DeviceLogic?.UpdateSettings(node, settings, token) ?? Task.CompletedTask;
}
