/*
 * Connects a Vauban Verso server model to the host's root node and data bus. The constructor
 * builds an Autofac container through VaubanVersoDi from the logger and database context, and
 * resolves the helpers from it. StartAsync maps the root to a Server and forwards its StateChanged
 * notifications to SendStateAsync. It starts state polling and event polling, then blocks until
 * cancelled. Each polled event is formatted in ListenForEvent and written to the bus by
 * SendEventAsync. UpdateSettings, ExecuteCommand and ChangeChildEnableState look objects up in the
 * Server that StartAsync created. Dispose stops the polling and deletes the device's LastEvents
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using dralaria.driver.vauban_verso.module.impl.ActionHandlers;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Enums;
using dralaria.driver.vauban_verso.module.impl.Helpers;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;
using dralaria.driver.vauban_verso.module.impl.Managers;
using dralaria.driver.vauban_verso.module.impl.Polling;
using dralaria.driver.vauban_verso.module.impl.Repository;
using dralaria.driver.vauban_verso.module.impl.Repository.Models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace dralaria.driver.vauban_verso.module.impl
{
    public class VaubanVersoApi : IAsyncDisposable, IDisposable
    {
        private readonly ILogger _logger;
        private readonly IStringLocalizer _localizer;
        private readonly IFactory _factory;
        private readonly VaubanContext _dbContext;
        private readonly IContainer _container;
        private readonly IUnitHelper _unitHelper;
        /// <summary>
        /// Nullable, but it is set from the container in the constructor, and ExecuteCommand relies
        /// on it for reader actions.
        /// </summary>
        private readonly IActionHandler<Reader, ReaderActionEnum>? _readerActionHandler;
        private readonly SemaphoreSlim _semaphore;
        private readonly IDownloadConfigurationManager _downloadConfigurationManager;
        private readonly RootNode<VaubanVersoApi> _root;
        private readonly IServerHelper _serverHelper;
        private Server _server;
        private Task? _runTask;

        private CancellationTokenSource? _runCts;

        private bool _isDisposed;
        /// <summary>
        /// True only while ReloadState runs in StartAsync. SendStateAsync then updates state lists
        /// without raising events.
        /// </summary>
        private bool _isReloading;


        public VaubanVersoApi(ILogger logger, RootNode<VaubanVersoApi> root,
            IStringLocalizer localizer, IFactory factory , VaubanContext dbContext)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _root = root ?? throw new ArgumentNullException(nameof(root));
            _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
            _dbContext = dbContext;
            // A count of one, so at most one holder at a time.
            _semaphore = new SemaphoreSlim(1, 1);
            var di = new VaubanVersoDi();
            _container = di.Configure(_logger , _dbContext);

            _serverHelper = _container.Resolve<IServerHelper>();
            _unitHelper = _container.Resolve<IUnitHelper>();
            _readerActionHandler = _container.Resolve<IActionHandler<Reader, ReaderActionEnum>>();

            _downloadConfigurationManager = _container.Resolve<IDownloadConfigurationManager>();
        }

        /// <summary>
        /// Writes one state record per possible state, flagging only the current one. An event is
        /// raised only for a state that changed and is now active, so leaving a state raises no
        /// event, and the initial states, not yet polled, raise none. The full state list is then
        /// written once. Devices with no matching unit are skipped. Errors are logged, not rethrown,
        /// because this runs inside the StateChanged handler.
        /// </summary>
        async ValueTask SendStateAsync(DeviceBase sender)
        {
            try
            {
                var unit = _unitHelper.FindUnitById(_root, sender.Id);

                if (unit == null)
                {
                    return;
                }

                var stateIds = sender.GetDeviceStatesArray();

                foreach (var stateId in stateIds)
                {
                    var isInThisState = stateId == sender.GetCurrentState();
                    // The key is "STATE_{Type}_{stateId}" lowercased. For example, Type Reader
                    // with state Open looks up "state_reader_open".
                    var friendlyName = _localizer?[$"STATE_{sender.Type}_{stateId}".ToLower()].Value ??
                                       string.Empty;
                    var state = _factory.CreateState(stateId, isInThisState, friendlyName, sender.Id , "");
                    var wasStateChanged = unit.ListCurrentStates.Update(state);

                    if (wasStateChanged)
                    {
                        if (isInThisState && !_isReloading)
                        {
                            var stateEvent = _factory.CreateEvent(stateId, friendlyName, sender.Id , "" , sender.ObvetixOneName);
                            // The write is not awaited, so the loop goes on to the next state
                            // without waiting for this event.
                            _root.DataBus.Write(stateEvent);
                        }
                    }
                }

                await _root.DataBus.Write(unit.ListCurrentStates);
            }
            catch (Exception e)
            {
                _logger.LogError($"SendStateAsync error: {e.Message} | {e.InnerException} | {e.Source} | {e.StackTrace} ");
            }
        }
        private async Task ListenForEvent(Server server, IEventPolling eventPolling , CancellationToken token)
        {
            // The enumeration runs on _server and _runCts.Token. The loop ends when the poller
            // stops yielding or StartAsync's linked source is cancelled.
            await foreach (var (sender, evt, evtName) in eventPolling.StartPollingAsync(_server , _runCts.Token))
            {
                // Take event type T, first name F, name N and identifier 42. With user info this
                // builds "T: F N - 42". With only the identifier it builds "T42", and with neither
                // it builds just "T".
                var eventAdditionalInfoBuilder = new StringBuilder(evt.EventType);
                var hasUserInfo = !string.IsNullOrEmpty(evt.UserFirstName) || !string.IsNullOrEmpty(evt.UserName);
                var hasIdentifier = evt.Identifier > 0;

                if (hasUserInfo)
                {
                    eventAdditionalInfoBuilder.Append($": {evt.UserFirstName} {evt.UserName}");
                }

                if (hasIdentifier)
                {
                    if (hasUserInfo) eventAdditionalInfoBuilder.Append(" - ");
                    eventAdditionalInfoBuilder.Append(evt.Identifier);
                }

                var eventAdditionalInfo = eventAdditionalInfoBuilder.ToString();
                await SendEventAsync(sender , evtName, eventAdditionalInfo);
            }
        }
        
        private async Task SendEventAsync(DeviceBase device, string eventName, string eventAdditionalInfo)
        {
            // The lookup key is "EVENT_{Type}_{eventName}" lowercased. A null localizer or null
            // value gives an empty translation.
            var eventTranslation = _localizer?[$"EVENT_{device.Type}_{eventName}".ToLower()]?.Value ??
                                   string.Empty;

            var eventRequest = _factory.CreateEvent(eventName, eventTranslation, device.Id, eventAdditionalInfo , device.ObvetixOneName);
            await _root.DataBus.Write(eventRequest);
        }

        public async Task<IEnumerable<(string FriendlyName, IUnit Unit)>> DownloadConfiguration(
            RootNode<VaubanVersoApi> root, IMediator mediator)
        {
            // Delegates to the manager resolved in the constructor. It takes the root and mediator
            // passed in here.
            return await _downloadConfigurationManager.DownloadConfigAsync(root, mediator);
        }

        public async Task UpdateSettings(IUnit node, ISettings settings, CancellationToken token)
        {
            // The object is found by its InternalType and by Id matching the unit's Uid in the
            // Server built by StartAsync. The method has no await, so it completes synchronously.
            var vaubanObject = _serverHelper.FindObject(_server, node.InternalType, x => x.Id == node.Uid);

            if (vaubanObject == null)
            {
                _logger.LogError($"UpdateSettings error: Cannot find object TYPE: {node.InternalType} || ID: {node.Uid}");
                return;
            }

            // The object copies what it needs from the unit itself. The settings argument is not
            // used here.
            vaubanObject.UpdateObject(node);
        }

        public async Task<IMessage?> ExecuteCommand(IUnit unit, IAction action, CancellationToken token)
        {
            var vaubanObject = _serverHelper.FindObject(_server, unit.InternalType, x => x.Id == unit.Uid);

            if (vaubanObject == null)
            {
                return null;
            }

            // CMD_START goes out before the type check, without waiting. Non-reader objects and
            // unparsable actions therefore get a start event but no done or fail event.
            _ = SendEventAsync(vaubanObject, "CMD_START" , string.Empty);

            switch (vaubanObject)
            {
                case Reader:
                    // action.Id must parse as a ReaderActionEnum member. Anything else returns
                    // null.
                    var isReaderActionParsed = Enum.TryParse<ReaderActionEnum>(action.Id, out var act);

                    if (!isReaderActionParsed)
                        return null;
                    // A false result from the handler turns the closing event into CMD_FAIL
                    // instead of CMD_DONE.
                    var wasSuccessful =
                        await _readerActionHandler?.ExecuteActionAsync(vaubanObject as Reader, act)!;

                    var cmd = "CMD_DONE";
                    if (!wasSuccessful)
                    {
                        cmd = "CMD_FAIL";
                    }
                    _ = SendEventAsync(vaubanObject, cmd, string.Empty);
                    return new ActionMessage
                    {
                        Id = action.Id,
                        ModelUID = unit.ModelUID,
                        Settings = unit.Settings,
                        WasCreated = DateTime.Now,
                        FriendlyName = _localizer?[$"EVENT_{vaubanObject.Type}_{act}".ToLower()].Value ??
                                       string.Empty
                    };
                default:
                    // Objects that are not readers get an empty ActionMessage, not null. Null is
                    // returned only when the object is missing or the action does not parse.
                    return new ActionMessage();
            }

        }
        public async ValueTask StartAsync(RootNode<VaubanVersoApi> root, CancellationToken token)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(VaubanVersoApi));
            }

            _logger.LogDebug("Started");

            // A second call returns at once, because _runCts is already set. It does not wait for
            // the first run.
            if (_runCts is not null)
            {
                return;
            }

            // Linked source: either the caller's token or Dispose cancels the polling.
            _runCts = CancellationTokenSource.CreateLinkedTokenSource(token);

            var serverHelper = _container.Resolve<IServerHelper>();
            _server = serverHelper.MapRootToServer(root);
            // SendStateAsync catches its own exceptions, so nothing escapes from this async event
            // handler.
            _server.StateChanged += async server =>
            {
                await SendStateAsync(server);
            };
            // Set around ReloadState so the initial states fill the lists without producing
            // events.
            _isReloading = true;
            _server.ReloadState();
            _isReloading = false;

            var statePolling = _container.Resolve<IStatePolling>();
            // The state-polling task is not stored. Only the event task in _runTask is waited for
            // on disposal.
            _ = Task.Run(() => statePolling.StartPollingAsync(_server , _runCts.Token));

            var eventPolling = _container.Resolve<IEventPolling>();
            _runTask = Task.Run(() => ListenForEvent(_server , eventPolling, _runCts.Token));

            // Keeps StartAsync pending until cancellation. A Dispose cancel ends the loop within
            // about a second. A cancelled caller token makes Task.Delay throw
            // OperationCanceledException.
            while (!_runCts.Token.IsCancellationRequested)
            {
                await Task.Delay(1000, token);
            }
        }

        public async Task ChangeChildEnableState(IUnit child, bool isEnabled, CancellationToken token)
        {
            var vaubanObject = _serverHelper.FindObject(_server, child.InternalType, x => x.Id == child.Uid);
            if (vaubanObject == null)
            {
               _logger.LogError($"ChildDisabled error: Cannot find object TYPE: {child.InternalType} || ID: {child.Uid}");
               return;
            }

            // Only sets the flag on the found object. A missing object is logged and ignored.
            vaubanObject.IsEnabledInOne = isEnabled;
        }
        public async ValueTask DisposeAsync()
        {
            if (_isDisposed)
            {
                return;
            }

            // Dispose blocks for up to 5 s while the poller stops, then clears the stored rows.
            Dispose();
            // WhenAny on the single task waits for it to finish without rethrowing its exception.
            await Task.WhenAny(_runTask ?? Task.CompletedTask);

            _logger.LogDebug("Stopped");
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            // Set before the work, so repeated or concurrent calls after this point return at
            // once.
            _isDisposed = true;
            GC.SuppressFinalize(this);

            // The event poller reads the same context, so it is stopped (or given 5 s, since its request
            // takes no token) before the clearing.
            _runCts?.Cancel();
            Task.WaitAny([_runTask ?? Task.CompletedTask], TimeSpan.FromSeconds(5));
            if (_server is not null)
            {
                // Deletes this device's LastEvents rows, so the last event time stored for it is
                // lost. Skipped when StartAsync never set _server.
                _dbContext.ClearDatabase(_server.DeviceIndex);
            }
        }
    }
}
