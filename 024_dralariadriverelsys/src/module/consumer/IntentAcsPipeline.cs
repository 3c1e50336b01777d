/*
 * Queues access-control change intents per device, groups each device's intents into batches of
 * one change type, and sends every batch through a MediatR request pipeline. The public Create,
 * Update and Delete methods build an intent and pass it to PushChangeItem, which starts one
 * ProcessChannel loop per device id the first time that device is seen. Each loop drains its
 * device channel into batches and writes them to the shared bounded _changeChannel. GetResults
 * reads that channel, sends each batch as a SubmitChangesRequest and yields the response.
 * CompleteWrite closes the device channels, and the last device loop to exit completes the shared
 * channel, which ends GetResults.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.boilerplate.data.model;
using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer.pipeline;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.elsys.module.consumer
{
    internal class IntentAcsPipeline
    {
        private readonly RootNode<ElsysApi> _root;
        private readonly ILogger _logger;
        private readonly IOptions<ElsysOptions> _options;
        private readonly IIntentAcsApi _intentAcsApi;
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Live per-device processors keyed by the id from GetSdkId. An entry exists while its
        /// ProcessChannel loop runs and is removed in that loop's finally block, so an empty map
        /// means no loop can still write batches.
        /// </summary>
        private ConcurrentDictionary<int, DeviceProcess> _deviceChangeItemsChannels = new();
        /// <summary>
        /// Batches waiting for GetResults. With a capacity of 100, WriteAsync in ProcessChannel
        /// waits once 100 batches are queued, so slow pipeline sends hold back the device loops.
        /// </summary>
        private Channel<ChannelChanges> _changeChannel = Channel.CreateBounded<ChannelChanges>(100);

        public IntentAcsPipeline(
            RootNode<ElsysApi> root,
            ILogger logger,
            IOptions<ElsysOptions> options,
            IServiceProvider serviceProvider
        )
        {
            _root = root;
            _logger = logger;
            _options = options;
            _serviceProvider = serviceProvider;
            // _intentAcsApi is created here rather than taken from the service provider, so each
            // pipeline instance builds intents with its own IntentAcsApi.
            _intentAcsApi = new IntentAcsApi();
        }

        /// <summary>
        /// Yields one response per batch, in queue order, until the shared channel is completed and
        /// empty or the token is cancelled. A batch is peeked rather than read before it is sent,
        /// so it keeps its slot in the bounded channel until its send finishes.
        /// </summary>
        public async IAsyncEnumerable<SubmitChangesResponse> GetResults([EnumeratorCancellation]CancellationToken token)
        {
            while (await _changeChannel.Reader.WaitToReadAsync(token))
            {
                if (!_changeChannel.Reader.TryPeek(out var channelChanges))
                    continue;

                // Each batch gets its own DI scope, so scoped services such as the per-request
                // context are not shared between batches; the scope is disposed at the end of the
                // loop pass.
                using var scope =  _serviceProvider.CreateScope();
                var pipeline = scope.ServiceProvider.GetRequiredService<IMediator>();

                SubmitChangesResponse? result;
                
                try
                {
                    var pipelineRequest = new SubmitChangesRequest(channelChanges, _root);
                    result = await pipeline.Send(pipelineRequest);
                }
                catch (Exception ex)
                {
                    _logger.LogError(DriverConstants.LOG_ID, ex, "[{service}] Failed to handle pipeline request",
                        nameof(IntentAcsPipeline));

                    // A failed batch is logged and skipped: the finally block still dequeues it,
                    // and nothing is yielded for it.
                    continue;
                }
                finally
                {
                    // Runs on success and on failure, removing the batch that was peeked above.
                    _changeChannel.Reader.TryRead(out var __);
                }

                yield return result;
            }
        }

        /// <summary>
        /// Closing every device channel lets each loop flush what is left and exit, and the last
        /// loop to exit completes the shared channel. If no loop exists, none would complete it, so
        /// it is completed here directly.
        /// </summary>
        public void CompleteWrite()
        {
            foreach (var process in _deviceChangeItemsChannels.Values)
            {
                process.Channel.Writer.TryComplete();
            }

            if (_deviceChangeItemsChannels.IsEmpty)
                _changeChannel.Writer.TryComplete();
        }

        /// <summary>
        /// Returns once the item is written to its device's channel; batching and sending happen
        /// later in that device's loop.
        /// </summary>
        protected async Task PushChangeItem(IntentChange item, CancellationToken token)
        {
            var id = item.Device.GetSdkId();
            
            // The processor is registered atomically first and started only by the caller whose
            // instance was stored.
            if (!_deviceChangeItemsChannels.TryGetValue(id, out var process)) //  create new channel if needed
            {
                // A DeviceProcess is built only when the lookup misses. A caller that loses the
                // race to GetOrAdd drops its own instance, which was never started.
                var newProcess = new DeviceProcess(item.Device);
                process = _deviceChangeItemsChannels.GetOrAdd(id, newProcess);
                // ProcessChannel is not awaited, so the device loop runs in the background while
                // this method goes on to write the item.
                if (ReferenceEquals(process, newProcess))
                    ProcessChannel(process , token);
            }

            await process.Channel.Writer.WriteAsync(item, token);
        }

        //  One Channel for one Device
        protected async Task ProcessChannel(DeviceProcess process, CancellationToken token)
        {
            _logger.LogDebug(DriverConstants.LOG_ID,
                "[{service}{{{hash}}}] Device changes processing has been started. DeviceId: {device}",
                nameof(IntentAcsPipeline),
                process.Hash,
                process.DeviceId);

            try
            {
                //  collecting up to the maximum chunk size within the collecting interval
                while (await process.Channel.Reader.WaitToReadAsync(token))
                {
                    ChangeTypes? changeType = null;
                    var changeItems = new List<IntentChange>(_options.Value.MaxIntentItemsChunkSize);
                    var timeout = false;
                    
                    // The linked source limits how long one batch collects. Its timeout stops
                    // waiting for more items but keeps the batch, while cancelling the outer token
                    // also ends the loop.
                    using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                    cts.CancelAfter(_options.Value.MaxIntentCollectingInterval);

                    try
                    {
                        // Example with a chunk size of 3 and queued items of types A, A, B: the
                        // first A sets changeType, the second A is added, and B differs, so the
                        // loop breaks with [A, A]. B stays queued and starts the next batch.
                        while (changeItems.Count < _options.Value.MaxIntentItemsChunkSize)
                        {
                            // False means the channel is completed and empty, so the partial batch
                            // is sent as it is.
                            if (!await process.Channel.Reader.WaitToReadAsync(cts.Token))
                                break;
                            
                            // Peeking first leaves an item that ends the batch in the channel,
                            // where it starts the next batch.
                            if (!process.Channel.Reader.TryPeek(out var nextItem))
                                continue;

                            if (!changeType.HasValue)
                            {
                                changeType = nextItem.Action.GetChangeType();

                                if (changeType == null)
                                {
                                    _logger.LogWarning(DriverConstants.LOG_ID,
                                        "[{service}] Change type of item was unknown, immediate processing. Action: {action}",
                                        nameof(IntentAcsPipeline),
                                        nextItem.Action);
                                    // An item of unknown type becomes a one-item batch and is
                                    // sent on its own.
                                    changeItems.Add(nextItem);
                                    process.Channel.Reader.TryRead(out _);
                                    break;
                                }
                            }
                            else // Check that next item is the same type
                            {
                                var nextItemChangeType = nextItem.Action.GetChangeType();

                                if (nextItemChangeType == null) // If Next item type is null - return whole batch
                                {
                                    _logger.LogWarning(DriverConstants.LOG_ID,
                                        "[{service}] Change type of Next item was unknown, immediate processing. Action: {action}",
                                        nameof(IntentAcsPipeline),
                                        nextItem.Action);
                                    // The unknown item stays in the channel. On the next pass it
                                    // is the first item, so it goes out as a one-item batch.
                                    break;
                                }
                                //  if not the same as previous type
                                else if(changeType != nextItemChangeType)
                                    break;
                            }

                            changeItems.Add(nextItem);
                            
                            process.Channel.Reader.TryRead(out _);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        /* Skip - Timeout reached */
                    }
                    
                    // Set after a collection timeout and also after outer cancellation; the flag
                    // is only used in the trace log.
                    if (cts.IsCancellationRequested)
                        timeout = true;

                    // A pass can collect nothing, for example when the timer fires or the channel
                    // completes before any item is read; no batch is sent then.
                    if (changeItems.Count > 0)
                    {
                        _logger.LogTrace(DriverConstants.LOG_ID,
                            "[{service}{{{hash}}}] Device changes collected. DeviceId: {device}. Count: {count}. Timeout: {timeout}",
                            nameof(IntentAcsPipeline),
                            process.Hash,
                            process.DeviceId,
                            changeItems.Count,
                            timeout);
                            
                        var item = new ChannelChanges(process.Device, changeItems);
                        await _changeChannel.Writer.WriteAsync(item, token);
                    }
                }
            }
            catch (OperationCanceledException ex)
            {
                // Reached when the outer token is cancelled; items still in the device channel are
                // not batched or sent.
                _logger.LogWarning(DriverConstants.LOG_ID,ex, "[{service}{{{hash}}}] Process device changes has been cancelled. DeviceId: {deviceId}",
                    nameof(IntentAcsPipeline),
                    process.Hash,
                    process.DeviceId);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConstants.LOG_ID, ex, "[{service}{{{hash}}}] Failed to process device channel. DeviceId: {deviceId}",
                    nameof(IntentAcsPipeline),
                    process.Hash,
                    process.DeviceId);
            }
            finally
            {
                _logger.LogDebug(DriverConstants.LOG_ID,
                    "[{service}{{{hash}}}] Device changes processing has been completed. DeviceId: {device}",
                    nameof(IntentAcsPipeline),
                    process.Hash,
                    process.DeviceId);
                
                // Removing the entry means a later PushChangeItem for this device creates and
                // starts a fresh processor.
                _deviceChangeItemsChannels.Remove(process.DeviceId, out _);

                // Only the last loop to exit sees an empty map and completes the shared channel,
                // which lets GetResults finish once the queued batches are drained.
                if (_deviceChangeItemsChannels.IsEmpty)
                    _changeChannel.Writer.TryComplete();
            }
        }

        /// <summary>
        /// Each of these methods builds one intent through _intentAcsApi and queues it for the
        /// device. The returned task completes once the item is in the device channel, not when the
        /// change has been sent.
        /// </summary>
        public async ValueTask CreateTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
        {
            var intent = _intentAcsApi.CreateTimeBlock(device, timezone, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask UpdateTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
        {
            var intent = _intentAcsApi.UpdateTimeBlock(device, timezone, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask DeleteTimeBlock(IUnit device, Timezone timezone, CancellationToken token)
        {
            var intent = _intentAcsApi.DeleteTimeBlock(device, timezone, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask DeleteAllTimeBlocks(IUnit device, CancellationToken token)
        {
            var intent = _intentAcsApi.DeleteAllTimeBlocks(device, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask CreateCard(IUnit device, Person person, CancellationToken token)
        {
            var intent = _intentAcsApi.CreateCard(device, person, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask UpdateCard(IUnit device, Person person, CancellationToken token)
        {
            var intent = _intentAcsApi.UpdateCard(device, person, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask DeleteCard(IUnit device, Person person, CancellationToken token)
        {
            var intent = _intentAcsApi.DeleteCard(device, person, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask DeleteAllCards(IUnit device, CancellationToken token)
        {
            var intent = _intentAcsApi.DeleteAllCards(device, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask CreateAccessLevel(IUnit device, Level level, CancellationToken token)
        {
            var intent = _intentAcsApi.CreateAccessLevel(device, level, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask UpdateAccessLevel(IUnit device, Level level, CancellationToken token)
        {
            var intent = _intentAcsApi.UpdateAccessLevel(device, level, token);

            await PushChangeItem(intent, token);
        }
        
        public async ValueTask DeleteAccessLevel(IUnit device, Level level, CancellationToken token)
        {
            var intent = _intentAcsApi.DeleteAccessLevel(device, level, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask DeleteAllAccessLevels(IUnit device, CancellationToken token)
        {
            var intent = _intentAcsApi.DeleteAllAccessLevels(device, token);

            await PushChangeItem(intent, token);
        }

        public async ValueTask DeleteAllHolidays(IUnit device, CancellationToken token)
        {
            var intent = _intentAcsApi.DeleteAllHolidays(device, token);

            await PushChangeItem(intent, token);
        }
    }
}
