/*
 * Runs a serial-connected alarm panel driver: initialization checks the root's port and speed,
 * builds the API, and then keeps reconnecting every two seconds until cancelled. Each connection
 * restores arm states from the repository and runs a poll loop. The poll loop pushes device
 * addresses into a one-slot channel every 200 ms, while the API's Process stream answers with
 * state reports. Those reports are routed to device and channel units and written to the data bus.
 * Configuration download builds device units with channel children, actions are passed to unit
 * extensions, and changes to connection settings restart initialization.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.trezor.module.extensions;
using dralaria.driver.trezor.module.extensions.unit;
using dralaria.driver.trezor.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.utility;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.DependencyInjection;
using static dralaria.driver.trezor.module.DriverConstants;

namespace dralaria.driver.trezor.module.services
{
    public class TrezorDriver : Driver<ITrezorApi>
    {
        private readonly IServiceProvider _provider;
        private readonly ITrezorRepository _repository;

        /// <summary>
        /// Read from the root's get_disabled_channels setting in PostInitialize, defaulting to true
        /// there. It is held per driver rather than per root, so the value from the most recently
        /// initialized root is what DownloadConfiguration uses to decide whether disabled channels
        /// get units.
        /// </summary>
        public bool _getDisabledChannels;
        

        public override string Brand => "Trezor";
		
	    public override string Model => "TREZOR";

		public override string Version => "1.0.0";

		public override string ServiceOwner => "AX_TREZOR";

		public override string AsmName => "dralaria.driver.trezor";

        /// <summary>
        /// Holds the message of the last logged connection failure so repeats can be told apart. It
        /// is cleared whenever a state report arrives, so the next failure after a working period
        /// is reported as an error again.
        /// </summary>
        private string errorMessage = string.Empty;
        /// <summary>
        /// One semaphore per root Uid, created on first use with a single slot, so runs of
        /// PostInitialize for the same root never overlap.
        /// </summary>
        private ConcurrentDictionary<string, SemaphoreSlim> _slims =new();
        

		public TrezorDriver(
            ILogger<TrezorDriver> logger,
            IMediator mediator,
            IStringLocalizer<TrezorDriver> stringLocalizer,
            IServiceProvider provider,
            ITrezorRepository repository) : base(logger, mediator, stringLocalizer)
        {
            _provider = provider;
            _repository = repository;
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }




        protected override async ValueTask PostInitialize(RootNode<ITrezorApi> root, CancellationToken token)
        {
            // A restart from UpdateSettings waits here until the cancelled previous run has
            // released the slot. The Defer below releases it on every exit, including the early
            // return for bad settings and exceptions.
            var slim = _slims.GetOrAdd(root.Uid, uid =>  new SemaphoreSlim(1, 1));

            await slim.WaitAsync(token);

            using var def = Defer.Make(() => slim.Release());
            
            
			
            // On exit, including cancellation, the states are reset with CancellationToken.None so
            // the reset still goes through after the main token has fired. It completes before the
            // root's semaphore is released, and a failure ends this run instead of the process.
            using var resetStates = Defer.Make(() => root.SetInitialStates(root.DataBus, Localizer, CancellationToken.None).GetAwaiter().GetResult());
            
            await root.SetInitialStates(root.DataBus, Localizer, token);

            _getDisabledChannels = root.Settings.Get("get_disabled_channels", true);

            var (port, speed) = root.GetInitParams();
            
            
            // An empty or whitespace port, or a speed of zero or less, marks the root closed and
            // disconnected and sends a localized settings_not_set SYS_INFO event. It then returns
            // without retrying, and the deferred state reset still runs.
            if (string.IsNullOrWhiteSpace(port) || speed <= 0)
            {
                Logger.LogError(LogID, $"Invalid settings. Port: {{port}}. Speed: {{speed}}", port, speed);
                await root.SetComClosed(root.DataBus, Localizer, token);
				await root.SetDisconnected(root.DataBus, Localizer, token);
				await root.SendEvent( root.DataBus, Localizer, "SYS_INFO", "sys_info",
                    (string)Localizer["settings_not_set"], token);
				return;
            }


            // The API instance is resolved per run and disposed when PostInitialize exits; Connect
            // and process work through the value returned by SetupApi.
            using var trezorApi = _provider.GetRequiredService<ITrezorApi>();

            var api = await root.SetupApi(trezorApi);
            
            while (!token.IsCancellationRequested)
            {
                try
                {
                    await api.Connect(port, speed, token);
                    // Passing CancellationToken.None here lets the open-port state be written even
                    // if the main token fires right after connecting.
                    await root.SetComOpen(root.DataBus, Localizer, CancellationToken.None);

                    using var armCts = CancellationTokenSource.CreateLinkedTokenSource(token);
					
                    // Restoring arm states is limited to 400 seconds as well as to the outer
                    // token. If either fires, the exception lands in the catch below and the loop
                    // retries after the delay.
                    armCts.CancelAfter(TimeSpan.FromSeconds(400));
					
                    await handleArmStates(root, armCts.Token);
					
                    // Returns only when the Process stream ends or throws; either way the loop
                    // waits two seconds and reconnects.
                    await process(api, root, token);
                }
                catch (Exception e)
                {
                    // Only the first occurrence of a given message resets the root and every child
                    // and is logged as an error. For example, if the port cannot be opened, the
                    // first attempt logs an error and each retry two seconds later logs at debug
                    // level only.
                    if (errorMessage != e.Message)
                    {
                        errorMessage = e.Message;

                        await root.SetComClosed(root.DataBus, Localizer, token);
                        await root.SetDisconnected(root.DataBus, Localizer, token);

                        foreach (var x in root.GetChildren())
                        {
                            await x.SetInitialStates(root.DataBus, Localizer, CancellationToken.None);
                        }

                        Logger.LogError(LogID, $"Process driver has been failed: {{ex}}", e);
                    }
                    else
                    {
                        Logger.LogDebug(LogID, $"Process driver has been failed: {{ex}}", e);
                    }
                }

                // Once the token is cancelled this delay throws, so the method usually ends by
                // exception rather than by the while check; the deferred reset and semaphore
                // release still run.
                await Task.Delay(2000, token);
            }
        }

        /// <summary>
        /// Applies arm states stored in the repository to matching units. Unknown Uids and devices
        /// with no stored states are skipped, and the data bus is written only when Update reports
        /// that the unit's current-state list changed.
        /// </summary>
        private async ValueTask handleArmStates(RootNode<ITrezorApi> root, CancellationToken token)
        {
            foreach (var (uid, states) in await _repository.GetDevices(token))
            {
                var unit = root.GetNode(uid);

                if (unit is null || states.Length == 0)
                    continue;

                foreach (var state in unit.GetCachedState( states, Localizer))
                {
                    if(unit.ListCurrentStates.Update(state))
                        await root.DataBus.Write(unit.ListCurrentStates, token);
                }
            }
        }

        /// <summary>
        /// Yields the root first with an empty parent, then one device unit per configuration item
        /// from the API. A null DeviceLogic throws CoreException DataABSENCE when enumeration
        /// starts.
        /// </summary>
        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<ITrezorApi> root, IUnit unit,
            [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            var api = root.DeviceLogic ?? throw new dralaria.primitives.server.exceptions.CoreException("Logic is null",
                dralaria.primitives.CoreError.DataABSENCE);

            yield return ("", root);
            
            
            
            var (port, speed) = root.GetInitParams();

            await foreach (var configItem in api.LoadConfiguration(port, speed, token))
            {
                Logger.LogDebug(LogID, $"Device configuration {{configItem}}", configItem);
                
                Logger.LogDebug(LogID, $"Channels status enabled:");
                
                // ChannelsCountAndEnables gives both the channel count (its length) and each
                // channel's enabled flag.
                for(var i = 0; i < configItem.ChannelsCountAndEnables.Length; i++)
                    Logger.LogDebug(LogID, $"Channel address {{0}} enabled status: {{1}}", i, configItem.ChannelsCountAndEnables[i]);
                
                var content = $"{configItem.SensorType} {Localizer["address"]}:{configItem.Address}";

                var unitElement = await ConstructUnit(
                    root.Uid,
                    "AX_TREZOR_DEVICE",
                    content,
                    new Dictionary<string, object?>
                    {
                        { "address", configItem.Address},
                        { "device_type", (int)configItem.SensorType},
                    },
                    root);

                // Channel units get the zero-based index as their address but a one-based display
                // name. For flags [true, false, true] with disabled channels excluded, units are
                // created at addresses 0 and 2, named channel 1 and channel 3.
                for (var i = 0; i < configItem.ChannelsCountAndEnables.Length; ++i)
                {

                    if (!configItem.ChannelsCountAndEnables[i] && !_getDisabledChannels)
						continue;
					
                    var channelUnit = await ConstructUnit(
                        unitElement.Uid,
                        "AX_TREZOR_DEVICE_CHANNEL",
                        $"{Localizer["trezor_channel"]} {i + 1}",
                        new Dictionary<string, object?>
                        {
                            { "address", i},
                        },
                        unitElement);
                        
                    unitElement.AddChild(channelUnit);
                }

                yield return (root.Uid, unitElement);
            }
        }

        protected override async Task<IMessage> PerformAction(RootNode<ITrezorApi> root, IUnit unit, IAction action,
            CancellationToken token)
        {
            // Any action id other than the three handled ones throws InvalidOperationException
            // carrying that id.
            return action.Id switch
            {
                "HANDLE_ALARM" => await unit.HandleAlarm(root.DataBus, Localizer, _repository, token),
                "ARM" => await unit.Arm(root.DataBus, Localizer, _repository, token),
                "DISARM" => await unit.Disarm(root.DataBus, Localizer, _repository, token),
                _ => throw new InvalidOperationException(action.Id)
            };
        }
        
        
		
		
        private async ValueTask process(ITrezorApi api, RootNode<ITrezorApi> root, CancellationToken token)
        {
            var (port, speed) = root.GetInitParams();


            // Capacity 1 makes each poll write wait until the API has taken the previous address,
            // so requests advance only as fast as Process consumes them.
            var chan = Channel.CreateBounded<byte>(1);

            using var pollCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            // Cancelling the linked token when process exits, whether normally or by exception,
            // stops the poll loop.
            using var stopPoll = Defer.Make(() => pollCts.Cancel());

            // The poll loop is started without awaiting and runs alongside the Process stream
            // below.
            var requestProcess = pollApi(root, port, chan, pollCts.Token);

            await foreach (var evState in api.Process(chan.Reader.ReadAllAsync(token), token))
            {
                // The first report after a connect marks the root connected.
                if (!root.IsActive("CONNECTED"))
				{
					await root.SetConnected(root.DataBus, Localizer, token);
				}
				

				errorMessage = string.Empty;
				Logger.LogDebug(LogID,"Port: {0}:{1} Response state: {2}", port, speed, evState);


                // Devices are matched by their address setting, defaulting to 0 when it is
                // missing.
                var node = root.GetChildren().FirstOrDefault(c => c.Settings.Get("address", 0) == evState.Address);

                if (node is null)
                {
                    Logger.LogWarning(LogID, "Node {0} is not found", evState.Address);
                    continue;
                }


                // An empty report marks that device disconnected and resets all its channels;
                // nothing else in the report is processed.
                if (evState.States.IsEmpty)
                {
                    
                    await node.SetDisconnected(root.DataBus, Localizer, token);

                    foreach (var channel in node.GetChildren())
                    {
                        await channel.SetInitialStates(root.DataBus, Localizer, token);
                    }
                    continue;
                }

                // When a device comes back from DISCONNECTED or UNKNOWN, stored arm states are
                // reapplied for all devices, not only this one.
                if (node.IsActive("DISCONNECTED") || node.IsActive("UNKNOWN"))
                {
                    await node.SetConnected(root.DataBus, Localizer, token);
                    
                    await handleArmStates(root, token);
                }
                
                
                foreach (var state in node.GetStates(evState, Localizer))
                {
                    var unit = node.GetNode(state.Uid);
                    
                    if(unit is null)
                        continue;

                    switch (unit.InternalType)
                    {
                        case "AX_TREZOR_DEVICE" :
                            // The device's own arm and alarm states are derived from its channels:
                            // armed if any channel is armed, in alarm if any channel is in alarm.
                            if (node.GetChildren().Any(c => c.IsActive("ARM")))
                            {
                                await node.SetArmState(root.DataBus, Localizer, token);
                            }
                            else
                            {
                                await node.SetDisArmState(root.DataBus, Localizer, token);
                                
                            }
                            if (node.GetChildren().Any(c => c.IsActive("ALARM")))
                            {
                                await node.SetAlarmState(root.DataBus, Localizer, token);
                            }
                            else
                            {
                                await node.SetNormalState(root.DataBus, Localizer, token);
                            }
                            
                            // Reports that repeat an already active state are skipped. An inactive
                            // ALARM report is also ignored while the unit is in alarm, so an alarm
                            // stays active until something other than a device report clears it.
                            if (unit.IsActive(state.State) && state.IsActive ||
                                unit.IsActive("ALARM") && state is { IsActive: false, State: "ALARM" })
                                continue;

                            // Update returns whether the list changed; only then is it written. An
                            // active state also emits an event whose text is localized from the
                            // lower-cased state name, e.g. ALARM is looked up as alarm.
                            if (unit.ListCurrentStates.Update(state))
                            {
                                await root.DataBus.Write(unit.ListCurrentStates, token);
                                if (state.IsActive)
                                {
                                    await root.DataBus.Write(unit.CreateEvent( state.State, (string)Localizer[state.State.ToLower()]), token);
                                    Logger.LogDebug(LogID, $"Sent event {{0}} to DataBus for unit {{1}}", state.State, unit.Uid);
                                }
                            }
                            
                            break;
                        case "AX_TREZOR_DEVICE_CHANNEL":
                            if (unit.IsActive(state.State) && state.IsActive)
                                continue;

                            // A disarmed channel ignores every report, and an alarmed channel
                            // keeps its alarm through inactive ALARM reports.
                            if (unit.IsActive("DISARM") ||
                                (unit.IsActive("ALARM") && state is { IsActive: false, State: "ALARM" }))
                                continue;

                            if (unit.ListCurrentStates.Update(state))
                            {
                                await root.DataBus.Write(unit.ListCurrentStates, token);
                                if (state.IsActive)
                                {
                                    await root.DataBus.Write(unit.CreateEvent( state.State, (string)Localizer[state.State.ToLower()]), token);
                                    Logger.LogDebug(LogID, $"Sent event {{0}} to DataBus for unit {{1}}", state.State, unit.Uid);
                                }
                            }
                            
                            break;
                    }
                }
                
            }

            await requestProcess;
        }




        /// <summary>
        /// Every 200 ms writes each child device's address byte to the channel in child order. With
        /// devices at 1, 2 and 3, each cycle writes 1, 2 and 3, each write waiting for the single
        /// slot to free up.
        /// </summary>
        private async ValueTask pollApi(IUnit unit, string port, ChannelWriter<byte> write, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                await Task.Delay(200, token);

                foreach (var device in unit.GetChildren())
                {
                    var address = device.Settings.Get<byte>("address");
                    Logger.LogDebug(LogID, "Request state port: {0} dev: {1} uuid: {2}", port, address, device.Uid);
                    await write.WriteAsync(address, token);
                }
            }
        }

        protected override Task UpdateSettings(RootNode<ITrezorApi> root, IUnit node, ISettings settings, IDictionary<string, (object?, object?)> changes,
            CancellationToken token)
        {
            // Only the root panel type reacts. A change to address, speed or get_disabled_channels
            // cancels the running task and starts PostInitialize without awaiting it. This method
            // returns at once while the new run waits on the root's semaphore.
            if (node.InternalType == "AX_TREZOR")
            {
                
                if (changes.Any(x => x.Key == "address" || x.Key == "speed" || x.Key == "get_disabled_channels"))
                {
                    root.CancelTask();
                    PostInitialize(root, root.Token);
                }
            }
             
            return Task.CompletedTask;
        }
    }
}
