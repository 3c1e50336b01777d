/*
 * Connects SNMP devices to the generic driver base class, which calls the overridden hooks to
 * download a device tree, run actions on variables, start a session and react to tree and settings
 * edits. Downloading reads entries from the session's grabber API, maps each one to a unit under
 * its parent uid, and can re-emit known variables that the device did not report. Actions go
 * through the mediator as one tuple request, and the result becomes an info or error event. A
 * settings change on the root cancels the running task and reruns initialization, and each add,
 * change or removal is passed to the changes observable.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using MediatR;
using Lextm.SharpSnmpLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.lib.driver.abstraction;
using dralaria.driver.snmp.module.mediatr.request;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.utils;
using dralaria.driver.snmp.module.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.api.interfaces;

#pragma warning disable 8618
#pragma warning disable CS8604

namespace dralaria.driver.snmp.module.services;

internal class SnmpDriver : Driver<ISession>
{
    ILogger<SnmpDriver> _logger;
    IMapper _mapper;
    IServiceProvider _provider;
    IStringLocalizer<SnmpDriver> _localizer;
    IConfigurationChangesObservable _changesObservable;

    public SnmpDriver(ILogger<SnmpDriver> logger, IMediator mediator, IStringLocalizer<SnmpDriver> localizer, IMapper mapper,
        IServiceProvider provider, IConfigurationChangesObservable changesObservable) : base(logger, mediator, localizer)
    {
        _logger = logger; _localizer = localizer; _mapper = mapper; _provider = provider; _changesObservable = changesObservable;
    }

    public override string Brand
    {
        get { return "Generic-protocols"; }
    }
    
    public override string Model
    {
        get { return "SNMP"; }
    }
        
    public override string Version
    {
        get { return "1.0.0"; }
    }
    
    public override string AsmName
    {
        get { return "dralaria.driver.snmp"; }
    }
    
    public override string ServiceOwner
    {
        get {  return "AX_SNMP_AGENT"; }
    }
    /// <summary>
    /// Yields (parent uid, unit) pairs, with the root first under an empty parent uid.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<ISession> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Downloading needs a session already attached to the root.
        if (root.DeviceLogic == null)
            throw new CoreException("Snmp session isn't initialized", CoreError.NotInited, new NullReferenceException(nameof(root.DeviceLogic)));

        var settings = root.GetSettings();

        var api = root.DeviceLogic.Api.GetGrubberApi(root); 
        yield return ("", root);
        // Indexes the existing variable units by OId; duplicate OIds make ToDictionary throw. Each
        // reported entry is removed, so what remains are variables absent from this download.
        var dict = root.GetNodes().OfType<IVariableUnit>().ToDictionary(x => x.OId);
        await foreach (var config in api.DownloadConfiguration(unit, settings, token))
        {
            ConfigOut cfg;
            // A failure with error text logs it, publishes an error event on the root's data bus
            // and aborts the whole download. A failure without text is skipped quietly.
            if (!config.Success)
            {
                if (!string.IsNullOrEmpty(config.Error))
                {
                    _logger.LogError(Driver.LogId, "Download config error: {0}", config.Error);
                    IEvent evt = EventExtension.CreateErrorEvent(root, Localizer, config.Error);
                    await root.DataBus.Write(evt, token);
                    throw new CoreException("Failed to download configuration", CoreError.NotSupported, null);
                }
                continue;
            }
                
            cfg = _mapper.Map<ConfigOut>(new ConfigIn(root, config.Result));
            yield return (cfg.Parent.Uid, cfg.Unit);
            if (cfg.Unit is IVariableUnit vu)
                dict.Remove(vu.OId);
        }
        
        // Leftovers are re-yielded under the root only for a root-level download with
        // ResumeFromLast on. For example, with known OIds A, B and C and the device returning A
        // and C, B is yielded at the end.
        if (unit.Uid == root.Uid && settings.DownloadConfigSettings.ResumeFromLast)
            foreach (var (key, item) in dict)
                yield return (root.Uid, item);
    }

    protected override async Task<IMessage> PerformAction(RootNode<ISession> root, IUnit unit, IAction action, CancellationToken token)
    {
        // Only variable units accept actions; any other unit type raises NotSupported before
        // anything is sent.
        IApiResult<IList<Variable>> result = unit switch
        {
            IVariableUnit set => await doAction(root, set, action, token),
            _ => throw new CoreException("Unknown action", CoreError.NotSupported, null)
        };
        
        string? msg = null;
        // For GET_VALUE the first returned variable's data becomes the message, or an empty string
        // if none came back. Other action ids get only the generic text.
        if (result.Success)
            msg = action.Id switch
            {
                "GET_VALUE" => result.Result?.FirstOrDefault()?.Data.ToString() ?? string.Empty,
                _ => null
            };
        
        // A value is appended after the executed text, giving for example "<executed text> : 42".
        msg = msg == null ? LocalizerExtension.GetCmndExecutedMsg(Localizer) : string.Join(" : ", LocalizerExtension.GetCmndExecutedMsg(Localizer), msg);

        return result.Success
            ? EventExtension.CreateSysInfoEvent(unit, _localizer, msg)
            : EventExtension.CreateErrorEvent(unit, _localizer, result.Error);
    }

    /// <summary>
    /// Publishes DISCONNECTED and the initial states before a new session is taken from the
    /// container, attached to the root and started. UpdateSettings also runs this to restart.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<ISession> root, CancellationToken token)
    {
        await root.SetState(root.DataBus, Localizer, "DISCONNECTED", token);
        await root.SetInitStates(root.DataBus, Localizer, token);

        var session = _provider.GetRequiredService<ISession>();
        await root.SetupApi(session);
        await session.Start(root, root.DataBus, token);
    }

    protected override async Task UpdateSettings(RootNode<ISession> root, IUnit node, ISettings settings, IDictionary<string, (object?, object?)> changes,
        CancellationToken token)
    {
        // Makes the rest run asynchronously after control returns to the caller.
        await Task.Yield();
        if (node is RootNode<ISession> && changes.Any())
        {
            // The restart is fire-and-forget: it uses the root's own token rather than the
            // caller's, and faults are only logged. Changes are reported whether or not a restart
            // happens.
            root.CancelTask();
            _ = PostInitialize(root, root.TokenSource.Token).AsTask().ContinueWith(
                t => _logger.LogError(Driver.LogId, t.Exception?.GetBaseException(), "Session restart error"),
                TaskContinuationOptions.OnlyOnFaulted);
        }
        _changesObservable.NodeIsChanged(root, node, changes);
    }

    protected override async Task ChildIsAdded(RootNode<ISession> root, IUnit parent, IUnit unit,
        CancellationToken token)
    {
        // Only SNMP units get initial states, but every added unit is reported.
        if (unit is ISnmpUnit snmpUnit) 
            await snmpUnit.SetInitStates(root.DataBus, Localizer, token);
        _changesObservable.NodeIsAdded(root, parent, unit);
    }
    
    protected override async Task ChildIsRemoved(RootNode<ISession> root, IUnit removedChild, CancellationToken token)
    {
        _changesObservable.NodeIsRemoved(root, removedChild);
    }

    /// <summary>
    /// Packs the arguments into one generic request; the mediator handler for that request type
    /// does the SNMP work.
    /// </summary>
    async Task<IApiResult<IList<Variable>>> doAction(RootNode<ISession> root, IVariableUnit unit, IAction action, CancellationToken token)
    {
        return await Mediator.Send(new Generic<(RootNode<ISession>, IVariableUnit, IAction, IStringLocalizer), IApiResult<IList<Variable>>>
            ((root, unit, action, Localizer)), token);
    }
}
