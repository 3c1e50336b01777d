/*
 * Runs logical devices over the MQTT broker of the shared test Bus. A host service exposes an
 * endpoint, and a caller service reaches it through logical-device clients. Relay wires a
 * LogicalStateTimedProcessor to an output endpoint, so commands change the processor and each
 * change is published as state. The input tests emit states straight from the endpoint. Clients
 * returns the factory only once the broker has seen the caller subscribe its reply topic, which
 * InitializeAsync reports through the broker's subscription callback into the Subscribed map.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;
using Brivimex.Bus.Mqtt;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.States;
using Brivimex.LogicalDevice.TimedProcessors;
using Brivimex.Service;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.LogicalDevice.Tests;

using Bus = Brivimex.Service.Tests.Bus;

public class LogicalDeviceTests : IAsyncLifetime
{
    private readonly Bus _bus = new();
    /// <summary>
    /// Keyed by topic filter. GetOrAdd lets either side, the waiting test or the broker callback,
    /// create the source first. TrySetResult tolerates the same topic being subscribed again.
    /// </summary>
    private readonly ConcurrentDictionary<string, TaskCompletionSource> _subscribed = new();

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        _bus.Server.ClientSubscribedTopicAsync += arguments => { Subscribed(arguments.TopicFilter.Topic).TrySetResult(); return Task.CompletedTask; };
    }

    /// <summary>Completes once a client has subscribed the topic at the broker.</summary>
    private TaskCompletionSource Subscribed(string topic) => _subscribed.GetOrAdd(topic, _ => new(TaskCreationOptions.RunContinuationsAsynchronously));

    public Task DisposeAsync() => _bus.DisposeAsync();

    /// <summary>
    /// A relay output as a logical-device host runs it: on and off drive the timed processor, whose
    /// state it publishes.
    /// </summary>
    private static async Task Relay(IServiceContext service, string name)
    {
        var relay = new LocalEndpoint(service, LogicalDeviceBaseAPI.Signature.WithName(name), "output_logical");
        var processor = new LogicalStateTimedProcessor(LogicalStateType.Off);
        // The publish is not awaited, so the processor's timer callback does not block on the bus.
        processor.StateChanged = state => _ = relay.StateEmit(new OutputLogicalState { Connected = true, State = state });
        // The handler answers OK once the processor has the command; whether and when the state
        // changes is left to the processor.
        await relay.Commands.AddHandler<OutputLogicalOnArguments>((context, arguments) => { processor.StateSet(arguments!); return context.TryRespondOk(); });
        await relay.Commands.AddHandler<OutputLogicalOffArguments>((context, arguments) => { processor.StateSet(arguments!); return context.TryRespondOk(); });
        await relay.Initialize();
        // The initial Off is published after Initialize, and clients receive it as their first
        // state.
        await relay.StateEmit(new OutputLogicalState { Connected = true, State = processor.State });
    }

    /// <summary>
    /// A client reads as connected before it has subscribed its reply topic, and a reply that comes
    /// before that subscription is lost, so the caller is handed out once the broker holds it.
    /// </summary>
    private async Task<ILogicalDeviceClientFactory> Clients()
    {
        var caller = await _bus.Service("caller", services => services.AddLogicalDeviceClients());
        // The reply topic is subscribed with the '#' wildcard, so the wait is for that exact
        // filter, for up to 10 s.
        await Subscribed(MqttTopic.Combine(caller.Client.MessageBuilder.ReplyToTopic, '#')).Task.WaitAsync(TimeSpan.FromSeconds(10));
        return caller.ServiceProvider.GetLogicalDeviceClientFactory();
    }

    [Fact]
    public async Task OutputTurnedOnForAWhileGoesBackOff()
    {
        await Relay(await _bus.Service("host"), "relay1");
        var relay = await (await Clients()).CreateOutputLogicalClient("relay1");
        var states = Channel.CreateUnbounded<LogicalStateType>();
        await relay.StateReceived.AddHandler((context, state) => states.Writer.WriteAsync(state!.State).AsTask());
        Assert.Equal(LogicalStateType.Off, await states.Reader.ReadAsync().AsTask().WaitAsync(TimeSpan.FromSeconds(10)));

        // A 300 ms temporary On yields On, then Off on its own, and the final StateGet confirms
        // Off.
        await relay.OnTemporary(TimeSpan.FromMilliseconds(300)).ThrowIfNotOk();

        Assert.Equal(LogicalStateType.On, await states.Reader.ReadAsync().AsTask().WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.Equal(LogicalStateType.Off, await states.Reader.ReadAsync().AsTask().WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.Equal(LogicalStateType.Off, (await relay.StateGet(TimeSpan.FromSeconds(5)).Unwrap()).State);
    }

    [Fact]
    public async Task OutputStaysOnUntilTurnedOff()
    {
        await Relay(await _bus.Service("host"), "relay1");
        var relay = await (await Clients()).CreateOutputLogicalClient("relay1");

        await relay.On().ThrowIfNotOk();
        // The pauses let each command's state settle before StateGet reads it.
        await Task.Delay(300);
        var on = await relay.StateGet(TimeSpan.FromSeconds(5)).Unwrap();
        await relay.Off().ThrowIfNotOk();
        await Task.Delay(300);

        Assert.Equal((LogicalStateType.On, LogicalStateType.Off), (on.State, (await relay.StateGet(TimeSpan.FromSeconds(5)).Unwrap()).State));
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public async Task InputActiveForTheDurationIsReportedOnce(bool releasedEarly, bool reported)
    {
        // Held for the whole window, the input is reported once with exactly the window as
        // duration. Released early, nothing is reported within twice the window.
        var input = new LocalEndpoint(await _bus.Service("host"), LogicalDeviceBaseAPI.Signature.WithName("button1"), "input_logical");
        await input.Initialize();
        var client = await (await Clients()).CreateInputLogicalClient("button1");
        var activeFor = new TaskCompletionSource<TimeSpan>();
        var states = Channel.CreateUnbounded<LogicalStateType>();
        await client.StateReceived.AddHandler((context, state) => states.Writer.WriteAsync(state!.State).AsTask());

        // As long as the file's other waits: a release that reaches the client after the window counts as held.
        var window = TimeSpan.FromSeconds(5);
        await client.ActiveForObserve(window, duration => activeFor.TrySetResult(duration));
        await input.StateEmit(new InputLogicalState { Connected = true, State = LogicalStateType.On });
        // Each delivery is handled on its own task, so an Off sent before the client holds the On may be handled first.
        Assert.Equal(LogicalStateType.On, await states.Reader.ReadAsync().AsTask().WaitAsync(TimeSpan.FromSeconds(10)));
        if (releasedEarly) await input.StateEmit(new InputLogicalState { Connected = true, State = LogicalStateType.Off });

        // Twice the window gives a late report room to arrive before counting it as absent.
        var completed = await Task.WhenAny(activeFor.Task, Task.Delay(window * 2)) == activeFor.Task;
        Assert.Equal(reported, completed);
        if (reported) Assert.Equal(window, activeFor.Task.Result);
    }

    [Fact]
    public async Task InputReArmedFromTheCallbackIsReportedAgain()
    {
        var input = new LocalEndpoint(await _bus.Service("host"), LogicalDeviceBaseAPI.Signature.WithName("button1"), "input_logical");
        await input.Initialize();
        var client = await (await Clients()).CreateInputLogicalClient("button1");
        var window = TimeSpan.FromMilliseconds(300);
        var again = new TaskCompletionSource<TimeSpan>();
        var rearmed = new TaskCompletionSource<Task>();

        // The watcher is one-shot: its callback re-arms it, as the client's documentation advises.
        await client.ActiveForObserve(window, _ => rearmed.TrySetResult(client.ActiveForObserve(window, duration => again.TrySetResult(duration))));
        await input.StateEmit(new InputLogicalState { Connected = true, State = LogicalStateType.On });
        // Waits until the re-arming call has completed, so the second watcher is in place before
        // the second On is emitted.
        await (await rearmed.Task.WaitAsync(TimeSpan.FromSeconds(10))).WaitAsync(TimeSpan.FromSeconds(10));
        await input.StateEmit(new InputLogicalState { Connected = true, State = LogicalStateType.On });

        Assert.Equal(window, await again.Task.WaitAsync(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public async Task CommandToAnAbsentDeviceTimesOut()
    {
        // No host serves relay9, so the command goes unanswered.
        var relay = await (await Clients()).CreateOutputLogicalClient("relay9");

        // With a 500 ms timeout the result reports Timeout rather than throwing.
        var result = await relay.On(parameters: new RequestParameters { Timeout = TimeSpan.FromMilliseconds(500) });

        Assert.Equal(MqttResultState.Timeout, result.ResultState);
    }
}
