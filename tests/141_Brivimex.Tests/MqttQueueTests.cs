/*
 * Runs the queue clients against a queue manager on a "mqtt_queue" service. The manager validates
 * each declare and keeps one Queue per name. Every Queue has its own endpoint, whose signature
 * details carry the queue name. A Queue subscribes to its topics and gives each delivery the next
 * number from its counter. It then either pushes the item to a registered consumer or stores it to
 * be handed out uncommitted, committed (removed) or rolled back (made ready again). The tests
 * cover a polling consumer whose first batch is refused, a push consumer until it cancels, and
 * Error and Timeout answers.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.MqttQueue.Commands;
using Brivimex.Service.MqttQueue.Validation;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.MqttQueue.Tests;

/// <summary>
/// Payload published on the bus and read back by both kinds of consumer.
/// </summary>
public class DoorEvent
{
    public string? Door { get; set; }
}

/// <summary>
/// The queue clients, registered as a caller registers them, against a queue manager held on the
/// SDK's local endpoints over MQTTnet's broker on loopback: it declares queues as the contract says,
/// fills each from the bus topics of its subscriptions and hands the items out.
/// </summary>
public class MqttQueueTests : IAsyncLifetime
{
    private readonly Brivimex.Service.Tests.Bus _bus = new();
    private IServiceContext _client = default!;

    public async Task InitializeAsync()
    {
        await _bus.InitializeAsync();
        await QueueManager(await _bus.Service("mqtt_queue"));
        _client = await _bus.Service("client", services => services.AddLogging().AddMqttQueueClient());
    }

    public Task DisposeAsync() => _bus.DisposeAsync();

    private static async Task QueueManager(IServiceContext context)
    {
        // The manager's state, captured by both handlers. A second declare of the same name
        // replaces the entry.
        var queues = new Dictionary<string, Queue>();
        var manager = new LocalEndpoint(context, MqttQueueManagerAPI.Signature.WithNode(context.ServiceSignature.Node), MqttQueueManagerAPI.Name);
        await manager.Initialize();
        await manager.Commands.AddHandler<MqttQueueDeclareArguments>(async (handler, arguments) =>
        {
            // A failed validation answers Error with the validator's text, and creates no queue.
            var validation = new MqttQueueDeclareDtoValidator().Validate(arguments!);
            if (validation.IsValid.IsFalse())
            {
                await handler.TryRespondError(validation.ToString(), null);
                return;
            }
            var queue = queues[arguments!.Name] = new Queue(context, arguments);
            await queue.Start();
            await handler.TryRespondOk(new MqttQueueDeclareResponse { Item = queue.Dto });
        });
        await manager.Commands.AddHandler<MqttQueuesDeleteArguments>(async (handler, arguments) =>
        {
            // Every name must exist. One unknown name refuses the whole delete and removes
            // nothing.
            if (arguments!.Names.All(queues.ContainsKey).IsFalse())
            {
                await handler.TryRespondError("no queue of that name", null);
                return;
            }
            // The DTOs are taken before removal, so the response describes the queues that were
            // deleted.
            var deleted = arguments.Names.Select(name => queues[name].Dto).ToList();
            arguments.Names.ForEach(name => queues.Remove(name));
            await handler.TryRespondOk(new MqttQueuesDeleteResponse { Items = deleted });
        });
    }

    /// <summary>
    /// One queue: the deliveries of its topics, handed out uncommitted and removed on commit, or
    /// pushed to its consumer once one consumes.
    /// </summary>
    private sealed class Queue(IServiceContext context, MqttQueueDeclareDto declare)
    {
        /// <summary>
        /// Every read or write of _items or _taken is done under lock(_items).
        /// </summary>
        private readonly List<MqttQueueItemDto> _items = new();
        /// <summary>
        /// IDs handed out and not yet committed or rolled back.
        /// </summary>
        private readonly HashSet<ulong> _taken = new();
        private readonly LocalEndpoint _endpoint = new(context, MqttQueueAPI.Signature.WithNode(context.ServiceSignature.Node).WithDetails(declare.Name), MqttQueueAPI.Name);
        private RemoteEndpoint? _consumer;
        /// <summary>
        /// The last ID given. Interlocked.Increment makes the first ID 1.
        /// </summary>
        private ulong _top;

        /// <summary>
        /// Items stored minus items taken. For example, 3 stored with 1 taken gives 2.
        /// </summary>
        private ulong Ready { get { lock (_items) return (ulong)(_items.Count - _taken.Count); } }

        public MqttQueueDto Dto => new() { Name = declare.Name, FilePath = declare.Name, Configuration = declare.Configuration, CorrelationData = declare.CorrelationData, State = new() { IndexTop = _top, QueueLength = Ready } };

        public async Task Start()
        {
            await _endpoint.Initialize();
            await _endpoint.Commands.AddHandler(handler => handler.TryRespondOk(new MqttQueueInformationGetResponse { Name = Dto.Name, FilePath = Dto.FilePath, Configuration = Dto.Configuration, State = Dto.State }),
                new DeliveryHandlerParameters { InvokationFilter = DeliveryInvocationFilter.ByName(MqttQueueAPI.Commands.QueueInformationGet) });
            await _endpoint.Commands.AddHandler<MqttQueueDequeueUncommittedArguments>((handler, arguments) =>
            {
                List<MqttQueueItemDto> items;
                // _taken.Add both filters and marks, because it returns false for an ID already
                // taken. Take is lazy and stops after Count items, so only the items returned get
                // marked. For example, with items 1, 2 and 3, item 2 taken and Count 10, the call
                // returns 1 and 3 and marks both.
                lock (_items) items = _items.Where(x => _taken.Add(x.ID)).Take((int)arguments!.Count).ToList();
                return handler.TryRespondOk(new MqttQueueDequeueUncommittedResponse { Items = items, QueueLength = Ready });
            });
            await _endpoint.Commands.AddHandler<MqttQueueDequeueCommitArguments>(async (handler, arguments) =>
            {
                int committed;
                // An item is removed only if it is listed and currently taken. The && skips Remove
                // for unlisted IDs, so an undequeued or rolled-back item stays.
                lock (_items) committed = _items.RemoveAll(x => arguments!.IDs.Contains(x.ID) && _taken.Remove(x.ID));
                await handler.TryRespondOk(new MqttQueueDequeueCommitResponse { CommittedCount = (ulong)committed, QueueLength = Ready });
                await StateEmit();
            });
            await _endpoint.Commands.AddHandler<MqttQueueDequeueRollbackArguments>(async (handler, arguments) =>
            {
                int rolledBack;
                // Counts only the IDs that were taken. The items stay in _items and become ready
                // again.
                lock (_items) rolledBack = arguments!.IDs.Count(_taken.Remove);
                await handler.TryRespondOk(new MqttQueueDequeueRollbackResponse { RollbackedCount = (ulong)rolledBack, QueueLength = Ready });
                await StateEmit();
            });
            await _endpoint.Commands.AddHandler<MqttQueueConsumeArguments>(async (handler, arguments) =>
            {
                // The consumer is addressed by queue name plus the consumer details part on this
                // node, and it replaces any earlier consumer. The signature in the arguments is
                // only echoed back.
                _consumer = new RemoteEndpoint(context, MqttQueueConsumerAPI.Signature.WithoutDetails().WithNode(context.ServiceSignature.Node).WithDetailsParts(declare.Name, MqttQueueConsumerAPI.DetailsPart), MqttQueueConsumerAPI.Name);
                await _consumer.Initialize();
                await handler.TryRespondOk(new MqttQueueConsumeResponse { Signature = arguments!.Signature, IndexTop = _top, QueueLength = Ready });
            });
            await _endpoint.Commands.AddHandler<MqttQueueConsumeCancelArguments>((handler, arguments) =>
            {
                // Once cancelled, new deliveries are stored again.
                _consumer = null;
                return handler.TryRespondOk(new MqttQueueConsumeCancelResponse { Signature = arguments!.Signature, IndexTop = _top, QueueLength = Ready });
            });
            foreach (var subscription in declare.Configuration.Subscriptions)
                await context.Client.Subscribe(subscription.Topic, (sender, delivery) => Task.Run(() => Add(delivery)));
        }

        private async Task Add(MqttDelivery delivery)
        {
            // The ID is assigned before the consumer check, so pushed items also advance _top.
            var item = new MqttQueueItemDto { ID = Interlocked.Increment(ref _top), Item = delivery };
            if (_consumer is { } consumer)
            {
                // Pushed items are never stored, so they cannot be dequeued later.
                await consumer.Command(new MqttQueueDeliverArguments { Items = [item], QueueLength = Ready }).ThrowIfNotOk();
                return;
            }
            lock (_items) _items.Add(item);
            await StateEmit();
        }

        /// <summary>
        /// Publishes the current top index and ready length as the endpoint's state.
        /// </summary>
        private Task StateEmit() => _endpoint.StateEmit(("state", (MqttQueueState?)Dto.State));
    }

    /// <summary>
    /// The default node is the client's own, which the manager shares on this bus.
    /// </summary>
    private Task<IMqttQueueClient> QueueClient(string name, string? node = null) =>
        _client.ServiceProvider.GetRequiredService<IMqttQueueClientFactory>().Create(name, node ?? _client.ServiceSignature.Node);

    /// <summary>
    /// The "doors/{door}" topic matches the "doors/#" subscription of every queue declared here.
    /// </summary>
    private Task Publish(string door) => _client.Client.Publish(new DoorEvent { Door = door }, $"doors/{door}");

    [Fact]
    public async Task QueuedDeliveriesAreProcessedOnceAndRefusedOnesComeAgain()
    {
        var queue = await QueueClient("doors");
        Assert.Equal("doors", (await queue.Declare(["doors/#"]).ThrowIfNotOk()).Data.Name);
        var processed = new List<string>();
        var allProcessed = new TaskCompletionSource();
        // The counter starts at 1. The first call decrements it to 0, which is still ≥ 0, so that
        // batch is refused. Later calls go below 0 and process, so the refused items must come
        // back.
        var refusals = 1;
        using var stop = new CancellationTokenSource();
        await queue.DequeueConsumerStart((deliveries, _) =>
        {
            if (Interlocked.Decrement(ref refusals) >= 0)
                return Task.FromResult(false);
            // The lock guards the list. The count reaches 3 once all three doors have arrived, in
            // one batch or several.
            lock (processed) processed.AddRange(deliveries.Select(x => x.GetPayload<DoorEvent>().Door!));
            if (processed.Count == 3) allProcessed.TrySetResult();
            return Task.FromResult(true);
        }, 10, TimeSpan.FromSeconds(60), stop.Token);

        foreach (var door in new[] { "east", "west", "north" }) await Publish(door);

        await allProcessed.Task.WaitAsync(TimeSpan.FromSeconds(60));
        stop.Cancel();
        // Order() is used because batch and retry order are not fixed. Sorted, the doors read
        // east, north, west.
        Assert.Equal(["east", "north", "west"], processed.Order());
        Assert.Equal(0ul, (await queue.InformationGet().ThrowIfNotOk()).Data.State.QueueLength);
    }

    [Fact]
    public async Task ConsumerGetsTheDeliveriesUntilItCancels()
    {
        var queue = await QueueClient("gates");
        await queue.Declare(["doors/#"]).ThrowIfNotOk();
        var consumer = await queue.ConsumerCreate(_client.ServiceSignature);
        var delivered = new TaskCompletionSource<MqttQueueDeliverArguments>();
        var replaced = 0;

        // A second Consume replaces the first handler. replaced staying 0 shows the first handler
        // no longer receives anything.
        await consumer.Consume((context, arguments) => { replaced++; return context.TryRespondOk(); }).ThrowIfNotOk();
        await consumer.Consume((context, arguments) => { delivered.TrySetResult(arguments!); return context.TryRespondOk(); }).ThrowIfNotOk();
        Assert.True(consumer.IsConsuming);
        await Publish("south");

        // With a consumer registered, Add forwards the item instead of storing it.
        Assert.Equal("south", (await delivered.Task.WaitAsync(TimeSpan.FromSeconds(60))).Items.Single().Item.GetPayload<DoorEvent>().Door);
        Assert.Equal(0, replaced);
        await consumer.ConsumeCancel().ThrowIfNotOk();
        Assert.False(consumer.IsConsuming);
    }

    [Fact]
    public async Task InvalidNameUnknownQueueAndAbsentManagerAreAnswered()
    {
        // A name containing '/' is expected to make the declare fail with Error.
        var invalid = await QueueClient("doors/east");
        var absent = await QueueClient("doors", "absent");

        Assert.Equal(MqttResultState.Error, (await invalid.Declare(["doors/#"])).ResultState);
        // A queue that was never declared hits the manager's all-names check on delete.
        Assert.Equal(MqttResultState.Error, (await (await QueueClient("nothing")).Delete()).ResultState);
        Assert.Equal(MqttResultState.Timeout, (await absent.Declare(["doors/#"], parameters: new RequestParameters { Timeout = TimeSpan.FromMilliseconds(300) })).ResultState);
    }
}
