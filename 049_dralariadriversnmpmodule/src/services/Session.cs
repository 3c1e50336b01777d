/*
 * Runs one SNMP agent session for a driver root node. It resolves an Auto SNMP version once, then
 * loops until cancelled. Each pass subscribes this object to traps through the SNMP manager and
 * runs trap handling, variable-change forwarding and ping-based state tracking side by side. A
 * pass ends as soon as any of these finishes or fails: the rest are cancelled, a timeout that
 * differs from the previous failure is reported to the bus, and the loop waits before subscribing
 * again. Trap callbacks arrive through the IObserver methods, which only queue results in a
 * bounded channel that processTraps drains.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using dralaria.driver.snmp.module.api.impl;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.interfaces;
using dralaria.driver.snmp.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.lib.snmp.module.interfaces;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.snmp.module.services;

internal sealed class Session : ISession, IDisposable, IObserver<ISnmpMessage>
{
    private readonly ISnmpApi api;
    private readonly ILogger<Session> logger;
    private readonly IOptions<SnmpOptions> options;
    private readonly ISnmpManager snmpManager;
    private readonly IStringLocalizer<SnmpDriver> localizer;

    /// <summary>
    /// Holds up to 100 queued results; with the default full mode, a write waits for room instead
    /// of dropping. It is shared by every pass of the Start loop.
    /// </summary>
    private readonly Channel<IApiResult<ISnmpMessage>> _channel = Channel.CreateBounded<IApiResult<ISnmpMessage>>(100);

    public Session(ISnmpApi api, ILogger<Session> logger, IOptions<SnmpOptions> options, ISnmpManager snmpManager, IStringLocalizer<SnmpDriver> localizer)
    {
        this.api = api;
        this.logger = logger;
        this.options = options;
        this.snmpManager = snmpManager;
        this.localizer = localizer;
    }

    public ISnmpApi Api => api;

    public async ValueTask Start(RootNode<ISession> root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        if (snmpManager == null)
        {
            throw new CoreException("SNMP service is not initialized");
        }

        // Detection runs only for Auto, and the resolved version is stored on the root before the
        // settings are read below.
        if ((VersionCode)root.GetVersion() == VersionCode.Auto)
        {
            var address = System.Net.IPAddress.Parse(root.GetIpAddress());
            var port = root.GetPort();

            var version = BaseCommandApi.DetectSnmpVersionV1V2(
                address,
                port,
                root.GetReadCommunity(),
                2000);
            
            // V3 detection with the username is tried only when V1/V2 detection found no version.
            if (!version.HasValue)
            {
                version = BaseCommandApi.DetectSnmpVersionV3(
                    address,
                    port,
                    root.GetUsername(),
                    2000);
            }

            if (version.HasValue)
            {
                logger.LogDebug(Driver.LogId, "SNMP version resolved successfully. Version: {version}", version);
                root.SetVersion(version.Value);
            }
            else
            {
                // With no detected version, the session continues with V2 instead of failing.
                logger.LogWarning(Driver.LogId, "Failed to resolve SNMP version");
                root.SetVersion(VersionCode.V2);
            }
        }
        
        var rootSettings = root.GetSettings();
        var ipAddress = rootSettings.ConnectionSettings.IpAddress.ToString();
        // Keeps the previous failure so a timeout is reported once per distinct error rather than
        // on every retry.
        var lastException = new Exception();
        while (!token.IsCancellationRequested)
        {
            // A per-pass token linked to the caller's. It is cancelled at the end of the pass so
            // that tasks still running after Task.WhenAny stop.
            using var localCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                // The subscription lasts until the try block exits, whether normally or by
                // exception. V1 and V3 have their own calls; any other version subscribes as V2.
                using var _ = rootSettings.ConnectionSettings.Version switch
                {
                    VersionCode.V1 => snmpManager.SubscribeV1(this, ipAddress, rootSettings.SnmpV1V2Settings),
                    VersionCode.V3 => snmpManager.SubscribeV3(this, ipAddress, rootSettings.SnmpV3Settings),
                    _ => snmpManager.SubscribeV2(this, ipAddress, rootSettings.SnmpV1V2Settings)
                };

                // The outer await gets the first task to finish, and the inner await rethrows its
                // failure or cancellation, so one task ending ends the pass.
                await await Task.WhenAny(
                    processEvents(root, rootSettings, bus, localCts.Token),
                    processAgentState(root, rootSettings, bus, localCts.Token)
                );
            }
            catch (OperationCanceledException oce)
            {
                logger.LogTrace(Driver.LogId, "{ex}", oce);
            }
            catch (Exception ex)
            {
                logger.LogError(Driver.LogId, "{ex}", ex);
                if (!ex.IsSameException(lastException))
                {
                    
                    // Only timeouts reach the bus, and only when they differ from the last
                    // recorded failure. Other errors are just logged.
                    await (ex is TimeoutException
                        ? notifyError(localizer.GetTimeoutMsg(), root, bus)
                        : Task.CompletedTask);
                }

                lastException = ex;
            }

            localCts.Cancel();
            // The continuation swallows the delay's cancellation, so a cancelled token ends the
            // loop at the while check instead of throwing out of Start.
            await Task
                .Delay(2000, token)
                .ContinueWith(_ => { });
        }
    }

    public void OnCompleted()
    {
        // Completing the writer lets processTraps finish once the queued results are read.
        _channel.Writer.Complete();
    }

    public async void OnError(Exception error)
    {
        // Errors from the trap source are queued as failed results so that processTraps publishes
        // them as error events.
        await _channel.Writer.WriteAsync(new ApiResult<ISnmpMessage>(null, false, error.Message, -1));
    }

    public async void OnNext(ISnmpMessage @event)
    {
        await _channel.Writer.WriteAsync(new ApiResult<ISnmpMessage>(@event));
    }

    private async Task processEvents(RootNode<ISession> root, RootSettings rootSettings, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // Whichever of traps or variable changes ends first ends this task, passing on its failure
        // if any.
        await await Task.WhenAny(
            processTraps(root, bus, token),
            processVariableChanges(root, bus, token)
        );
    }

    private async Task processVariableChanges(RootNode<ISession> root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // Each event from the event API is written to the bus, and the task ends when the event
        // stream ends.
        var eventApi = Api.GetEventApi(root, token);
        await foreach (var @event in eventApi.GetEvents())
        {
            await bus.Write(@event, token);
        }
    }

    private async Task processTraps(RootNode<ISession> root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // Reads until the channel is completed or the token is cancelled.
        await foreach (var result in _channel.Reader.ReadAllAsync(token))
        {
            if (!result.Success)
            {
                logger.LogError(Driver.LogId, "TRAP/INFORM error: {0}", result.Error);
                await bus.Write(root.CreateErrorEvent(localizer, result.Error), token);
                continue;
            }

            var @event = result.Result;
            logger.LogTrace(Driver.LogId, "SNMP TRAP/INFORM message: {0}", @event);
            foreach (var variable in @event.Variables)
            { 
                logger.LogTrace(Driver.LogId, "SNMP agent variable: {0}", variable);
                
                // A variable is matched to a unit by comparing OID strings, so only an exactly
                // equal dotted text finds a unit.
                var unit = root.GetNode(x =>
                                  x is IVariableUnit variableUnit &&
                                  variableUnit.OId == variable.OId.ToString());
                if (unit == null)
                {
                    logger.LogWarning(Driver.LogId, "Event of non-existent unit. Variable: {0}", variable);
                    continue;
                }
                
                // Each matched variable is published as a system-information event with text of
                // the form OID : 'value'.
                await bus.Write(unit.CreateSysInfoEvent(localizer, $"{variable.OId} : '{variable.Data}'"), token);
            }
        }
    }

    private async Task processAgentState(IUnit root, RootSettings rootSettings, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        using var pinger = new System.Net.NetworkInformation.Ping();
        
        while (!token.IsCancellationRequested)
        {
            try
            {
                // A successful reply means CONNECTED and any other status DISCONNECTED. SetState
                // is called after every ping.
                var reply = await pinger.SendPingAsync(rootSettings.ConnectionSettings.IpAddress, (int)options.Value.PingTimeout.TotalMilliseconds);
                var state = reply.Status == System.Net.NetworkInformation.IPStatus.Success ? "CONNECTED" : "DISCONNECTED";
                await root.SetState(bus, localizer, state, token);
            }
            catch (System.Net.NetworkInformation.PingException)
            {
                await root.SetState(bus, localizer, "DISCONNECTED", token);
            }
            // The delay throws when the token is cancelled, which ends this task as cancelled.
            await Task.Delay(options.Value.PingInterval, token);
        }
    }

    private async Task notifyError(string desc, IUnit root, IDataBus<IIxrarenModel> bus)
    {
        // The write is given no cancellation token.
        await bus.Write(root.CreateErrorEvent(localizer, desc));
    }

    public void Dispose()
    {
    }
}
