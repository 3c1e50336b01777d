/*
 * Runs monitoring and control for access-control panels and their doors through an OdysseyDevice.
 * PostInitialize builds the device from root settings and marks every unit unknown. It then loops
 * every ten seconds to reconnect, reload all panel and door statuses when flagged, and create or
 * renew a push subscription for the panels' MAC addresses. ProcessMessage turns pushed data (door
 * status, panel connect and disconnect, reader notifications, unauthorized errors) into unit
 * states and data-bus events. The _needGetFullStatuses flag links the two: a panel reconnect sets
 * it, and the next loop pass does the reload. UpdateSettings restarts the loop when connection
 * settings change, and PerformAction hands commands to the device by unit type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.model;
using dralaria.driver.selnora.module.api.messages;
using dralaria.driver.selnora.module.api.Realtime.Events;
using dralaria.driver.selnora.module.api.rest.api.panels;
using dralaria.driver.selnora.module.consts;
using dralaria.driver.selnora.module.devices;
using dralaria.driver.selnora.module.devices.units;
using dralaria.driver.selnora.module.interfaces;
using dralaria.driver.selnora.module.utils;
using dralaria.lib.driver;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.@extension;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.selnora.module.api.rest.api.user.enums;

namespace dralaria.driver.selnora.module.services
{
    public class OdysseyDriver : dralaria.lib.driver.abstraction.Driver<OdysseyDevice>, IMessageConsumer
    {
        /// <summary>
        /// Event id passed with every log call in this class, so this driver's entries can be
        /// filtered together.
        /// </summary>
        private const    int                         DriverEventId        = 146;
        private readonly IMapper                     _mapper;
        private readonly IServiceProvider            _serviceProvider;
        /// <summary>
        /// Set to true on start, on a panel reconnect, after a failed reload and on
        /// InvalidOperationException; cleared only after a reload that covered every panel and
        /// door.
        /// </summary>
        private          bool                        _needGetFullStatuses = true;

        public OdysseyDriver(ILoggerFactory loggerFactory, IMediator mediator, IMapper mapper,
                             IStringLocalizer<OdysseyDriver> stringLocalizer, IServiceProvider serviceProvider) : base(
         loggerFactory.CreateLogger<OdysseyDriver>(), mediator, stringLocalizer)
        {
            _mapper = mapper;
            _serviceProvider = serviceProvider;
        }


        public override string Brand => "Cyvonix";

        public override string Model => "Odyssey";

        public override string Version => "1.0.0";

        public override string AsmName => "dralaria.driver.selnora";

        public override string ServiceOwner => "AX_ODYSSEY_SYSTEM";

        /// <summary>
        /// Sets up the device and then runs until the token is cancelled. Each pass may reload
        /// statuses, waits ten seconds, retries the connection if it is down, publishes the
        /// connection state, subscribes once per connection and renews the subscription. Errors
        /// inside a pass are caught, so only cancellation ends the loop.
        /// </summary>
        protected override async ValueTask PostInitialize(
         RootNode<OdysseyDevice> root,
         CancellationToken       token)
        {
            // Reset on every run so the first connected pass reloads statuses even if an earlier
            // run had cleared the flag.
            _needGetFullStatuses = true;

            // Connection settings fall back to the given defaults when absent; a change to any of
            // these three keys restarts this method through UpdateSettings.
            var url = root.Settings.Get<string>(PARAMS.URL, "https://odyssey.digitalsecurityguard.com");
            var login = root.Settings.Get<string>(PARAMS.LOGIN, "odyssey_user");
            var password = root.Settings.Get<string>(PARAMS.PASSWORD, "<password>");

            // Connection is reported as down before the device is contacted, so consumers don't
            // keep an earlier online state while the new device starts.
            await root.SetConnection(false, root.DataBus, Localizer, token);

            // All panels and doors are marked unknown until the first reload reports real
            // statuses. Panels are reset with CancellationToken.None and doors with the run's
            // token.
            foreach (var panel in root.GetChildren().OfType<PanelUnit>())
            {
                await panel.SetUnknown(root.DataBus, Localizer, CancellationToken.None);

                foreach (var door in panel.GetChildren().OfType<DoorUnit>())
                {
                    await door.SetUnknown(root.DataBus, Localizer, token);
                }
            }

            // The driver itself is passed in; as an IMessageConsumer it exposes ProcessMessage for
            // incoming data.
            var device = new OdysseyDevice(root.Uid, url, login, password, this, Logger, _mapper, token);

            await root.SetupApi(device);

            // First connection attempt. Its result is the loop's connectionState and is updated
            // only by later Start calls or the InvalidOperationException handler.
            var connectionState = await device.Start(token);

            await root.SetConnection(connectionState, root.DataBus, Localizer, token);

            // A default Guid marks "not subscribed". The comparisons with new Guid() below test
            // for it, and the reset handler puts it back.
            var subscribeGuid = new Guid();
            var macAddresses = new List<string>();

            while (!token.IsCancellationRequested)
            {
                try
                {
                    // A reload runs only while connected and flagged, so a disconnected pass
                    // leaves the flag set for the next one.
                    if (_needGetFullStatuses && connectionState)
                    {
                        try
                        {
                            // One request gets the online state of all panels, and each panel
                            // update reads from it. Doors are queried one by one.
                            PanelsOnlineResponse panelsOnline = await device.GetPanelsStatuses(token);

                            foreach (var panel in root.GetChildren().OfType<PanelUnit>())
                            {
                                await device.UpdatePanelStatus(panelsOnline, panel, root.DataBus, Localizer, token);

                                foreach (var door in panel.GetChildren().OfType<DoorUnit>())
                                {
                                    await device.UpdateDoorStatus(door, root.DataBus, Localizer, token);
                                }
                            }

                            // Cleared only after every panel and door has been updated; a throw
                            // part-way leaves the flag set.
                            _needGetFullStatuses = false;
                        }
                        catch (Exception e)
                        {
                            // Any reload failure, including InvalidOperationException, is caught
                            // here and does not reach the outer handlers. The connection is not
                            // reset, and the next pass retries the reload.
                            _needGetFullStatuses = true;
                        }
                    }
                    // Sets the polling pace. Cancellation during the wait throws
                    // TaskCanceledException, which the outer catch logs before the while condition
                    // ends the loop.
                    await Task.Delay(10000, token);

                    // At most one reconnect attempt per pass, so a down device is retried about
                    // every ten seconds.
                    if (!connectionState)
                    {
                        connectionState = await device.Start(token);
                    }

                    // Connection state is republished every pass, whether or not it changed.
                    await root.SetConnection(connectionState, root.DataBus, Localizer, token);

                    if (connectionState)
                    {
                        // Subscribes only when no subscription is held. The MAC list is gathered
                        // from the panels present at that moment, so panels added later are not
                        // included until a reset clears the subscription.
                        if (subscribeGuid.Equals(new Guid()))
                        {
                            IEnumerable<PanelUnit> panels = root.GetChildren().OfType<PanelUnit>();

                            foreach (var panel in panels)
                            {
                                macAddresses.Add(panel.OdysseyMacAddress);
                            }

                            subscribeGuid = await device.Subscribe(macAddresses, token);
                        }
                    }

                    // Renewal also runs in the same pass right after a new subscription, and then
                    // on every later connected pass.
                    if (connectionState)
                    {
                        if (!subscribeGuid.Equals(new Guid()))
                        {
                            await device.RenewSubscribe(subscribeGuid, token);
                        }
                    }
                }
                catch (InvalidOperationException e)
                {
                    // InvalidOperationException is treated as a lost connection. Clearing the
                    // subscription id and MAC list makes the next successful Start resubscribe
                    // with a fresh panel list, and the flag forces a full reload.
                    connectionState = false;
                    _needGetFullStatuses = true;
                    subscribeGuid = new Guid();
                    macAddresses.Clear();

                    await root.SetConnection(connectionState, root.DataBus, Localizer, token);

                    // Units are reset with CancellationToken.None so that every panel and door is
                    // marked unknown regardless of the token.
                    foreach (var panel in root.GetChildren().OfType<PanelUnit>())
                    {
                        await panel.SetUnknown(root.DataBus, Localizer, CancellationToken.None);

                        foreach (var door in panel.GetChildren().OfType<DoorUnit>())
                        {
                            await door.SetUnknown(root.DataBus, Localizer, CancellationToken.None);
                        }
                    }
                }
                catch (TaskCanceledException e)
                {
                    Logger.LogTrace(DriverEventId, "Postinitialize task cancel");
                }
                catch (OperationCanceledException e)
                {
                    Logger.LogTrace(DriverEventId, "Postinitialize operation cancel");
                }
                catch (Exception e)
                {
                    Logger.LogDebug(DriverEventId, "Monitoring exception: {0}\n\r{1}", e.Message,
                     e.StackTrace);
                }
            }
        }
        /// <summary>
        /// Only changes to URL, login or password restart monitoring; other setting changes are
        /// just traced. Task.Yield makes the rest of the method run after the caller has resumed.
        /// </summary>
        protected override async Task UpdateSettings(RootNode<OdysseyDevice> root, IUnit node,
                                                     ISettings settings,
                                                     IDictionary<string, (object oldVal, object newVal)> changes,
                                                     CancellationToken                                        token)
        {
            await Task.Yield();
            this.Logger.LogTrace(DriverEventId, $"UpdateSettings() started {root.Uid}");

            // Restart of driver
            if (changes.Any(x => x.Key == PARAMS.URL || x.Key == PARAMS.LOGIN || x.Key == PARAMS.PASSWORD))
            {
                // The running loop is cancelled, and then a new PostInitialize is started without
                // being awaited. The new run uses root.Token as read after CancelTask.
                root.CancelTask();
                this.Logger.LogTrace(DriverEventId, $"UpdateSettings() execute PostInitialize({root.Uid})");
                _ = PostInitialize(root, root.Token);
            }

            this.Logger.LogTrace(DriverEventId, $"UpdateSettings() ended {root.Uid}");
        }

        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
         RootNode<OdysseyDevice> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
        {
            Logger.LogTrace(DriverEventId, $"DownloadConfiguration() started {root.Uid}");
            if (root == null)
            {
                throw new CoreException("root is null", CoreError.EnvironmentConfigurationError);
            }

            if (root.DeviceLogic == null)
            {
                throw new CoreException("root.DeviceLogic is null", CoreError.EnvironmentConfigurationError);
            }

            // The root is yielded first with an empty parent, so it exists before the device's
            // entries, which name their parents.
            yield return (string.Empty, root);

            // Pairs of parent id and child unit are passed through from the device in the order it
            // yields them.
            await foreach (var u in root.DeviceLogic.GetConfiguration(root, token))
            {
                yield return u;
            }


            yield break;
        }

        /// <summary>
        /// Sends an action to the device by unit type and returns the event it produces. A unit
        /// that is neither a panel nor a door gets a system-info event instead of an exception.
        /// </summary>
        protected override async Task<IMessage?> PerformAction(RootNode<OdysseyDevice> root, IUnit unit,
                                                               IAction                  action,
                                                               CancellationToken        token)
        {
            var odysseyDevice = root.DeviceLogic;

            if (odysseyDevice == null)
            {
                throw new CoreException("DeviceLogic not initialized", CoreError.EnvironmentConfigurationError);
            }

            IEvent? accessEvent;

            switch (unit)
            {
                case PanelUnit panel:
                    accessEvent =
                     await odysseyDevice.ExecuteActionPanel(unit, action, Localizer, token);
                    break;
                case DoorUnit door:
                    accessEvent =
                     await odysseyDevice.ExecuteActionDoor(unit, action, Localizer, token);
                    break;
                default:
                    accessEvent = root.CreateSysInfoEvent(Localizer, "Unknown unit");
                    break;
            }

            return accessEvent;
        }

        public async Task ProcessMessage<T>(T data, string rootUid, CancellationToken token)
        {
            // Messages for a root that is missing, is not an Odyssey root or has no device logic
            // are dropped silently.
            if (!(Repository.Get(rootUid) is RootNode<OdysseyDevice> root) || root.DeviceLogic == null)
                return;

            var odysseyDevice = root.DeviceLogic;

            switch (data)
            {
                // An unauthorized error from the device is published only as a localized error
                // event; no unit state changes.
                case ErrorMessage<UnauthorizedAccessException> unauthorized:
                    await root.DataBus.Write(
                     root.CreateErrorEvent(Localizer, Localizer["event_odyssey_unauthorized"]), token);
                    break;
                case DoorStatusEventArgs userDoorStatus:
                    // The door is matched first by its status id and, failing that, by its Odyssey
                    // id against the message's source id. If neither matches, the message is
                    // ignored.
                    IUnit? doorUnit = root.GetNode((unit) => (unit is DoorUnit door) &&
                                                             door.StatusID == userDoorStatus.StatusId);

                    if (doorUnit == null)
                    {
                        doorUnit = root.GetNode((unit) => (unit is DoorUnit door) &&
                                                          door.OdysseyID == userDoorStatus.SourceId);
                    }

                    bool hasChanges = false;

                    if (doorUnit != null)
                    {
                        // Each non-null field is applied separately. SetState reports whether the
                        // state actually changed, and a custom event is sent only then. For
                        // example, a position whose text is Open sets state "POSITION_OPEN" and is
                        // labelled with the localized key "state_open".
                        if (userDoorStatus.PositionState != null)
                        {
                            hasChanges = await doorUnit.SetState("POSITION_" + userDoorStatus.PositionState
                                                                                            .ToString().ToUpper(),
                             true,
                             Localizer);
                            if (hasChanges)
                            {
                                await doorUnit.SendCustomEvent(root.DataBus,
                                 "POSITION_" + userDoorStatus.PositionState
                                                             .ToString().ToUpper(),
                                 Localizer["state_" + userDoorStatus.PositionState
                                                                    .ToString().ToLower()],
                                 string.Empty,
                                 new IxrarenSettings<object>(), token);
                            }
                        }

                        if (userDoorStatus.Lock != null)
                        {
                            bool lockChanged = await doorUnit.SetState("LOCK_" + userDoorStatus.Lock.ToString().ToUpper(),
                             true,
                             Localizer);
                            if (lockChanged)
                            {
                                await doorUnit.SendCustomEvent(root.DataBus,
                                 "LOCK_" + userDoorStatus.Lock.ToString().ToUpper(),
                                 Localizer["state_" + userDoorStatus.Lock.ToString().ToLower()],
                                 string.Empty,
                                 new IxrarenSettings<object>(), token);
                            }

                            // hasChanges collects changes from all fields so the state list is
                            // written at most once per message.
                            hasChanges |= lockChanged;
                        }

                        if (userDoorStatus.OverrideState != null)
                        {
                            // Unlike position and lock, override and time-zone states use the
                            // upper-cased value alone, with no prefix.
                            bool overrideChanged = await doorUnit.SetState(
                             userDoorStatus.OverrideState.Value.ToString().ToUpperInvariant() ?? "",
                             true, Localizer);
                            if (overrideChanged)
                            {
                                await doorUnit.SendCustomEvent(root.DataBus,
                                 userDoorStatus.OverrideState.Value.ToString().ToUpperInvariant() ?? "",
                                 Localizer["state_" + userDoorStatus.OverrideState
                                                                    .ToString().ToLower()],
                                 string.Empty,
                                 new IxrarenSettings<object>(), token);
                            }

                            hasChanges |= overrideChanged;
                        }

                        if (userDoorStatus.TimeZoneMode != null)
                        {
                            bool timeZoneChanged = await doorUnit.SetState(
                             userDoorStatus.TimeZoneMode.Value.ToString().ToUpperInvariant() ?? "", true,
                             Localizer);
                            if (timeZoneChanged)
                            {
                                await doorUnit.SendCustomEvent(root.DataBus,
                                 userDoorStatus.TimeZoneMode.Value.ToString().ToUpperInvariant() ?? "",
                                 Localizer["state_" + userDoorStatus.TimeZoneMode
                                                                    .ToString().ToLower()],
                                 string.Empty,
                                 new IxrarenSettings<object>(), token);
                            }

                            hasChanges |= timeZoneChanged;
                        }


                        // The door's full current state list is written once, after all fields are
                        // applied, and only when at least one of them changed.
                        if (hasChanges)
                        {
                            await root.DataBus.Write(doorUnit.ListCurrentStates, token);
                        }
                    }

                    break;
                case ConnectedEventArgs connectEvArgs:
                    // Panels are matched by MAC address. Unknown MACs are ignored.
                    PanelUnit? panelUnit = root.GetChildren().OfType<PanelUnit>().FirstOrDefault(
                     (panel) => panel.OdysseyMacAddress == connectEvArgs.MacAddress);

                    if (panelUnit != null)
                    {
                        await panelUnit.SetOnline(true, root.DataBus, Localizer, token);
                        // Asks the monitoring loop to reload all statuses on its next pass, up to
                        // about ten seconds later and only while connected.
                        _needGetFullStatuses = true;
                    }
                    break;
                case DisconnectedEventArgs disconnectEvArgs:
                    PanelUnit? disPanelUnit = root.GetChildren().OfType<PanelUnit>().FirstOrDefault(
                     (panel) => panel.OdysseyMacAddress == disconnectEvArgs.MacAddress);

                    if (disPanelUnit != null)
                    {
                        // A disconnected panel is set offline and its doors unknown, since their
                        // statuses can no longer be trusted.
                        await disPanelUnit.SetOnline(false, root.DataBus, Localizer, token);
                        foreach (var door in disPanelUnit.GetChildren().OfType<DoorUnit>())
                        {
                            await door.SetUnknown(root.DataBus, Localizer, token);
                        }
                    }
                    break;
                case api.messages.NotificationMessage notifMessage:
                    // The reader id is resolved to a door in this order: inside reader, outside
                    // reader, then the door's own Odyssey id. The first match wins.
                    IUnit? doorOrReaderUnit = root.GetNode((unit) => (unit is DoorUnit door) &&
                                                                     door.InsideReaderID == notifMessage.ReaderID);

                    if (doorOrReaderUnit == null)

                    {
                        doorOrReaderUnit = root.GetNode((unit) => (unit is DoorUnit door) &&
                                                                  door.OutsideReaderID ==
                                                                  notifMessage.ReaderID);
                    }

                    if (doorOrReaderUnit == null)

                    {
                        doorOrReaderUnit = root.GetNode((unit) => (unit is DoorUnit door) &&
                                                                  door.OdysseyID == notifMessage.ReaderID);
                    }

                    // A notification that matches no door is logged and dropped, and no event is
                    // written.
                    if (doorOrReaderUnit == null)
                    {
                        Logger.LogDebug(DriverEventId, "Door by ReaderId {0} not found",
                         notifMessage.ReaderID);
                        break;
                    }

                    api.rest.api.User.User? user = null;
                    List<api.rest.api.user.CredentialInfo> credentialInfos = null;

                    // The user is looked up only for a non-null, nonzero id. Credentials are
                    // fetched only when that lookup returns a user.
                    if (notifMessage.UserID != null && notifMessage.UserID != 0)
                    {
                        user = await odysseyDevice.GetUser(notifMessage.UserID.Value, token);
                        if (user != null)
                        {
                            credentialInfos = await odysseyDevice.GetCredential(notifMessage.UserID.Value, token);
                        }
                    }

                    // The text comes from the reason's lower-cased name; for example, a reason
                    // named Expired uses the localizer key "mes_expired".
                    string message = Localizer[$"mes_{notifMessage.Reason.ToString().ToLowerInvariant()}"];
                    IIdentifier? card = null;

                    // User names and card identifiers are added only for access-granted and
                    // access-denied notifications. Other types keep just the reason text.
                    if (notifMessage.Type == api.realtime.enums.NotificationType.READER_ACCESS_DENIED ||
                        notifMessage.Type == api.realtime.enums.NotificationType.READER_ACCESS_GRANTED)

                    {
                        if (user != null)
                        {
                            message += $": {user.FirstName} {user.LastName}";

                            if (credentialInfos != null && credentialInfos.Count > 0)
                            {
                                // Types are compared by their string form against the enum names,
                                // so only the first PIN-only or card-and-PIN credential is used.
                                // This also lets the Enum.Parse below succeed for the chosen
                                // entry.
                                api.rest.api.user.CredentialInfo credentialInfo =
                                 credentialInfos.FirstOrDefault((c) =>
                                  c.Type?.ToString() == CredentialType.CardAndPin.ToString() ||
                                  c.Type?.ToString() == CredentialType.PinOnly.ToString()

                                 );


                                if (credentialInfo != null && credentialInfo.Type != null)

                                {
                                    object parsedCredentialType =
                                     Enum.Parse(typeof(CredentialType), credentialInfo.Type);

                                    if (parsedCredentialType is CredentialType credType)
                                    {
                                        switch (credType)
                                        {
                                            case CredentialType.PinOnly:
                                                message += $" by PIN";
                                                break;
                                            case CredentialType.CardAndPin:
                                                // With no site code, the card number becomes a smart
                                                // card identifier. With a site code, it becomes a
                                                // Wiegand identifier with Size 3; for example, site
                                                // 12 and card 3456 give Facility 12 and Card 3456.
                                                // uint.Parse needs digits that fit a uint.
                                                if (credentialInfo.SiteCode == null)
                                                {
                                                    card =
                                                     new Identifier<SmartCard>(new SmartCard(0,
                                                      credentialInfo.CardNumber.ToString(), "", ""));
                                                }
                                                else
                                                {
                                                    var wiegand = new Wiegand()
                                                    {
                                                        Facility = uint.Parse(credentialInfo.SiteCode.Value
                                                                                            .ToString()),
                                                        Card = uint.Parse(credentialInfo.CardNumber.ToString()),
                                                        Size = 3
                                                    };

                                                    card = new Identifier<Wiegand>(wiegand);
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (notifMessage.CardNumber != null)
                        {
                            // When no user was resolved, the card comes from the notification
                            // itself, using the same smart-card or Wiegand choice based on whether
                            // a site code is present.
                            if (notifMessage.SiteCode == null)
                            {
                                card = new Identifier<SmartCard>(new SmartCard(0, notifMessage.CardNumber, "", ""));
                            }
                            else
                            {
                                card = new Identifier<Wiegand>(new Wiegand()
                                {
                                    Card = uint.Parse(notifMessage.CardNumber),
                                    Facility = uint.Parse(notifMessage.SiteCode),
                                    Size = 3
                                });
                            }
                        }
                    }

                    // Only READER_ACCESS_GRANTED produces ACCESS_IN. Every other notification
                    // type, including non-reader ones, produces ACCESS_DENIED. The message is
                    // passed as both text arguments.
                    var @event = doorOrReaderUnit.CreateEvent(

                     notifMessage.Type == api.realtime.enums.NotificationType.READER_ACCESS_GRANTED
                      ? "ACCESS_IN"
                      : "ACCESS_DENIED", message,

                     message);

                    // An identifier is attached only when one was built; PIN-only and unmatched
                    // credentials leave the event without one.
                    if (card != null)
                    {
                        @event.SetIdentifier(card);
                    }

                    await root.DataBus.Write(@event, token);
                    break;
                default:
                    break;
            }
        }
    }
}
