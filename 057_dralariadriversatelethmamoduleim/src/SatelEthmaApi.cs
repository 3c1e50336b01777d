/*
 * Connects the driver host to the ETHMA module services. Start launches a background loop that
 * subscribes this object to state and event messages on the shared publisher and builds one
 * MainService, rebuilding the model structure from the root node. Incoming state and event
 * messages become factory states and events with localized descriptions, and these are written to
 * the root's data bus. Configuration download, settings updates and commands read `_mainService`,
 * so they depend on the run loop having created it. Disposal cancels the loop, and the loop's
 * catch block then disposes the service and unsubscribes.
 */
using dralaria.driver.satel_ethma.module.impl.Helpers;
using dralaria.driver.satel_ethma.module.impl.Enums;
using dralaria.driver.satel_ethma.module.impl.Mapper;
using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;
using dralaria.driver.satel_ethma.module.impl.Model;
using dralaria.driver.satel_ethma.module.impl.Publisher;
using dralaria.driver.satel_ethma.module.impl.Services;
using AutoMapper;
using Microsoft.Extensions.Logging;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Threading;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.driver.satel_ethma.module.impl.ExtensionMethods;

namespace dralaria.driver.satel_ethma.module.impl
{
    /// <summary>
    /// Driver Api class.
    /// </summary>
    public class SatelEthmaApi : IAsyncDisposable, IDisposable, IListener
    {
        /// <summary>
        /// State names that SendState walks for every state message, in this order. Only the entry
        /// equal to the message's state is marked active, so each message refreshes all thirteen
        /// states of the unit.
        /// </summary>
        private static readonly string[] EthmaStatesArray =
        [
            IOStateEnum.ON.ToString(),
            IOStateEnum.OFF.ToString(),
            IOStateEnum.NORMAL.ToString(),
            IOStateEnum.FAILURE.ToString(),
            IOStateEnum.ALARM.ToString(),
            IOStateEnum.LOCKED.ToString(),
            IOStateEnum.LINK_LOST.ToString(),
            IOStateEnum.ANALOG_NORMAL.ToString(),
            IOStateEnum.ANALOG_WARNING.ToString(),
            IOStateEnum.ANALOG_ALARM.ToString(),
            IOStateEnum.DISABLED.ToString(),
            IOStateEnum.NONE.ToString(),
            IOStateEnum.LINK_SET.ToString(),
        ];
        /// <summary>
        /// Shared publisher instance. RunAsync subscribes this object to it, and the loop's catch
        /// block unsubscribes it.
        /// </summary>
        private MessagePublisher _messagePublisher = MessagePublisher.Instance();
        private MessageMapper _messageMapper = new();
        private SettingsMapper _settingsMapper = new();

        private readonly RootNode<SatelEthmaApi> _root;
        private readonly IStringLocalizer _localizer;
        private readonly IFactory _factory;

        private readonly SemaphoreSlim _semaphore;
        private Task _runTask;
        private CancellationTokenSource _runCts;
        private bool _isDisposed;
        private MainService _mainService;
        private readonly ILogger _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="SatelEthmaApi"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="root">The root.</param>
        /// <param name="localizer">The localizer.</param>
        /// <param name="factory">The factory.</param>
        public SatelEthmaApi(ILogger logger, RootNode<SatelEthmaApi> root, IStringLocalizer localizer, IFactory factory)
        {
            // The static logger is assigned before the null check, so a null logger is stored
            // there before the exception is thrown. EthmaService reads Logger.Log in its field
            // initializer, so it has to be set before any MainService is built.
            Logger.Log = logger;
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _root = root ?? throw new ArgumentNullException(nameof(root));
            _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));

            _semaphore = new SemaphoreSlim(1, 1);
        }
        /// <summary>
        /// Depth-first search of the unit tree that returns the first unit whose Uid matches,
        /// checking the parent before its children. For example, with root "r" and children "r/a"
        /// and "r/b", searching for "r/b" visits "r", then "r/a", then "r/b". It returns null when
        /// nothing matches.
        /// </summary>
        private IUnit GetUnitById(IUnit parentUnit, string unitId)
        {
            if (parentUnit.Uid == unitId)
            {
                return parentUnit;
            }
            foreach (var unit in parentUnit.GetChildren())
            {
                var res = GetUnitById(unit, unitId);
                if (res != null)
                {
                    return res;
                }
            }

            return null;
        }
        /// <summary>
        /// Run as an asynchronous operation.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="token">The token.</param>
        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        private async Task RunAsync(RootNode<SatelEthmaApi> root, CancellationToken token)
        {
            try
            {
                _messagePublisher.Subscribe(typeof(StateMessage), this);
                _messagePublisher.Subscribe(typeof(EventMessage), this);

                // The loop only ends by exception. Cancelling the token makes Task.Delay throw
                // OperationCanceledException, which leads into the catch block.
                while (true)
                {
                    // The null check means the service is created and the model recovered only on
                    // the first pass. Later passes only wait.
                    if (_mainService == null)
                    {
                        _mainService = new MainService();

                        RecoveryHelper recoveryHelper = new RecoveryHelper(_messageMapper);
                        await recoveryHelper.RecreateModelStructure(root, _mainService, token);

                    }

                    await Task.Delay(100, token);
                }

            }
            catch (Exception ex)
            {
                // Cancellation is the normal shutdown path, so it is not logged as an error.
                if (ex is not OperationCanceledException)
                {
                    _logger.LogError(ex, "RunAsync error: {Message}", ex.Message);
                }
                // Cleanup lives in the catch block because the loop leaves only through an
                // exception.
                _mainService.Dispose();
                _messagePublisher.Unsubscribe(typeof(StateMessage), this);
                _messagePublisher.Unsubscribe(typeof(EventMessage), this);
            }
        }

        /// <summary>
        /// Start method.
        /// </summary>
        /// <param name="root">Root node.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Task.</returns>
        public ValueTask Start(RootNode<SatelEthmaApi> root, CancellationToken token)
        {
            checkDisposed();

            _logger.LogDebug("Started");

            // Calls after the first are ignored while `_runCts` is set. The linked source cancels
            // when either the caller's token is cancelled or Dispose cancels it.
            if (_runCts == null)
            {
                _runCts = CancellationTokenSource.CreateLinkedTokenSource(token);
                // The task is not awaited here. It is stored so that DisposeAsync can wait for the
                // loop to finish.
                _runTask = RunAsync(root, _runCts.Token);
            }

            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// Sends the state.
        /// </summary>
        /// <param name="stateMessage">The state message.</param>
        /// <param name="allStates">All states.</param>
        private async ValueTask SendState(StateMessage stateMessage, string[] allStates)
        {
            try
            {
                List<IState> states = new List<IState>();
                // A message whose SourceId is not found in the unit tree writes nothing.
                var unit = GetUnitById(_root, stateMessage.SourceId);
                if (unit == null)
                {
                    return;
                }
                // check if the event description is in localizer and get it
                foreach (var state in allStates)
                {
                    // Example: when the message state is "ALARM", only the ALARM entry is active
                    // and the other twelve are inactive.
                    var active = state == stateMessage.State;
                    // The key is lowercased. For example, SourceType "SATEL_ETHMA_INPUT" and state
                    // "ALARM" look up "state_satel_ethma_input_alarm". A missing localizer gives
                    // an empty description.
                    var description = _localizer?[$"STATE_{stateMessage.SourceType}_{state}".ToLower()].Value ?? string.Empty;
                    // create new state
                    var newState = _factory.CreateState(state, active, description, stateMessage.SourceId, "");
                    // update all states
                    if (unit.ListCurrentStates.Update(newState))
                    {
                        // create direct event 
                        if (active)
                        {
                            // An event is raised only when Update reports a change and the state
                            // is the active one, so a repeated identical state raises no new
                            // event.
                            var newEvent = _factory.CreateEvent(state, description, unit.Uid, "", unit.Name);
                            // This write is not awaited, so the event goes out while the loop
                            // continues.
                            _ = _root.DataBus.Write(newEvent);
                        }
                    }
                }
                // After every state has been updated, the unit's whole current-state list is
                // written once.
                await _root.DataBus.Write(unit.ListCurrentStates);
            }
            catch (Exception ex)
            {
                _logger.LogError($"SendState error: {ex.Message} | {ex.InnerException} | {ex.Source} | {ex.StackTrace} ");
            }
        }

        /// <summary>
        /// Sends the event.
        /// </summary>
        /// <param name="eventMessage">The event message.</param>
        private async ValueTask<IEvent> SendEvent(EventMessage eventMessage)
        {
            // check if the event description is in localizer
            var description = _localizer?[$"EVENT_{eventMessage.SourceType}_{eventMessage.State}".ToLower()]?.Value ?? string.Empty;
            // create event
            var ev = _factory.CreateEvent(eventMessage.State, description, eventMessage.SourceId, eventMessage.Description, eventMessage.SourceType);
            // send event to bus
            await _root.DataBus.Write(ev);
            return ev;
        }

        /// <summary>
        /// Receive message.
        /// </summary>
        /// <typeparam name="T">Type of the message.</typeparam>
        /// <param name="obj">Message content.</param>
        public async Task ReceiveMessageAsync<T>(T obj)
        {
            // Dispatch uses the exact runtime type, so a subclass of either message type matches
            // neither branch.
            var type = obj!.GetType();

            if (type == typeof(StateMessage))
            {
                var stateMessage = obj as StateMessage;
                // SendState catches and logs its own errors.
                SendState(stateMessage!, EthmaStatesArray);
            }
            if (type == typeof(EventMessage))
            {
                var eventMessage = obj as EventMessage;
                await SendEvent(eventMessage!);
            }
        }

        /// <summary>
        /// Download configuration.
        /// </summary>
        /// <param name="root">Root node.</param>
        /// <param name="unit">Unit node.</param>
        /// <param name="mediator">Mediator instance.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Configurations.</returns>
        public async Task<IEnumerable<(string ConfigurationName, IUnit Unit)>> DownloadConfiguration(RootNode<SatelEthmaApi> root, IUnit unit, IMediator mediator, CancellationToken token = default)
        {
            var results = new List<(string ConfigurationName, IUnit Unit)>();

            // The helper methods below add their entries to `results`.
            DownloadConfigurationHelper downloadConfigHelper = new DownloadConfigurationHelper(_settingsMapper);

            // Needs `_mainService`, which the run loop started by Start creates.
            var exisitingModules = _mainService.Modules;
            
            if (exisitingModules != null)
            {
                await downloadConfigHelper.RecreateExisingModules(root, mediator, results, exisitingModules);
            }

            var clientsModules = _mainService.Clients;
            
            if (clientsModules != null)
            {
                await downloadConfigHelper.CreateNewClientsModules(root, _mainService, mediator, results, clientsModules);
            }
            
            // Every unit collected in `results` is removed from the root before the list is
            // returned.
            foreach (var component in results)
            {
                root.RemoveChild(component.Unit.Uid);
            }

            return results;
        }

        /// <summary>
        /// Update settings.
        /// </summary>
        /// <param name="node">Node.</param>
        /// <param name="settings">Settings.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Task.</returns>
        public async Task UpdateSettings(IUnit node, ISettings settings, CancellationToken token)
        {
            // Maps the node's current Settings with the "SET_PARAMS" action and hands the message
            // to the main service.
            var message = _messageMapper.MapToMsg(node.Settings, node.Uid, node.InternalType, "SET_PARAMS", token);
            MainServiceHandler.HandleMainServiceAction(message, _mainService);
        }
        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="unit">Unit.</param>
        /// <param name="action">Action.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Task.</returns>
        public async Task<IMessage> ExecuteCommand(IUnit unit, IAction action, CancellationToken token)
        {
            var id = unit.Uid;
            // The unit's Uid must contain '/', or Substring is given -1 and throws. Example:
            // "root/mod1/in3" gives the parent id "root/mod1".
            var lastIndex = id.LastIndexOf('/');
            var parentId = id.Substring(0, lastIndex);

            var msg = _messageMapper.MapToMsg(unit.Settings, unit.Uid, unit.InternalType, action.Id, token);
            msg.ParentId = parentId;
            // Marking the parent as the module type lets MainService.GetModule find the module by
            // ParentId.
            msg.ParentType = "SATEL_ETHMA";
            MainServiceHandler.HandleMainServiceAction(msg, _mainService);
            // The returned message records the action, the model and the time. It is built without
            // waiting for any reply from the device.
            var command = new ActionMessage()
            {
                Id = action.Id,
                ModelUID = unit.ModelUID,
                Settings = unit.Settings,
                WasCreated = DateTime.Now
            };
            return command;
        }
        private void checkDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(typeof(SatelEthmaApi).Name);
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // A second Dispose does nothing.
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            GC.SuppressFinalize(this);

            // Dispose only requests cancellation. It does not wait for the loop's cleanup, unlike
            // DisposeAsync.
            _runCts?.Cancel();
        }

        /// <inheritdoc/>
        public async ValueTask DisposeAsync()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            GC.SuppressFinalize(this);

            _runCts?.Cancel();
            // WhenAny over a single task waits for the loop to finish without rethrowing any
            // exception it ended with.
            await Task.WhenAny(_runTask ?? Task.CompletedTask);

            _logger.LogDebug("Stopped");
        }
    }

}
