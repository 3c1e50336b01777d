/*
 * Acts as a client for one named queue on the node that hosts an MQTT queue manager. Declare and
 * delete go through the manager client passed to the constructor. Every other queue operation is
 * sent as a command to this endpoint, and the reply delivery is read into a typed MqttResult. The
 * constructor creates typed subscriptions for state and queue events. DequeueConsumerStart runs a
 * background loop that waits until the queue is reachable, allowed and non-empty, takes an
 * uncommitted batch, hands it to a caller's processor, and then commits or rolls back that batch
 * based on the processor's answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.MqttQueue.Commands;
using Brivimex.Service.MqttQueue.Events;

namespace Brivimex.Service.MqttQueue
{
    /// <summary>
    /// Remote endpoint for one queue, identified by Name, that works alongside the manager client
    /// it was created with.
    /// </summary>
    internal class MqttQueueClient : RemoteEndpoint, IMqttQueueClient
    {
        private readonly IMqttQueueManagerClient _mqttQueueManagerClient;

        /// <summary>
        /// The endpoint signature is the queue API signature placed on the manager client's node
        /// and given the queue name as details, so each queue name gets its own signature on that
        /// node.
        /// </summary>
        public MqttQueueClient(
                IServiceContext context, string name,
                IMqttQueueManagerClient mqttQueueManagerClient,
                ILogger<MqttQueueClient> logger = null
            ) : base(context, MqttQueueAPI.Signature.WithNode(mqttQueueManagerClient.Signature.Node).WithDetails(name), "mqtt_queue_manager", logger)
        {
            // Kept for Declare and Delete, and disposed together with this client.
            this._mqttQueueManagerClient = mqttQueueManagerClient;

            this.Name = name;

			this.State = States.CreateTypedSubscription<MqttQueueState?>();
			// Unlike State, this subscription is filtered so its handlers run only for deliveries
			// named "state_changed".
			this.StateChanged = Events.CreateTypedSubscription<EntityModification<MqttQueueState?>>(new DeliveryHandlerParameters<EntityModification<MqttQueueState?>>(){InvokationFilter = DeliveryInvocationFilter.ByName("state_changed")});

			this.QueueConsumerAttached = Events.CreateTypedSubscription<MqttQueueConsumerAttachedEvent>();
			this.QueueConsumerDetached = Events.CreateTypedSubscription<MqttQueueConsumerDetachedEvent>();
			this.QueuePurged = Events.CreateTypedSubscription<MqttQueuePurgedEvent>();
        }
        /// <summary>
        /// The manager client is disposed before the base endpoint, so after this client is
        /// disposed that manager client can no longer be used by anything else that holds it.
        /// </summary>
        protected override async ValueTask DisposeAsyncCore()
        {
            await _mqttQueueManagerClient.DisposeAsync();
            await base.DisposeAsyncCore();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<MqttQueueAPI>();

        public IDeliverySubscription<MqttQueueState?> State { get; }
        public IDeliverySubscription<EntityModification<MqttQueueState?>> StateChanged { get; }

        public IDeliverySubscription<MqttQueueConsumerAttachedEvent> QueueConsumerAttached { get; }
        public IDeliverySubscription<MqttQueueConsumerDetachedEvent> QueueConsumerDetached { get; }
        public IDeliverySubscription<MqttQueuePurgedEvent> QueuePurged { get; }

        public string Name { get; }
        /// <summary>
        /// Declare and Delete are sent through the manager client, keyed by Name, instead of as
        /// commands to this endpoint; lenghQuota and sizeQuota stay null unless the caller supplies
        /// them.
        /// </summary>
        public Task<MqttResult<MqttQueueDto>> Declare(IEnumerable<string> topics, ulong? lenghQuota = null, ulong? sizeQuota = null, JToken correlationData = null, RequestParameters parameters = null)
            => _mqttQueueManagerClient.QueueDeclare(this.Name, topics, lenghQuota, sizeQuota, correlationData, parameters);
        public Task<MqttResult<MqttQueueDto>> Delete(RequestParameters parameters = null)
            => _mqttQueueManagerClient.QueueDelete(this.Name, parameters);
        /// <summary>
        /// The response payload is read as MqttQueueInformationGetResponse and then converted to
        /// MqttQueueDto.
        /// </summary>
        public Task<MqttResult<MqttQueueDto>> InformationGet(RequestParameters parameters = null)
            => this.Command("queue_information_get", parameters)
                .AsMqttResult<MqttQueueDto>((delivery) => delivery.GetPayload<MqttQueueInformationGetResponse>().As<MqttQueueDto>());
        /// <summary>
        /// With the defaults, indexFrom 0 and count 1, this peeks at the first item only.
        /// </summary>
        public Task<MqttResult<MqttQueuePeekResponse>> Peek(ulong indexFrom = 0, ulong count = 1, RequestParameters parameters = null)
            => this.Command<MqttQueuePeekArguments>(new MqttQueuePeekArguments{ IndexFrom = indexFrom, Count = count}, parameters)
                .AsMqttResult<MqttQueuePeekResponse>(delivery => delivery.GetPayload<MqttQueuePeekResponse>());
        /// <summary>
        /// Dequeue removes items in one step. DequeueUncommitted instead holds the items until they
        /// are committed or rolled back, and commitTimeout is left null unless given.
        /// </summary>
        public Task<MqttResult<MqttQueueDequeueResponse>> Dequeue(ulong count = 1, RequestParameters parameters = null)
            => this.Command<MqttQueueDequeueArguments>(new MqttQueueDequeueArguments{ Count = count}, parameters)
                .AsMqttResult<MqttQueueDequeueResponse>(delivery => delivery.GetPayload<MqttQueueDequeueResponse>());
        public Task<MqttResult<MqttQueueDequeueUncommittedResponse>> DequeueUncommitted(ulong count = 1, TimeSpan? commitTimeout = null, RequestParameters parameters = null)
            => this.Command<MqttQueueDequeueUncommittedArguments>(new MqttQueueDequeueUncommittedArguments{ Count = count, CommitTimeout = commitTimeout}, parameters).AsMqttResult<MqttQueueDequeueUncommittedResponse>((delivery) => delivery.GetPayload<MqttQueueDequeueUncommittedResponse>());
        /// <summary>
        /// The IDs are copied into a HashSet, so duplicates are sent once: for example [3, 3, 5]
        /// goes out as {3, 5}. Rollback below does the same.
        /// </summary>
        public Task<MqttResult<MqttQueueDequeueCommitResponse>> DequeueCommit(IEnumerable<ulong> itemIDs, RequestParameters parameters = null)
            => this.Command<MqttQueueDequeueCommitArguments>(new MqttQueueDequeueCommitArguments{ IDs = new HashSet<ulong>(itemIDs) }, parameters).AsMqttResult<MqttQueueDequeueCommitResponse>((delivery) => delivery.GetPayload<MqttQueueDequeueCommitResponse>());
        public Task<MqttResult<MqttQueueDequeueRollbackResponse>> DequeueRollback(IEnumerable<ulong> itemIDs, RequestParameters parameters = null)
            => this.Command<MqttQueueDequeueRollbackArguments>(new MqttQueueDequeueRollbackArguments{ IDs = new HashSet<ulong>(itemIDs) }, parameters).AsMqttResult<MqttQueueDequeueRollbackResponse>((delivery) => delivery.GetPayload<MqttQueueDequeueRollbackResponse>());

        /// <summary>
        /// Creates a consumer bound to this client and awaits Initialize before returning it. Its
        /// logger comes from the service provider and is null if none is registered.
        /// </summary>
        public async Task<IMqttQueueConsumer> ConsumerCreate(EndpointSignature consumerSignature)
        {
            var consumer = new MqttQueueConsumer(Context, consumerSignature, this, Context.ServiceProvider.GetService<ILogger<MqttQueueConsumer>>());
            await consumer.Initialize();
            return consumer;
        }
        /// <summary>
        /// Consume registers consumerSignature with the queue under the given consume parameters,
        /// and ConsumeCancel removes it again by the same signature.
        /// </summary>
        public Task<MqttResult<MqttQueueConsumeResponse>> Consume(EndpointSignature consumerSignature, MqttQueueConsumeParameters consumeParameters = null, RequestParameters parameters = null)
            => this.Command<MqttQueueConsumeArguments>(new MqttQueueConsumeArguments{ Signature = consumerSignature, Parameters = consumeParameters }, parameters).AsMqttResult<MqttQueueConsumeResponse>((delivery) => delivery.GetPayload<MqttQueueConsumeResponse>());
        public Task<MqttResult<MqttQueueConsumeCancelResponse>> ConsumeCancel(EndpointSignature consumerSignature, RequestParameters parameters = null)
            => this.Command<MqttQueueConsumeCancelArguments>(new MqttQueueConsumeCancelArguments{ Signature = consumerSignature}, parameters).AsMqttResult<MqttQueueConsumeCancelResponse>((delivery) => delivery.GetPayload<MqttQueueConsumeCancelResponse>());
        public Task<MqttResult<MqttQueuePurgeResponse>> Purge(RequestParameters parameters = null)
            => this.Command("queue_purge", parameters).AsMqttResult<MqttQueuePurgeResponse>((delivery) => delivery.GetPayload<MqttQueuePurgeResponse>());

        /// <summary>
        /// Schedules the dequeue loop as a LongRunning task on the default scheduler. The same
        /// token cancels scheduling and also ends the loop.
        /// </summary>
        public Task DequeueConsumerStart(Func<List<MqttDelivery>, CancellationToken, Task<bool>> queueItemsProcessor, ulong dequeueBatchSize, TimeSpan commitTimeout, CancellationToken cancellationToken, AsyncBoolean canDequeue = null, ILogger logger = null)
            => Task.Factory.StartNew(async () => await this.DequeueConsumerTask(queueItemsProcessor, dequeueBatchSize, commitTimeout, cancellationToken, canDequeue, logger), cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Default);

        /// <summary>
        /// The loop stops only when the token is cancelled or one of its waits returns false.
        /// Exceptions from dequeue, processing, commit or rollback are logged and the loop goes on
        /// to its next pass.
        /// </summary>
        private async Task DequeueConsumerTask(Func<List<MqttDelivery>, CancellationToken, Task<bool>> queueItemsProcessor, ulong dequeueBatchSize, TimeSpan commitTimeout, CancellationToken cancellationToken, AsyncBoolean canDequeue = null, ILogger logger = null)
        {
            if (logger == null) logger = this.Logger;
            // Starts false, so the first dequeue waits until a State delivery reports a
            // QueueLength above zero. The State handler then keeps it current, and the commit and
            // rollback results below update it as well.
            var queueHasItems= new AsyncBoolean(false);

            // Subscribe to state changes
            await this.State.AddHandler(async (context, state) => queueHasItems.Value = state?.QueueLength > 0);

            // Logic
            logger.LogDebug("[{queueName}] persistent queue deque consumer started", this.Name);
            // On each pass the loop waits in order for a connection, for canDequeue (if given) to
            // be true, and for queued items. Any wait that returns false ends the loop. canDequeue
            // is checked once more before dequeuing, because it may have turned false during the
            // item wait; in that case the pass restarts.
            while(cancellationToken.IsCancellationRequested.IsFalse())
            {
                // Wait for connection
                if (await this.WaitUntilConnected(cancellationToken: cancellationToken).IsFalse())
                    break;

                // Check canDeque
                if (canDequeue.IsNotNull() &&  (await canDequeue.WaitUntilTrue(cancellationToken: cancellationToken)).IsFalse())
                    break;

                // Wait for existence of items
                if ((await queueHasItems.WaitUntilTrue(cancellationToken: cancellationToken)).IsFalse())
                    break;

                // Check canDeque again, and re-try if necessary
                if (canDequeue.IsNotNull() && canDequeue.Value.IsFalse())
                    continue;

                // Dequeue uncommitted
                MqttQueueDequeueUncommittedResponse dequeuedUncommittedResponse;
                try
                {
                    // An empty batch starts the next pass without processing, committing or
                    // rolling back anything.
                    dequeuedUncommittedResponse = await this.DequeueUncommitted(dequeueBatchSize, commitTimeout).Unwrap<MqttQueueDequeueUncommittedResponse>();
                    if (dequeuedUncommittedResponse.Items.IsEmpty())
                        continue;
                }
                catch(Exception exception)
                {
                    // No items are held when the dequeue fails, so the loop simply retries.
                    logger?.LogError(exception, "[{queueName}] deque uncommitted exception", this.Name);
                    continue;
                }

                // Process queue items
                var commit = false;
                try
                {
                    // Only the payloads go to the processor. The item IDs stay in
                    // dequeuedUncommittedResponse so the batch can be committed or rolled back.
                    var queueItems = dequeuedUncommittedResponse.Items.Select(queueItem => queueItem.Item).ToList();
                    // If the processor throws, commit stays false and the batch is rolled back.
                    commit = await queueItemsProcessor(queueItems, cancellationToken);
                }
                catch (Exception exception)
                {
                    logger?.LogError(exception, "[{queueName}] processing exception", this.Name);
                }

                // Commit or rollback processed items
                if (commit) // Commit
                {
                    try
                    {
                        var dequeueCommitResult = await this.DequeueCommit(dequeuedUncommittedResponse.Items.Select(item => item.ID)).Unwrap<MqttQueueDequeueCommitResponse>();
                        // Setting the flag from the server's reply lets the loop take the next
                        // batch at once. A length of 0 makes it wait for the next state delivery.
                        queueHasItems.Value =  dequeueCommitResult.QueueLength > 0;
                    }
                    catch(Exception exception)
                    {
                        // When commit fails, queueHasItems is left unchanged and the loop
                        // continues.
                        logger?.LogError(exception, "[{queueName}] deque commit exception", this.Name);
                    }
                }
                else // Rollback
                {
                    try
                    {
                        var dequeueRollbackResult = await this.DequeueRollback(dequeuedUncommittedResponse.Items.Select(item => item.ID)).Unwrap<MqttQueueDequeueRollbackResponse>();
                        queueHasItems.Value =  dequeueRollbackResult.QueueLength > 0;
                        // The reported queue length comes from the dequeue reply, not the rollback
                        // reply; for example "rollbacked: 5/12" means 5 items were rolled back and
                        // the queue held 12 at dequeue time.
                        logger.LogDebug("[{queueName}] rollbacked: {rollbackedCount}/{queueLength}", this.Name, dequeueRollbackResult.RollbackedCount, dequeuedUncommittedResponse.QueueLength);
                    }
                    catch(Exception exception)
                    {
                        logger?.LogError(exception, "[{queueName}] deque rollback exception", this.Name);
                    }
                }
            }
            // Reached only after a break, which happens when cancellation is requested or a wait
            // returns false.
            logger.LogDebug("[{queueName}] persistent queue deque consumer stopped", this.Name);
        }
    }
}
