/*
 * Connects to an Ixdalin controller and keeps it monitored: PostInitialize reads connection
 * settings, builds an IxdalinDevice and loops, keeping the session alive, updating online flags
 * and, when "events_receiver" is 1, pulling events. Each polled event goes to ProcessMessage,
 * which finds the root whose device address matches the event, builds an access event on the
 * matching child or on the root, attaches person and card data and writes it to the root's
 * DataBus. DownloadConfiguration turns the device's reported list into units. UpdateSettings
 * restarts the loop when any connection setting changes. Actions are refused.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using MediatR;
using dralaria.boilerplate.data.service;
using dralaria.boilerplate.data.model;
using dralaria.driver.ixdalin.module.devices;
using dralaria.driver.ixdalin.module.devices.interfaces;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.driver.ixdalin.module.models;
using dralaria.driver.ixdalin.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.@extension;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using dralaria.driver.ixdalin.module.devices.child_devices;

namespace dralaria.driver.ixdalin.module.services
{
    /// <summary>
    /// Implements IMessageConsumer through ProcessMessage, which the monitoring loop also calls
    /// directly for each polled event.
    /// </summary>
    public class IxdalinDriver : Driver<IxdalinDevice>, IMessageConsumer
    {
        private readonly IMapper _mapper;
        private readonly IServiceProvider _serviceProvider;

        private readonly IIxdalinRepository _dbRepository;
        /// <summary>
        /// Cached copy of the "events_receiver" setting, refreshed by PostInitialize and
        /// UpdateSettings; here it only appears in a trace message, while the actual decisions
        /// re-read root.Settings.
        /// </summary>
        private int _events_receiver = 0;

        public IxdalinDriver(ILoggerFactory loggerFactory, IMediator mediator, IMapper mapper, IStringLocalizer<IxdalinDriver> stringLocalizer, IIxdalinRepository dbRepository, IServiceProvider serviceProvider)
            : base(
                loggerFactory.CreateLogger<IxdalinDriver>(),
                mediator,
                stringLocalizer
            )
        {
            _mapper = mapper;
            _dbRepository = dbRepository;
            _serviceProvider = serviceProvider;
        }

        /// <inheritdoc />
        public override string Brand => "Ixdalin";

        /// <inheritdoc />
        public override string Model => "FaceID";

        /// <inheritdoc />
        public override string ServiceOwner => "IXDALIN_SYSTEM";

        /// <inheritdoc />
        public override string Version => "1.0.0";

        /// <inheritdoc />
        public override string AsmName => "dralaria.driver.ixdalin";

        /// <inheritdoc />
        protected override async ValueTask PostInitialize(RootNode<IxdalinDevice> root, CancellationToken token)
        {
            // Initial states are set before any setting is read, so the root has defined states
            // even if the loop never connects.
            await root.SetInitialStates(Localizer, root, token);

            // Missing settings fall back to these defaults; login and password are sent to the
            // device as given.
            var ip = root.Settings.Get("address", "127.0.0.1");
            var port = root.Settings.Get("port", 53001);
            var login = root.Settings.Get("login", "admin");
            var password = root.Settings.Get("password", "admin");
            _events_receiver = root.Settings.Get("events_receiver", 0);
            // The poll interval in seconds is clamped to 5..10, with a system info event when it
            // is changed: a value of 3 becomes 5, and 20 becomes 10.
            var monitoringInterval = root.Settings.Get("mon_int", 5);
            if (monitoringInterval < 5)
            {
                monitoringInterval = 5;
                await root.SendSysInfoEvent(root.DataBus, Localizer, Localizer["mon_int_lowest"], DateTime.Now, token);
            }

            if (monitoringInterval > 10)
            {
                monitoringInterval = 10;
                await root.SendSysInfoEvent(root.DataBus, Localizer, Localizer["mon_int_uppest"], DateTime.Now, token);
            }
            
            // A new device object is built on every call, so a restart from UpdateSettings starts
            // with fresh connection state.
            var device = new IxdalinDevice(ip, port, login, password, root.Uid, _dbRepository, _serviceProvider, _mapper, Logger);

            await root.SetupApi(device);
            // Root and every child are marked offline until the first successful poll proves
            // otherwise.
            await root.SetConnection(false, root.DataBus, Localizer, token);
            foreach (var child in root.GetChildren())
            {
                await child.SetOnline(false, root.DataBus, Localizer, token);
            }

            // The stored configuration is checked against the device once, before monitoring
            // begins.
            await IxdalinDataConsumer.CheckActualConfig(device, root, _dbRepository, Logger, token);
            
            // Keeps the authorization failure from being logged and sent on every pass; it is
            // reset only by a successful connection.
            var authFailShowed = false;
            // These flags are computed once per run, so children added later only affect the list
            // request after a restart.
            var needGetFRDevices = root.GetChildren().OfType<FRDeviceUnit>().Any();
            var needGetFPDevices = root.GetChildren().OfType<FingerprintDeviceUnit>().Any();
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // Short-circuit: Authorize is only tried when the heartbeat fails, so a live
                    // session is not re-authorized.
                    var isConnected = await device.Heartbeat(token) || await device.Authorize(token);
                    if (isConnected)
                    {
                        authFailShowed = false;
                        await root.SetConnection(isConnected, root.DataBus, Localizer, token);
                        var config = await device.GetDeviceList(needGetFRDevices, needGetFPDevices, token);
                        // A null list skips the child updates, event polling and the delay, so the
                        // next pass starts at once.
                        if (config == null) continue;

                        // Only FRDeviceUnit children get online updates here, and a child missing
                        // from the reported list keeps its previous state.
                        foreach (var childUnit in root.GetChildren())
                        {
                            if (childUnit is FRDeviceUnit frDev)
                            {
                                var childDevice =
                                    config.Childs.FirstOrDefault(c => c.DeviceID == frDev.DeviceID);
                                if (childDevice != null)
                                {
                                    await childUnit.SetOnline(childDevice.IsConnected, root.DataBus, Localizer, token);
                                }
                            }
                        }

                        // The setting is re-read on every pass, so turning event reception on or
                        // off takes effect without a restart.
                        if (root.Settings.Get("events_receiver", 0) == 1)
                        {
                            // All pending events are drained and processed one by one before the
                            // loop waits again.
                            await foreach (var driverEvent in device.GetEvents(token)) 
                            {
                                await ProcessMessage(driverEvent, token);
                            }
                        }

                        // The interval is in seconds; a 5 gives a 5000 ms wait.
                        await Task.Delay(monitoringInterval * 1000, token);
                        continue;
                    }

                    // Reached only when both heartbeat and authorization failed, so this marks the
                    // root disconnected.
                    await root.SetConnection(isConnected, root.DataBus, Localizer, token);
                    foreach (var child in root.GetChildren())
                    {
                        await child.SetOnline(false, root.DataBus, Localizer, token);
                    }

                    // Only the first failure in a run of failures is reported.
                    if (!authFailShowed)
                    {
                        Logger.LogError(EventLogIds.PostInitialize, "PostInitialize error:\r\n{0}",
                            Localizer["auth_fail"]);
                        await root.SendErrorEvent(root.DataBus, Localizer, Localizer["auth_fail"], DateTime.Now, token);
                        authFailShowed = true;
                    }

                    await Task.Delay(monitoringInterval * 1000, token);
                }
                catch (HttpRequestException httpRequestException)
                {
                    // Network failures mark root and all children offline, since the device cannot
                    // be reached.
                    await root.SetConnection(false, root.DataBus, Localizer, token);
                    foreach (var child in root.GetChildren())
                    {
                        await child.SetOnline(false, root.DataBus, Localizer, token);
                    }
                    Logger.LogError(EventLogIds.PostInitialize, "PostInitialize connection error:\r\n{0}{1}\n\r{2}", httpRequestException.GetType(),
                        httpRequestException.Message, httpRequestException.StackTrace);
                    await Task.Delay(monitoringInterval * 1000, token);
                }
                catch (Exception exception)
                {
                    // Other exceptions leave the connection flags unchanged. A cancellation raised
                    // in the try block also lands here, is logged, and the delay below then throws
                    // with the same token, ending the method.
                    Logger.LogError(EventLogIds.PostInitialize, "PostInitialize monitoring error:\r\n{0}{1}\n\r{2}", exception.GetType(),
                        exception.Message, exception.StackTrace);
                    await Task.Delay(monitoringInterval * 1000, token);
                }
            }
        }

        /// <inheritdoc />
        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IxdalinDevice> root, IUnit unit,
            [EnumeratorCancellation] CancellationToken token)
        {
            Logger.LogTrace(EventLogIds.PostInitialize, "DownloadConfiguration() started {0}", root.Uid);
            
            RootDevice? config = null;

            if (root == null)
            {
                throw new Exception("root is null");
            }
            if (root.DeviceLogic == null)
            {
                throw new ArgumentNullException("root.DeviceLogic is null");
            }
            // Unlike the monitoring loop, both face and fingerprint device lists are always
            // requested here.
            config = await root.DeviceLogic!.GetDeviceList(true, true, token);

            // A null list ends enumeration with an exception before anything is yielded.
            if (config == null)
            {
                Logger.LogDebug(EventLogIds.PostInitialize, "Received config is null");
                throw new ArgumentNullException("Received config is null");
            }

            // The whole reported tree is mapped into units; the root itself is yielded first with
            // an empty parent, then each mapped child is yielded under root.Uid, while the mapped
            // top unit itself is never yielded.
            var data = _mapper.Map<IUnit>(config);
            yield return ("", root);
            foreach (var item in data.GetChildren())
            {
                yield return (root.Uid, item);
            }
            Logger.LogTrace(EventLogIds.PostInitialize, "DownloadConfiguration() ended {0}", root.Uid);

            yield break;            
        }

        /// <inheritdoc />
        protected override Task ChildIsAdded(RootNode<IxdalinDevice> root, IUnit parent, IUnit unit,
            CancellationToken token) =>
            base.ChildIsAdded(root, parent, unit, token);

        /// <inheritdoc />
        protected override Task ChildIsRemoved(RootNode<IxdalinDevice> root, IUnit removedChild, CancellationToken token) =>
            base.ChildIsRemoved(root, removedChild, token);

        /// <summary>
        /// Only DriverEvent is handled; any other payload returns at once without the closing
        /// trace.
        /// </summary>
        public async Task ProcessMessage<T>(T data, CancellationToken token)
        {
            switch (data)
            {
                case DriverEvent driverEvent:
                    Logger.LogTrace(EventLogIds.PostInitialize,
                        "ProcessMessage() Started driverEvent events_receiver = {0}", _events_receiver);

                    // An event without a parent address cannot be matched to a root and is
                    // dropped.
                    if (driverEvent.ParentIP == null)
                    {
                        return;
                    }

                    // The root is found by comparing each root device's address with the event's
                    // ParentIP; if several roots share an address, the first one wins.
                    var root = Repository.GetAll()
                        .FirstOrDefault(c => c?.DeviceLogic?.Address == driverEvent.ParentIP);
                    if (root == null)
                    {
                        Logger.LogError(EventLogIds.PostInitialize, "ProcessMessage: root is null");
                        return;
                    }

                    if (root.DeviceLogic == null)
                    {
                        Logger.LogError(
                            EventLogIds.PostInitialize,
                            "ProcessMessage: root.DeviceLogic is null"
                        );

                        return;
                    }

                    // Using break rather than return still reaches the closing trace, but no event
                    // is written.
                    if (root.Settings.Get("events_receiver", 0) != 1)
                    {
                        break;
                    }

                    // Extra event data carries only the photo, and only when it is not blank.
                    var eventData = new Dictionary<string, object>();
                    if (!String.IsNullOrWhiteSpace(driverEvent.Photo))
                    {
                        eventData.Add("photo", driverEvent.Photo);
                    }

                    // Resource keys are lower case, e.g. ACCESS_IN gives "event_ixdalin_access_in"
                    // and an id "EVENT_X" gives "event_ixdalin_x".
                    string presentation = Localizer[$"event_ixdalin_{(driverEvent.AccessIn ? "ACCESS_IN" : "ACCESS_DENIED")}".ToLower()];
                    // Replace changes every "event_" inside the lower-cased identifier, not only a
                    // leading one.
                    string description = Localizer[driverEvent.DriverEventID.ToLower().Replace("event_", "event_ixdalin_")];
                    // The child is picked by a substring match of its "serial" setting against the
                    // event's device serial; the first match is used.
                    var im = root.GetChildren().FirstOrDefault(c => c.Settings.Get("serial", "").Contains(driverEvent.DeviceSerial));
                    IEvent resultEvent;
                    if (im != null)
                    {
                        // Only units that implement IAdditionalEventInfo with the flag off get the
                        // generic access text instead of the event-specific description.
                        if (im is IAdditionalEventInfo { AdditionalEventInfo: false })
                        {
                            description = Localizer[driverEvent.AccessIn ? "event_ixdalin_access_in" : "event_ixdalin_access_denied"];
                        }

                        // The event is raised on the matched child, or on the root when no child
                        // matches the serial.
                        resultEvent =
                            im.CreateEvent(driverEvent.AccessIn ? "ACCESS_IN" : "ACCESS_DENIED", presentation, description ?? "", eventData, driverEvent.EventDateTime);
                        
                    }
                    else
                    {
                        resultEvent =
                            root.CreateEvent(driverEvent.AccessIn ? "ACCESS_IN" : "ACCESS_DENIED", presentation, description ?? "", eventData, driverEvent.EventDateTime);
                    }
                    // Granted events try to resolve a person from the card number; denied events
                    // just carry the card.
                    if (driverEvent.AccessIn)
                    {
                        var isFind = true;
                        var person = await _dbRepository.GetPerson(c =>
                            c.Card == driverEvent.CardNumber, token);

                        if (person == null)
                        {
                            Logger.LogError(EventLogIds.PostInitialize, "ProcessMessage: person {0} not found in DataBase", root.Uid);
                            isFind = false;
                        }

                        if (isFind)
                        {
                            // The system person provider is resolved per event; if it is missing,
                            // the CoreException reaches the caller, which in the monitoring loop
                            // is the general catch.
                            var dataProvider = _serviceProvider.GetService<IDataProvider<Person>>();
                            if (dataProvider == null)
                            {
                                throw new CoreException("Services isn't initialized");
                            }
                            // isFind being true means the driver repository returned a person, so
                            // person is not null here.
                            var person_data = await dataProvider.Get(person!.Uid, token);
                            if (person_data == null)
                            {
                                Logger.LogError(EventLogIds.PostInitialize, "ProcessMessage: person {0} not found in SystemDataBase", root.Uid);
                            }
                            else
                            {
                                resultEvent.SetPersonUid(person_data.Uid);
                                // The person's own card identifier is attached when present, so
                                // the event links both the person and the card.
                                var identifier = person_data.GetIdentifierCard(driverEvent.CardNumber);
                                if (identifier == null)
                                {
                                    Logger.LogDebug(EventLogIds.PostInitialize, "ProcessMessage: person's {0} not found identifier with cardnumber {1}", root.Uid, driverEvent.CardNumber);
                                }
                                else
                                {
                                    resultEvent.SetIdentifier(identifier);
                                }
                            }
                        }
                        else
                        {
                            // Without a local person, the device is asked for personnel data by
                            // card number, to put its user name in the description.
                            var personnel_info = 
                                await root.DeviceLogic!.GetPersonnelInfo(dralaria.driver.ixdalin.module.api.requests.personnel.PersonnelInfoRequestType.EncodeNumber, driverEvent.CardNumber, Logger, token);
                            if (personnel_info == null)
                            {
                                Logger.LogDebug(EventLogIds.PostInitialize, "ProcessMessage: Ixdalin person not found identifier with cardnumber {0}", driverEvent.CardNumber);
                            }
                            else
                            {
                                // The description is only read when an event is created, so the
                                // event is rebuilt below to carry the appended user name.
                                description += " Ixdalin person: " + personnel_info.UserName;
                                if (im != null)
                                {
                                    resultEvent =
                                        im.CreateEvent(driverEvent.AccessIn ? "ACCESS_IN" : "ACCESS_DENIED", presentation, description ?? "", eventData, driverEvent.EventDateTime);
                                    
                                }
                                else
                                {
                                    resultEvent =
                                        root.CreateEvent(driverEvent.AccessIn ? "ACCESS_IN" : "ACCESS_DENIED", presentation, description ?? "", eventData, driverEvent.EventDateTime);
                                }
                            }
                            // Unknown people still get the raw card number as identifier, whether
                            // or not the device knew the user.
                            var id = new Identifier<SmartCard>()
                            {
                                Id = new SmartCard()
                                {
                                    Card = driverEvent.CardNumber,
                                }
                            };
                            resultEvent.SetIdentifier(id);
                        }
                    }
                    else
                    {
                        // Denied events skip the person lookup and carry only the card number.
                        var id = new Identifier<SmartCard>()
                        {
                            Id = new SmartCard()
                            {
                                Card = driverEvent.CardNumber,
                            }
                        };
                        resultEvent.SetIdentifier(id);
                    }

                    // Events always go to the root's DataBus, even when they were created on a
                    // child unit.
                    await root.DataBus.Write(resultEvent, token);

                    break;

                default:
                    return;

            }

            // Reached after any processed or settings-filtered DriverEvent; early returns skip it.
            Logger.LogTrace(EventLogIds.PostInitialize, "ProcessMessage() ended driverEvent");
        }

        /// <inheritdoc />
        protected override async Task UpdateSettings(RootNode<IxdalinDevice> root, IUnit node, ISettings settings,
            IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
        {
            // Yielding first makes the rest run asynchronously rather than inside the caller's
            // call.
            await Task.Yield();
            _events_receiver = root.Settings.Get("events_receiver", 0);
            Logger.LogTrace(EventLogIds.PostInitialize, "UpdateSettings() started {0}", root.Uid);
            // Only changes to address, port, login or password restart monitoring; other changes
            // just refresh the cached flag.
            if (changes.Any(x => x.Key == "address" || x.Key == "port" || x.Key == "login" || x.Key == "password"))
            {
                // The running loop is cancelled before a new one starts, so two loops do not poll
                // the same root.
                root.CancelTask();
                Logger.LogTrace(EventLogIds.PostInitialize, "UpdateSettings() execute PostInitialize({0})",
                    root.Uid);
                // The new loop is started without awaiting, so UpdateSettings returns at once;
                // faults are only logged through the continuation, and the new run sets initial
                // states and builds a new device again.
                _ = PostInitialize(root, root.Token).AsTask().ContinueWith(t =>
                    Logger.LogError(EventLogIds.PostInitialize, "PostInitialize error:\r\n{0}", t.Exception),
                    TaskContinuationOptions.OnlyOnFaulted);
            }
            Logger.LogTrace(EventLogIds.PostInitialize, "UpdateSettings() ended {0}", root.Uid);
        }

        /// <inheritdoc />
        protected override Task<IMessage> PerformAction(RootNode<IxdalinDevice> node, IUnit unit,
            IAction action, CancellationToken token)
        {
            // Every action request for this driver throws.
            throw new NotSupportedException();
        }
    }
}
