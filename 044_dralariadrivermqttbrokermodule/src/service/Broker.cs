/*
 * Runs the MQTT broker as a driver. After initialization it creates the MqttApi for the root node
 * and publishes a started state. It then forwards each client connection and subscription from the
 * server's stream to the data bus as a localized event. Configuration download and actions are not
 * supported. A settings change cancels the running task, publishes a stopped state and starts
 * initialization again.
 */
using dralaria.driver.mqtt.broker.module.api;
using dralaria.driver.mqtt.broker.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using MediatR;
using MQTTnet.Diagnostics;
using MQTTnet.Protocol;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace dralaria.driver.mqtt.broker.module.service;

internal class Broker(ILogger<Broker> logger, IMediator mediator, IStringLocalizer<Broker> stringLocalizer, IFactory factories) :
    Driver<MqttApi>(logger, mediator, stringLocalizer)
{
    
    /// <summary>
    /// Debug mode, which turns on MQTT library logging, is on only when ASPNETCORE_ENVIRONMENT is
    /// exactly Development.
    /// </summary>
    private readonly bool _debugMode= (Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT")) is "Development";
    
    private readonly IFactory _factory = factories;
    private readonly ILogger<Broker> _logger = logger;

    public override string Brand => DriverConst.BRAND;
    public override string Model => DriverConst.MODEL;
    public override string Version => "1.0.0";
    public override string AsmName => DriverConst.ASM;
    public override string ServiceOwner => DriverTypes.ROOT;

    protected override IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<MqttApi> root, IUnit unit, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    protected override Task<IMessage> PerformAction(RootNode<MqttApi> node, IUnit unit, IAction action, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    protected override async ValueTask PostInitialize(RootNode<MqttApi> root, CancellationToken token)
    {
        // The root node itself is passed as the unit, so the API's unit list is the root's
        // children plus the root.
        var api = await root.SetupApi(new MqttApi(root.Settings, root, _logger, _debugMode));

        IState startState = _factory.CreateState(DriverState.START, true, Localizer["start"] , root.Uid, root.Name, string.Empty, DateTime.Now);

        // if connection is ok send state message
        root.ListCurrentStates.Update(startState);
        await root.DataBus.Write(root.ListCurrentStates);

        // Reads with the root's token source rather than the method's token, so cancelling the
        // root's task is what ends this loop.
        await foreach (var evt in api.RunServer(root.TokenSource.Token))
        {
            IEvent? msg = evt switch
            {
                ClientConnected c => root.CreateEvent(DriverState.CLIENT_CONNECTED, Localizer["CLIENT_CONNECTED"], $"{Localizer["client_connected"]} : {c.EndPoint} {Localizer["client_name"]} : {c.ClientName}{Localizer["client_id"]} : {c.ClientId}"),
                ClientSubscribed s => root.CreateEvent(DriverState.CLIENT_SUB, Localizer["CLIENT_SUB"], $"{Localizer["client_id"]} : {s.ClientId} {Localizer["topic"]} : {s.Topic}"),
                _ => null
            };

            // Records of any other type map to null and are skipped.
            if (msg is null) continue;

            await root.DataBus.Write(msg);
        }

    }

    /// <summary>
    /// Restarts the broker on any settings change, whatever values changed. The stop state is
    /// written to the bus only when the list's Update returns true. Initialization then begins
    /// again without being awaited.
    /// </summary>
    protected override async Task UpdateSettings(RootNode<MqttApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object? oldVal, object? newVal)> changes, CancellationToken token)
    {
        IState stopState = _factory.CreateState(DriverState.STOP, false, Localizer["stop"], root.Uid, root.Name, string.Empty, DateTime.Now);

        // cancel connection task
        root.CancelTask();

        // close connection
        if (root.ListCurrentStates.Update(stopState))
            await root.DataBus.Write(root.ListCurrentStates);

        // try to connect
        PostInitialize(root, token);
    }
}
