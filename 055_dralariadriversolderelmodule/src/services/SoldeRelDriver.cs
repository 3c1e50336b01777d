/*
 * Drives a device through an ISession kept in the root node's DeviceLogic. PostInitialize marks
 * the root DISCONNECTED, sets the child states, then resolves a session from the service provider,
 * binds it to the root and starts it. DownloadConfiguration gets the configuration from the
 * session's API and maps it into (uid, parent) pairs, naming readers by their direction.
 * PerformAction finds the branch that holds the target unit and sends a MediatR request chosen by
 * unit type. A change to any connection setting cancels the root's task and runs PostInitialize
 * again.
 */
using AutoMapper;
using dralaria.driver.solderel.module.api.enums;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.mediatr.request;
using dralaria.driver.solderel.module.units;
using dralaria.driver.solderel.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.solderel.module.services;

public class SoldeRelDriver : Driver<ISession>
{
    private readonly IMapper _mapper;
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<SoldeRelDriver> _logger;

    public override string Brand => "SoldeRel";

    public override string Model => "Access360";

    public override string Version => "1.0.0";

    public override string AsmName => "dralaria.driver.solderel";

    public override string ServiceOwner => "DRALARIA_SOLDEREL";

    public SoldeRelDriver(ILogger<SoldeRelDriver> logger, IMediator mediator, IMapper mapper, IServiceProvider serviceProvider, IStringLocalizer<SoldeRelDriver> stringLocalizer) : base(logger, mediator, stringLocalizer)
    {
        _mapper = mapper;
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    /// <summary>
    /// Yields the root first with an empty uid, then one pair per mapped item. A failed result is
    /// logged and ends the sequence with nothing yielded. Cancellation ends it without error, and
    /// pairs already yielded stay with the caller.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<ISession> root, IUnit unit, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        var r = await getSoldeRelApi(root, token).GetGrubberApi(token).DownloadConfiguration(token);

        if (token.IsCancellationRequested)
        {
            yield break;
        }

        if (!r.Success)
        {
            _logger.LogError(Driver.LogId, $"Failed to download configuration. {r}");
            yield break;
        }

        // The with expression builds a copy with BaseUid replaced, so r.Result is left unchanged.
        // The null-forgiving operator assumes Result is set whenever Success is true.
        var readConfigResponse = r.Result! with { BaseUid = unit.Uid };

        yield return ("", root);

        if (token.IsCancellationRequested)
        {
            yield break;
        }

        foreach (var (item, parent) in _mapper.Map<IEnumerable<(IUnit, IUnit)>>(readConfigResponse))
        {
            // The parent reader is renamed before its pair is yielded, for example the localized
            // reader name followed by " (in)" when Direction is In. Any other direction gets the
            // "out" text.
            if (parent is ReaderUnit reader)
            {
                var name = Localizer!.GetUnitLocalization("DRALARIA_SOLDEREL_READER");
                var dir = reader.Direction == Direction.In ? Localizer!["in"] : Localizer!["out"];
                reader.Name = $"{name} ({dir})";
            }

            yield return (item.Uid, parent);

            if (token.IsCancellationRequested)
            {
                yield break;
            }
        }
    }

    protected override async Task<IMessage> PerformAction(RootNode<ISession> root, IUnit unit, IAction action, CancellationToken token)
    {
        if (root.DeviceLogic == null)
        {
            throw new ArgumentException("api");
        }

        if (Localizer is null)
        {
            throw new Exception();
        }

        // Linear search over the root's direct children only. The first BranchUnit whose GetNode
        // finds the unit's uid wins; if none does, NotSupportedException is thrown.
        BranchUnit? branch = null;

        foreach (var item in root.GetChildren())
        {
            if (item is BranchUnit bitem)
            {
                if (bitem.GetNode(x => x.Uid == unit.Uid) != null)
                {
                    branch = bitem;
                    break;
                }
            }
        }

        if (branch == null)
        {
            throw new NotSupportedException();
        }

        // Controller, reader and input units, and any other type, reach the discard arm and throw
        // NotSupportedException.
        IApiResult result = unit switch
        {
            DoorUnit door => await doAction(root, branch, door, action, token),
            OutputUnit output => await doAction(root, branch, output, action, token),
            BranchUnit => await doAction(root, branch, action, token),
            _ => throw new NotSupportedException()
        };

        // A failed API result is turned into an error event, not an exception. Its text joins the
        // localized "command failed" phrase with the localized error for result.ErrorCode.
        return result.Success ? unit.CreateSysInfoEvent(Localizer, $"{Localizer.GetCommandExecuted()}: {Localizer.GetReactLocalization(unit, action.Id)}") : unit.CreateErrorEvent(Localizer, $"{Localizer.GetCommandFailed()}: {Localizer.GetLocalizedError(result.ErrorCode)}");
    }

    protected override async ValueTask PostInitialize(RootNode<ISession> root, CancellationToken token)
    {
        await root.SetState(root.DataBus, Localizer!, "DISCONNECTED", token);
        await root.SetInitChildStates(root.DataBus, Localizer!, token);

        await setupSession(root, token);
    }

    private async ValueTask setupSession(RootNode<ISession> root, CancellationToken token)
    {
        // Throws CoreException when no ISession is registered, before the localizer check and
        // before anything is bound to the root.
        var session = _serviceProvider.GetService<ISession>() ?? throw new CoreException("Session is not created");
        if (Localizer is null)
            throw new CoreException("Localizer for lang isn't existed");

        await root.SetupApi(session);

        await session.Start(root, root.DataBus, token);
    }

    /// <summary>
    /// Only the root node reacts, and only when at least one of the four connection keys changed.
    /// PostInitialize is not awaited, so the completed task returned here does not wait for
    /// reconnection.
    /// </summary>
    protected override Task UpdateSettings(RootNode<ISession> RootNode, IUnit node, ISettings settings, IDictionary<string, (object?, object?)> changes, CancellationToken token)
    {
        if (node is RootNode<ISession> root)
        {
            if (changes.AnyChanges("ip_address", "port", "login", "password"))
            {
                root.CancelTask();

                PostInitialize(root, root.TokenSource.Token);
            }
        }

        return Task.FromResult(0);
    }

    /// <summary>
    /// Each overload wraps its arguments in a Generic request whose type comes from the tuple's
    /// element types, so that type selects the handler. The element names in this overload do not
    /// change the tuple type.
    /// </summary>
    private async Task<IApiResult> doAction(RootNode<ISession> root, BranchUnit branch, OutputUnit output, IAction action, CancellationToken token)
    {
        return await Mediator.Send(new Generic<(RootNode<ISession> root, BranchUnit branch, OutputUnit output, IAction action), IApiResult>((root, branch, output, action)), token);
    }

    private async Task<IApiResult> doAction(RootNode<ISession> root, BranchUnit branch, DoorUnit door, IAction action, CancellationToken token)
    {
        return await Mediator.Send(new Generic<(RootNode<ISession>, BranchUnit, DoorUnit, IAction), IApiResult>((root, branch, door, action)), token);
    }

    private async Task<IApiResult> doAction(RootNode<ISession> root, BranchUnit branch, IAction action, CancellationToken token)
    {
        return await Mediator.Send(new Generic<(RootNode<ISession>, BranchUnit, IAction), IApiResult>((root, branch, action)), token);
    }

    /// <summary>
    /// Throws ArgumentException naming DeviceLogic when it is null, or with "session" when
    /// DeviceLogic is not an ISession.
    /// </summary>
    private IIDCubeApi getSoldeRelApi(RootNode<ISession> root, CancellationToken token) => root.DeviceLogic is not null ? (root.DeviceLogic is ISession session ? session.Api : throw new ArgumentException("session")) : throw new ArgumentException(nameof(root.DeviceLogic));
}
