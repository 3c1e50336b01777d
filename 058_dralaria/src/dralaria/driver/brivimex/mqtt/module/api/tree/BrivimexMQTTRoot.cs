/*
 * Connects to one Brivimex MQTT broker, builds a flat list of child objects for its territory
 * groups, territories, controllers and access points, forwards their state changes and verbalized
 * events to a message consumer, and sends door and mode commands to access points. The expected
 * order is Connect, which creates the shared client, then InitializeListeners, which needs that
 * client connected, registers three verbalized-event listeners and calls DownloadConfiguration.
 * DownloadConfiguration rebuilds Childs and opens one state client per controller and per access
 * point. The state handlers read Childs, and the command methods search the access point clients,
 * so neither does anything useful before a download has finished. Dispose releases the listeners,
 * every per-device client and the shared client.
 */
using dralaria.driver.brivimex.mqtt.module.api.enums;
using dralaria.driver.brivimex.mqtt.module.api.events;
using dralaria.driver.brivimex.mqtt.module.consts;
using dralaria.driver.brivimex.mqtt.module.api.tree.interfaces;
using dralaria.driver.brivimex.mqtt.module.interfaces;
using dralaria.lib.driver.interfaces;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.AccessPoint;
using Brivimex.AccessPoint.Dto;
using Brivimex.AccessPoint.Manager.Commands;
using Brivimex.AccessPoint.States;
using Brivimex.Bus.Mqtt;
using Brivimex.Client;
using Brivimex.Device.Dto;
using Brivimex.Device.Manager.Commands;
using Brivimex.Driver.NC100K.States;
using Brivimex.Driver.NC60KM.States;
using Brivimex.Driver.NC8K.States;
using Brivimex.NC;
using Brivimex.Segment.Service.Storage;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.Service;
using Brivimex.Service.NCHost.Client;
using System.Collections.Concurrent;
using System.Json.Serialization;
using System.Net;

namespace dralaria.driver.brivimex.mqtt.module.api.tree
{
    /// <summary>
    /// One instance serves one broker address and port; every event it forwards carries that
    /// broker's Address, so a consumer can tell several roots apart.
    /// </summary>
    public class BrivimexMQTTRoot : IDisposable
    {
        /// <summary>
        /// Receives every state event and verbalized event produced here; each call passes
        /// parentCancellationToken rather than a per-call token.
        /// </summary>
        internal dralaria.driver.brivimex.mqtt.module.interfaces.IMessageConsumer Consumer { get; set; }

        /// <summary>
        /// False before Connect and after Dispose, because brivimexClient is null at those times.
        /// </summary>
        public bool IsConnected => brivimexClient?.IsConnected ?? false;

        public int Port { get; set; }


        public string DeviceType { get { return "BRIVIMEX_MQTT_ROOT"; } }

        /// <summary>
        /// Клиент от brivimexClient
        /// </summary>
        public IBrivimexClient? ApiClient => brivimexClient;
        /// <summary>
        /// Holds one client per access point of a known type, filled by getAccessPoints. OpenDoor
        /// and the other command methods search it by Signature.Name, and Dispose disposes each
        /// entry.
        /// </summary>
        private List<IAccessPointClient> accessPointClients = new List<IAccessPointClient>();
        /// <summary>
        /// Holds one state client per listed controller, filled by getNCControllers; no command
        /// method uses these, and Dispose releases them with their state subscriptions.
        /// </summary>
        private List<INCControllerClient> ncsClients = new List<INCControllerClient>();
        /// <summary>
        /// Flat list rebuilt by DownloadConfiguration: root groups with their territories, then
        /// deeper territories, then controllers, then access points. Nested groups are not entries
        /// of their own and are reached only through the TerritoryGroups of their parent.
        /// accessPointStateChanged searches this list by Name.
        /// </summary>
        public List<IMQTTChildBase> Childs { get; set; } = new List<IMQTTChildBase>();

        public IPAddress Address { get; set; } = IPAddress.None;

        public string Login { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string Uid { get; set; } = string.Empty;

        public IDictionary<string, object> Settings { get; set; } = new ConcurrentDictionary<string, object>();

        private readonly IBrivimexClientFactory _brivimexClientFactory;
        private readonly ILogger _logger;

        /// <summary>
        /// Null until Connect; each Connect replaces it with a new client, and Dispose sets it back
        /// to null.
        /// </summary>
        private IBrivimexClient? brivimexClient;
        /// <summary>
        /// Written by the Disconnected handler and read only in the timeout message of
        /// DownloadConfiguration; when it is still null the interpolated text simply ends after the
        /// colon.
        /// </summary>
        private string? connectionError;

        /// <summary>
        /// The three listener fields are created in InitializeListeners and are disposed and set to
        /// null in Dispose.
        /// </summary>
        private TerritoriesVerbalizedEventsListenerSample? territoriesVerbalizedEventsListener;
        private AccessPointVerbalizedEventsListenerSample? accessPointVerbalizedEventsListener;
        private NCVerbalizedEventsListenerSample? nCVerbalizedEventsListener;

        /// <summary>
        /// The token given at construction; every message forwarded to Consumer uses it, so
        /// forwarding stops with the token's source and not with any single call.
        /// </summary>
        private CancellationToken parentCancellationToken;

        /// <summary>
        /// Only stores the arguments; no connection is opened until Connect is called.
        /// </summary>
        public BrivimexMQTTRoot(System.Net.IPAddress address, int port, string login, string password, dralaria.driver.brivimex.mqtt.module.interfaces.IMessageConsumer consumer, IBrivimexClientFactory brivimexClientFactory, ILogger logger, CancellationToken token)
        {
            Address = address;
            Port = port;
            Login = login;
            Password = password;
            Consumer = consumer;
            _brivimexClientFactory = brivimexClientFactory;
            _logger = logger;
            parentCancellationToken = token;
        }

        /// <summary>
        /// Requires a client that Connect has already connected. Each listener is built on the
        /// client's Context and initialized before its handler is added; after all three are
        /// registered the configuration is downloaded.
        /// </summary>
        public async Task InitializeListeners(CancellationToken token)
        {

            // A null client, or one that is not connected, falls through to the error log and the
            // CoreException below.
            if (brivimexClient != null)
            {
                if (brivimexClient.IsConnected)
                {
                    territoriesVerbalizedEventsListener = new TerritoriesVerbalizedEventsListenerSample(brivimexClient.Context, null);

                    await territoriesVerbalizedEventsListener.Initialize();

                    await territoriesVerbalizedEventsListener.VerbalizedEvents.AddHandler(OnTerritoryVerbalizedEvent);



                    accessPointVerbalizedEventsListener = new AccessPointVerbalizedEventsListenerSample(brivimexClient.Context, null);

                    await accessPointVerbalizedEventsListener.Initialize();

                    await accessPointVerbalizedEventsListener.VerbalizedEvents.AddHandler(OnAccessPointVerbalizedEvent);

                    nCVerbalizedEventsListener = new NCVerbalizedEventsListenerSample(brivimexClient.Context, null);
                    await nCVerbalizedEventsListener.Initialize();
                    await nCVerbalizedEventsListener.VerbalizedEvents.AddHandler(OnNCVerbalizedEvent);
                    // A TimeoutException from the connection wait is logged as a warning and the
                    // method returns normally. The listeners stay registered, and because the wait
                    // throws before Childs.Clear, Childs and the device clients keep whatever an
                    // earlier download left.
                    try
                    {
                        await DownloadConfiguration(token);

                    }
                    catch (TimeoutException t)
                    {
                        _logger.LogWarning(Objects.BRIVIMEX_LOGGER_ID, "Connection timeout to MQTTServer in initialization");
                        return;
                    }

                    // Returns here so that the error path below is reached only when the client is
                    // missing or disconnected.
                    return;
                }
            }
            // Reached only when brivimexClient is null or IsConnected is false.
            _logger.LogError(Objects.BRIVIMEX_LOGGER_ID, "InitializeListeners() Client is not connected");
            throw new dralaria.primitives.server.exceptions.CoreException("InitializeListeners() Client is not connected", CoreError.CONFIGURATION_SERVICE_CLIENT_ERROR);


        }
        /// <summary>
        /// Creates a new client on each call and returns true only if it reports connected once its
        /// Connect has completed. InitializeListeners is not called from here.
        /// </summary>
        public async Task<bool> Connect(CancellationToken token)
        {

            IPEndPoint tagetEndpoint = $"{Address}:{Port}".ToIPEndPoint();
            brivimexClient = _brivimexClientFactory.Create(tagetEndpoint, Login, Password);
            // The reason of the last failed or lost connection: the broker's refusal, else the error.
            brivimexClient.Services.GetRequiredService<IMqttClient>().Disconnected += (sender, arguments) =>
            {
                connectionError = arguments.ConnectResult?.ResultCode.ToString() ?? arguments.Exception?.Message;
                return Task.CompletedTask;
            };
            // The outcome is read from IsConnected below rather than from this call.
            await brivimexClient.Connect(null, token);
            if (brivimexClient == null)
            {
                return false;
            }
            if (!brivimexClient.IsConnected)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Waits for the connection, clears Childs, then loads territories, controllers and access
        /// points in that order and returns this instance. A controller or access point with no
        /// matching state client still gets a Childs entry first, because each entry is added
        /// before its client is created.
        /// </summary>
        public async Task<BrivimexMQTTRoot> DownloadConfiguration(CancellationToken token)
        {

            // A byte counter of one-second waits. If the client is connected at the first check
            // there is no delay. Otherwise each pass waits a second and then increments: after the
            // 11th wait the counter reaches 11, which exceeds 10, so the throw comes about 11
            // seconds in. A cancelled token makes Task.Delay throw OperationCanceledException,
            // which the TimeoutException catch in InitializeListeners does not handle.
            byte timeToConnect = 0;
            while (!brivimexClient.IsConnected)
            {
                await Task.Delay(1000, token);
                if (++timeToConnect > 10)
                {
                    throw new TimeoutException($"Connect to BrivimexMQTT Server Timeout: {connectionError}");
                }
            }

            // Clearing first means a repeated download replaces the tree rather than appending a
            // second copy. The null check covers the public setter.
            if(Childs!=null)
            Childs.Clear();

            ///TerritoryGroups
            IStorageTerritoryServiceClient territoriesClient = await brivimexClient.Clients.CreateTerritoryServiceClient();
            await getTerritories(territoriesClient, token);

            // The controller list and the access point list are both read through this one NC host
            // client.
            INCHostClient hostClient = await brivimexClient.Clients.CreateNCHostClient();
            await getNCControllers(hostClient, token);

            await getAccessPoints(hostClient, token);
            return this;
        }

        /// <summary>
        /// Fetches every group in one list call and builds the hierarchy in memory from
        /// ParentGroupId, with one GetByGroupId request per group. For root A with child B and
        /// grandchild C, Childs gets A, A's territories, B's territories and C's territories.
        /// A.TerritoryGroups holds B and B.TerritoryGroups holds C.
        /// </summary>
        private async ValueTask getTerritories(IStorageTerritoryServiceClient territoriesClient, CancellationToken token)
        {
            TerritoryGroupsListResponse territoryGroupsListResult = await territoriesClient.TerritoryGroupsList().UnwrapOrDefault();


            // When the list call yields null, no territory entries are added.
            if (territoryGroupsListResult.IsNotNull() && territoryGroupsListResult is not null)
            {

                // Root groups are those with no parent id; every other group is reached by
                // recursing from its root.
                List<TerritoryGroupDigestDto> groups = territoryGroupsListResult.Items.Where(c => c.ParentGroupId == null).ToList();
                foreach (TerritoryGroupDigestDto group in groups)
                {
                    BrivimexMQTTTerritoryGroup territoryGroup = new BrivimexMQTTTerritoryGroup();
                    territoryGroup.ID = group.Id;
                    territoryGroup.Title = group.Title;
                    // Only root groups are added to Childs as group objects; fillGroups attaches
                    // deeper groups to their parent instead.
                    Childs.Add(territoryGroup);

                    // The root group's own territories, added as fillGroups adds those of the
                    // groups below it.
                    IList<TerritoryDto>? territories = await territoriesClient.GetByGroupId(territoryGroup.ID).UnwrapOrDefault();
                    if (territories != null)
                        foreach (TerritoryDto territory in territories)
                            Childs.Add(new BrivimexMQTTTerritory() { ID = territory.Id, Title = territory.Title, ParentID = territoryGroup.ID, ParentGroupName = territoryGroup.Title });

                    // These are the direct children of this root. fillGroups handles each one and
                    // descends further on its own.
                    List<TerritoryGroupDigestDto> childGroups = territoryGroupsListResult.Items.Where(c => c.ParentGroupId == territoryGroup.ID).ToList();
                    {
                        if (childGroups.Count > 0)
                        {
                            foreach (TerritoryGroupDigestDto childGroup in childGroups)
                            {
                                await fillGroups(territoryGroupsListResult, childGroup, territoryGroup, territoriesClient, token);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one child per listed device to Childs and opens a state subscription for each,
        /// named by the device's Name.
        /// </summary>
        private async ValueTask getNCControllers(INCHostClient hostClient, CancellationToken token)
        {

            DevicesListResponse ncListResult = await hostClient.DevicesList().UnwrapOrDefault();
            if (ncListResult.IsNotNull() && ncListResult is not null)
            {
                // Every listed device is handled; no device is filtered out by model or by
                // Enabled.
                List<DeviceDigestDto> ncs = ncListResult.Items.ToList();

                foreach (DeviceDigestDto nc in ncs)
                {
                    IMQTTHardwareChild? root = null;

                    // The controller class is chosen by the model string of the device signature.
                    // Any model other than the three listed becomes a generic
                    // BrivimexMQTTController, so every device still appears in Childs and still gets
                    // a state subscription.
                    switch (nc.Information.Signature.Model)
                    {
                        case "NC8K":
                            {
                                BrivimexMQTTControllerNC8K controller = new BrivimexMQTTControllerNC8K();
                                controller.Title = nc.Title;
                                controller.Name = nc.Name;
                                // A missing description is stored as the text "empty"; every
                                // controller branch and every access point branch does the same.
                                controller.Description = nc.Description == null ? "empty" : nc.Description;
                                controller.Enabled = nc.Enabled;
                                // Signature is filled from the device's Endpoint, not from the
                                // model signature used to choose the class.
                                controller.Signature = nc.Endpoint;
                                root = controller;
                            }
                            break;
                        case "NC60KM":
                            {
                                BrivimexMQTTControllerNC60KM controller = new BrivimexMQTTControllerNC60KM();
                                controller.Title = nc.Title;
                                controller.Name = nc.Name;
                                controller.Description = nc.Description == null ? "empty" : nc.Description;
                                controller.Enabled = nc.Enabled;
                                controller.Signature = nc.Endpoint;
                                root = controller;
                            }
                            break;

                        case "NC100K":
                            {
                                BrivimexMQTTControllerNC100K controller = new BrivimexMQTTControllerNC100K();
                                controller.Title = nc.Title;
                                controller.Name = nc.Name;
                                controller.Description = nc.Description == null ? "empty" : nc.Description;
                                controller.Enabled = nc.Enabled;
                                controller.Signature = nc.Endpoint;
                                root = controller;
                            }
                            break;
                        default:
                            {
                                BrivimexMQTTController controller = new BrivimexMQTTController();
                                controller.Title = nc.Title;
                                controller.Name = nc.Name;
                                controller.Description = nc.Description == null ? "empty" : nc.Description;
                                controller.Enabled = nc.Enabled;
                                controller.Signature = nc.Endpoint;
                                root = controller;
                            }
                            break;
                    }
                    // Guards against the public setter having set Childs to null. The state client
                    // below is still created, because root is set in every branch of the switch.
                    if(Childs != null)
                    Childs.Add(root);
                    // The state client is created from the controller's Name, and its states go to
                    // ncStateChanged. It is kept in ncsClients only so that Dispose can release
                    // it.
                    INCControllerClient ncStateClient = await brivimexClient.Services.GetRequiredService<INCControllerClientFactory>().Create(root.Name);
                    await ncStateClient.States.AddHandler(ncStateChanged);
                    ncsClients.Add(ncStateClient);
                }
            }
        }

        /// <summary>
        /// Adds a typed child and a command and state client for each access point whose type is
        /// one of the four handled below.
        /// </summary>
        private async ValueTask getAccessPoints(INCHostClient hostClient, CancellationToken token)
        {
            // A page size of int.MaxValue requests every access point in a single page.
            AccessPointsListResponse accessPointsListResult = await hostClient.AccessPointsList(new AccessPointsListArguments()
            {
                Pagination = new Brivimex.Pagination(int.MaxValue)
            }).UnwrapOrDefault();
            if (accessPointsListResult.IsNotNull() && accessPointsListResult is not null)
            {
                List<AccessPointDigestDto> aps = accessPointsListResult.Items.ToList();

                foreach (AccessPointDigestDto ap in aps)
                {
                    IMQTTHardwareChild? root = null;
                    // The access point type chooses the child class; a type not listed here leaves
                    // root null.
                    switch (ap.Type)
                    {
                        case AccessPointType.Undefined:
                            {
                                BrivimexMQTTAccessPoint controller = new BrivimexMQTTAccessPoint();
                                controller.Title = ap.Title;
                                controller.Name = ap.Name;
                                controller.Description = ap.Description == null ? "empty" : ap.Description;
                                controller.Enabled = ap.Enabled;
                                root = controller;
                            }
                            break;
                        case AccessPointType.Door:
                            {
                                BrivimexMQTTAccessPointDoor controller = new BrivimexMQTTAccessPointDoor();
                                controller.Title = ap.Title;
                                controller.Name = ap.Name;
                                controller.Description = ap.Description == null ? "empty" : ap.Description;
                                controller.Enabled = ap.Enabled;
                                root = controller;
                            }
                            break;

                        case AccessPointType.Gateway:
                            {
                                BrivimexMQTTAccessPointGateway controller = new BrivimexMQTTAccessPointGateway();
                                controller.Title = ap.Title;
                                controller.Name = ap.Name;
                                controller.Description = ap.Description == null ? "empty" : ap.Description;
                                controller.Enabled = ap.Enabled;
                                root = controller;
                            }
                            break;
                        case AccessPointType.Turnstile:
                            {
                                BrivimexMQTTAccessPointTurnstile controller = new BrivimexMQTTAccessPointTurnstile();
                                controller.Title = ap.Title;
                                controller.Name = ap.Name;
                                controller.Description = ap.Description == null ? "empty" : ap.Description;
                                controller.Enabled = ap.Enabled;
                                root = controller;
                            }
                            break;

                    }

                    // An access point of an unlisted type gets no child and no client, so it
                    // receives no commands and produces no state events here.
                    if (root != null)
                    {
                        if(Childs!= null)
                        Childs.Add(root);
                        // Created from the access point's Name; the command methods later find
                        // this client by comparing its Signature.Name with a unit's acc_name
                        // setting.
                        IAccessPointClient apClient = await brivimexClient.Services.GetRequiredService<IAccessPointClientFactory>().Create(root.Name);
                        await apClient.States.AddHandler(accessPointStateChanged);
                        accessPointClients.Add(apClient);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the object for one group, puts each of its territories both in its Territories
        /// list and in Childs, attaches it to the parent's TerritoryGroups, then recurses into
        /// groups whose ParentGroupId equals this group's Id. The recursion depth equals the
        /// nesting depth below the root.
        /// </summary>
        private async Task fillGroups(TerritoryGroupsListResponse territoryGroupsListResult,
            TerritoryGroupDigestDto group, BrivimexMQTTTerritoryGroup territoryGroup, IStorageTerritoryServiceClient client, CancellationToken cancellationToken)
        {

            BrivimexMQTTTerritoryGroup childGroup = new BrivimexMQTTTerritoryGroup();
            childGroup.ID = group.Id;
            childGroup.Title = group.Title;
            IList<TerritoryDto>? territories = await client.GetByGroupId(childGroup.ID).UnwrapOrDefault();
            if (territories != null)
                foreach (TerritoryDto territory in territories)
                {
                    BrivimexMQTTTerritory brivimexTerritory = new BrivimexMQTTTerritory();
                    brivimexTerritory.ID = territory.Id;
                    brivimexTerritory.Title = territory.Title;
                    brivimexTerritory.ParentID = childGroup.ID;
                    brivimexTerritory.ParentGroupName = childGroup.Title;
                    childGroup.Territories.Add(brivimexTerritory);
                    if(Childs!=null)
                    Childs.Add(brivimexTerritory);
                }
            
            // When the parent's TerritoryGroups is null, this group is not attached, but its
            // territories are already in Childs.
            if( territoryGroup.TerritoryGroups!=null)
                 territoryGroup.TerritoryGroups.Add(childGroup);

            // The whole group list is scanned again for each group to find its children; a group
            // with no children ends the recursion.
            List<TerritoryGroupDigestDto> subGroups = territoryGroupsListResult.Items.Where(c => c.ParentGroupId == group.Id).ToList();
            {
                foreach (TerritoryGroupDigestDto childGroupItem in subGroups)
                {
                    await fillGroups(territoryGroupsListResult, childGroupItem, childGroup, client, cancellationToken);
                }
            }
        }

        /// <summary>
        /// Handles states from every controller client. The topic is cast to EndpointAddress, and
        /// the sender's Name becomes the event's source name alongside the broker Address. The
        /// Schema header selects the model-specific ControllerState type that the JSON payload is
        /// read into, and a schema not listed is ignored without any event.
        /// </summary>
        private async Task ncStateChanged(IDeliveryHandlerContext arg)
        {
            EndpointAddress address = (EndpointAddress)arg.Delivery.Topic;

            string nodeFrom = address.Signature.Node;

            string namespaceFrom = address.Signature.Namespace;

            string nameFrom = address.Signature.Name;


            // These lower-case schema names are matched separately from the upper-case model
            // strings that chose the child class in getNCControllers.
            string state = arg.Delivery.Header.Schema;
            switch (state)
            {
                case "nc8k":
                    {
                        StateEvent<Brivimex.Driver.NC8K.States.ControllerState?> args = 
                            new StateEvent<Brivimex.Driver.NC8K.States.ControllerState?>(nameFrom, arg.Delivery.Payload.FromJson<Brivimex.Driver.NC8K.States.ControllerState?>(), Address.ToString());
                        await Consumer.ProcessMessage<StateEvent<Brivimex.Driver.NC8K.States.ControllerState?>>(args, parentCancellationToken);
                    }
                    break;
                case "nc60km":
                    {
                        StateEvent<Brivimex.Driver.NC60KM.States.ControllerState?> args = 
                            new StateEvent<Brivimex.Driver.NC60KM.States.ControllerState?>(nameFrom, arg.Delivery.Payload.FromJson<Brivimex.Driver.NC60KM.States.ControllerState?>(), Address.ToString());
                        await Consumer.ProcessMessage<StateEvent<Brivimex.Driver.NC60KM.States.ControllerState?>>(args, parentCancellationToken);
                    }
                    break;

                case "nc100k": {
                        StateEvent<Brivimex.Driver.NC100K.States.ControllerState?> args = 
                            new StateEvent<Brivimex.Driver.NC100K.States.ControllerState?>(nameFrom, arg.Delivery.Payload.FromJson<Brivimex.Driver.NC100K.States.ControllerState?>(), Address.ToString());
                        await Consumer.ProcessMessage<StateEvent<Brivimex.Driver.NC100K.States.ControllerState?>>(args, parentCancellationToken);
                    }
                    break;

            }


        }
        /// <summary>
        /// Handles states from every access point client. The Schema header selects the state type,
        /// the payload is read as JSON into it, and the result goes to Consumer with the sender's
        /// Name and the broker Address. A schema not listed produces no event.
        /// </summary>
        private async Task accessPointStateChanged(IDeliveryHandlerContext arg)
        {
            EndpointAddress address = (EndpointAddress)arg.Delivery.Topic;

            string nodeFrom = address.Signature.Node;

            string namespaceFrom = address.Signature.Namespace;

            string nameFrom = address.Signature.Name;


            string state = arg.Delivery.Header.Schema;
            switch (state)
            {
                case "access_point_door":
                    {
                        // A door-schema state can come from a turnstile access point. The sender
                        // is matched by its Name, the name its client was created with, against
                        // nameFrom; a sender not in the tree is read as a door. The match is also
                        // made before the payload is read, so the type it is parsed into follows
                        // the child tree rather than the schema.
                        if(Childs!.OfType<IMQTTHardwareChild>().FirstOrDefault(c => c.Name == nameFrom)?.GetType()==typeof(BrivimexMQTTAccessPointTurnstile))
                        {
                            StateEvent<AccessPointTurnstileState> args =
                            new StateEvent<AccessPointTurnstileState>(nameFrom, arg.Delivery.Payload.FromJson<AccessPointTurnstileState>(), Address.ToString());
                            // The break leaves the switch, so a turnstile sender never also
                            // produces a door event.
                            await Consumer.ProcessMessage(args, parentCancellationToken);
                            break;
                        }
                        
                            StateEvent<AccessPointDoorState> doorArgs =
                           new StateEvent<AccessPointDoorState>(nameFrom, arg.Delivery.Payload.FromJson<AccessPointDoorState>(), Address.ToString());
                        await Consumer.ProcessMessage(doorArgs, parentCancellationToken);
                    }
                    break;
                // A turnstile-schema state is always read as a turnstile state, whatever child the
                // sender has in Childs.
                case "access_point_turnstile": {
                        StateEvent<AccessPointTurnstileState> args = 
                            new StateEvent<AccessPointTurnstileState>(nameFrom, arg.Delivery.Payload.FromJson<AccessPointTurnstileState>(), Address.ToString());
                        await Consumer.ProcessMessage(args, parentCancellationToken);
                    }
                    break;

                case "access_point_gateway": {
                        StateEvent<AccessPointGatewayState> args = 
                            new StateEvent<AccessPointGatewayState>(nameFrom, arg.Delivery.Payload.FromJson<AccessPointGatewayState>(), Address.ToString());
                        await Consumer.ProcessMessage(args, parentCancellationToken);
                    }
                    break;

            }


        }
        /// <summary>
        /// Each verbalized handler logs the event as JSON at trace level, wraps it with the broker
        /// Address, and forwards it to Consumer. This one is registered for territory events in
        /// InitializeListeners.
        /// </summary>
        private async Task OnTerritoryVerbalizedEvent(IDeliveryHandlerContext context, VerbalizedEvent @event)
        {
            _logger.LogTrace(Objects.BRIVIMEX_LOGGER_ID, @event.ToJsonString());
            TerritoryVerbalizedEvent sendMessage = new TerritoryVerbalizedEvent(Address, @event);
            await Consumer.ProcessMessage<TerritoryVerbalizedEvent>(sendMessage, parentCancellationToken);
        }
        /// <summary>
        /// Registered for controller events; it works the same way as the territory handler.
        /// </summary>
        private async Task OnNCVerbalizedEvent(IDeliveryHandlerContext context, VerbalizedEvent @event)
        {
            _logger.LogTrace(Objects.BRIVIMEX_LOGGER_ID, @event.ToJsonString());
            NCVerbalizedEvent sendMessage = new NCVerbalizedEvent(Address, @event);
            await Consumer.ProcessMessage<NCVerbalizedEvent>(sendMessage, parentCancellationToken);
        }
        /// <summary>
        /// Registered for access point events; it works the same way as the territory handler.
        /// </summary>
        private async Task OnAccessPointVerbalizedEvent(IDeliveryHandlerContext context, VerbalizedEvent @event)
        {
            _logger.LogTrace(Objects.BRIVIMEX_LOGGER_ID, @event.ToJsonString());
            AccessPointVerbalizedEvent sendMessage = new AccessPointVerbalizedEvent(Address, @event);
            await Consumer.ProcessMessage<AccessPointVerbalizedEvent>(sendMessage, parentCancellationToken);
        }




        /// <summary>
        /// Открыть дверь
        /// </summary>
        /// <returns>Результат операции</returns>
        public async Task<MqttResult?> OpenDoor(IUnit unit, BrivimexDirection direction, CancellationToken token)
        {
            // Finds the access point client whose Signature.Name equals the unit's acc_name
            // setting. A null return means no command was sent, either because no download has
            // finished or because no access point has that name.
            IAccessPointClient? clientR = accessPointClients.FirstOrDefault(c => c.Signature.Name == unit.Settings.Get<string>("acc_name", ""));
            if (clientR == null)
            {
                return null;
            }
            MqttResult? result = null;
            // None sends a plain open, and the two direction values open only that direction. Any
            // other value sends nothing and returns null.
            switch (direction)
            {
                case BrivimexDirection.None:
                    {
                        result = await clientR.Open(new RequestParameters() { CancellationToken = token });
                    }
                    break;

                case BrivimexDirection.Direction0:
                    {
                        result = await clientR.OpenDirection0(new RequestParameters() { CancellationToken = token });
                    }
                    break;
                case BrivimexDirection.Direction1:
                    {
                        result = await clientR.OpenDirection1(new RequestParameters() { CancellationToken = token });
                    }
                    break;

            }

            return result;
        }
        /// <summary>
        /// Открыть дверь на определенное время
        /// </summary>
        /// <returns>Результат операции</returns>
        public async Task<MqttResult?> OpenTimedDoor(IUnit unit, BrivimexDirection direction, CancellationToken token)
        {
            // Uses the same lookup as OpenDoor, with the same null result when no client matches.
            IAccessPointClient? clientR = accessPointClients.FirstOrDefault(c => c.Signature.Name == unit.Settings.Get<string>("acc_name", ""));
            if (clientR == null)
            {
                return null;
            }
            MqttResult? result = null;
            // The direction chooses between the timed variants exactly as in OpenDoor.
            switch (direction)
            {
                case BrivimexDirection.None:
                    {
                        result = await clientR.OpenTimed(new RequestParameters() { CancellationToken = token });
                    }
                    break;

                case BrivimexDirection.Direction0:
                    {
                        result = await clientR.OpenTimedDirection0(new RequestParameters() { CancellationToken = token });
                    }
                    break;
                case BrivimexDirection.Direction1:
                    {
                        result = await clientR.OpenTimedDirection1(new RequestParameters() { CancellationToken = token });
                    }
                    break;

            }
            return result;
        }
        /// <summary>
        /// Закрыть дверь
        /// </summary>
        /// <returns>Результат операции</returns>
        public async Task<MqttResult?> CloseDoor(IUnit unit, BrivimexDirection direction, CancellationToken token)
        {
            // Uses the same lookup as OpenDoor; without a match nothing is sent and null is
            // returned.
            IAccessPointClient? clientR = accessPointClients.FirstOrDefault(c => c.Signature.Name == unit.Settings.Get<string>("acc_name", ""));
            if (clientR == null)
            {
                return null;
            }
            MqttResult? result = null;
            // The direction chooses between the close variants exactly as in OpenDoor.
            switch (direction)
            {
                case BrivimexDirection.None:
                    {
                        result = await clientR.Close(new RequestParameters() { CancellationToken = token });
                    }
                    break;

                case BrivimexDirection.Direction0:
                    {
                        result = await clientR.CloseDirection0(new RequestParameters() { CancellationToken = token });
                    }
                    break;
                case BrivimexDirection.Direction1:
                    {
                        result = await clientR.CloseDirection1(new RequestParameters() { CancellationToken = token });
                    }
                    break;

            }
            return result;
        }
        /// <summary>
        /// Блокировка считывателя
        /// </summary>
        /// <returns>Результат операции</returns>
        public async Task<MqttResult?> RelativeBlock(IUnit unit, bool activate, CancellationToken token)
        {
            // Uses the same lookup as OpenDoor; without a match, null.
            IAccessPointClient? clientR = accessPointClients.FirstOrDefault(c => c.Signature.Name == unit.Settings.Get<string>("acc_name", ""));
            if (clientR == null)
            {
                return null;
            }
            MqttResult? result = null;
            // True turns the relative block on and false turns it off.
            if (activate)
                result = await clientR.OnRelativeBlock(new RequestParameters() { CancellationToken = token });
            else
                result = await clientR.OffRelativeBlock(new RequestParameters() { CancellationToken = token });

            return result;

        }
        /// <summary>
        /// Блокировка считывателя
        /// </summary>
        /// <returns>Результат операции</returns>
        public async Task<MqttResult?> AbsoluteBlock(IUnit unit, bool activate, CancellationToken token)
        {
            // Uses the same lookup as OpenDoor; without a match, null.
            IAccessPointClient? clientR = accessPointClients.FirstOrDefault(c => c.Signature.Name == unit.Settings.Get<string>("acc_name", ""));
            if (clientR == null)
            {
                return null;
            }
            MqttResult? result = null;
            // True turns the absolute block on and false turns it off.
            if (activate)
                result = await clientR.OnAbsoluteBlock(new RequestParameters() { CancellationToken = token });
            else
                result = await clientR.OffAbsoluteBlock(new RequestParameters() { CancellationToken = token });

            return result;

        }
        /// <summary>
        /// Sends EmergencyOn when activate is true and EmergencyOff otherwise, to the client found
        /// by the same acc_name lookup as OpenDoor; without a match it returns null.
        /// </summary>
        public async Task<MqttResult?> EmergencyMode(IUnit unit, bool activate, CancellationToken token)
        {
            IAccessPointClient? clientR = accessPointClients.FirstOrDefault(c => c.Signature.Name == unit.Settings.Get<string>("acc_name", ""));
            if (clientR == null)
            {
                return null;
            }
            MqttResult? result = null;
            if (activate)
                result = await clientR.EmergencyOn(new RequestParameters() { CancellationToken = token });
            else
                result = await clientR.EmergencyOff(new RequestParameters() { CancellationToken = token });

            return result;

        }
        /// <summary>
        /// Arms the guard when activate is true and disarms it otherwise, using the same acc_name
        /// lookup and the same null result as OpenDoor.
        /// </summary>
        public async Task<MqttResult?> GuardMode(IUnit unit, bool activate, CancellationToken token)
        {
            IAccessPointClient? clientR = accessPointClients.FirstOrDefault(c => c.Signature.Name == unit.Settings.Get<string>("acc_name", ""));
            if (clientR == null)
            {
                return null;
            }
            MqttResult? result = null;
            if (activate)
                result = await clientR.GuardArm(new RequestParameters() { CancellationToken = token });
            else
                result = await clientR.GuardDisarm(new RequestParameters() { CancellationToken = token });

            return result;

        }


        /// <summary>
        /// Releases the listeners first, then the per-device clients, then the shared client that
        /// created them. Because every field is set to null or cleared, a second call only clears
        /// Childs again.
        /// </summary>
        public void Dispose()
        {
            if (territoriesVerbalizedEventsListener != null)
            {
                territoriesVerbalizedEventsListener.Dispose();
                territoriesVerbalizedEventsListener = null;
            }
            if (accessPointVerbalizedEventsListener != null)
            {
                accessPointVerbalizedEventsListener.Dispose();
                accessPointVerbalizedEventsListener = null;
            }
            if (nCVerbalizedEventsListener != null)
            {
                nCVerbalizedEventsListener.Dispose();
                nCVerbalizedEventsListener = null;
            }

            // Each access point client is disposed before the list is cleared, so the command
            // methods find nothing afterwards and return null.
            foreach (IAccessPointClient accessPointClient in accessPointClients)
            {
                accessPointClient.Dispose();
            }
            foreach (INCControllerClient ncStateClient in ncsClients)
            {
                ncStateClient.Dispose();
            }

            accessPointClients.Clear();
            ncsClients.Clear();

            // Emptying Childs means accessPointStateChanged finds no turnstile and reads any later
            // door-schema state as a door.
            Childs.Clear();

            if (brivimexClient != null)
                brivimexClient.Dispose();


            // After this IsConnected is false and ApiClient is null; a later Connect would create
            // a fresh client.
            brivimexClient = null;
        }
    }
}
