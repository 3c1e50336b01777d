/*
 * Base class for device drivers that keeps one DeviceContainer per activated uid and does its real
 * work by sending MediatR requests. Activate builds a container through the mediator, points its
 * TreeBase root at the shared EventConsumer channel and starts a single event loop on the first
 * call. The loop reads messages from that channel: object changes go through ChangeTree, state
 * messages are turned into IStates and written to the data bus, and anything else goes to the
 * derived class's Send. Configuration calls take the container's GetControl handle before they
 * change the tree, then write unit statuses recursively to Bus. Bus is assigned in Activate, so
 * calls that write to it need an earlier Activate.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

using MediatR;

using dralaria.driver.adapter.poco;
using dralaria.driver.adapter.requests;
using dralaria.primitives;
using dralaria.primitives.dto;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using SharpUtils;
using Unit = dralaria.primitives.dto.meta.Unit;
using State = dralaria.primitives.dto.meta.State;

namespace dralaria.driver.adapter.abstractions
{
    public abstract class DeviceAdapter : IDeviceController
    {
        /// <summary>
        /// Created once per adapter instance and only used to identify it in the Dispose log entry.
        /// </summary>
        public Guid ServiceUid { get; } = Guid.NewGuid();
        private bool _isDesposed = false;
        /// <summary>
        /// Holds the task returned by onEvent. Activate assigns it with ??=, so only one loop runs
        /// however many devices are activated.
        /// </summary>
        private Task? _eventLoop = null;
        /// <summary>
        /// The only reader is onEvent. Roots (through Sender), ChangeTree and createUnits write
        /// here. Because the channel is unbounded, writers never wait for the loop.
        /// </summary>
        protected Channel<DRAREREX.Misc.Msg> EventConsumer = Channel.CreateUnbounded<DRAREREX.Misc.Msg>();
        /// <summary>
        /// Keyed by the activation uid. Lookups by any other uid compare DeviceContainer.Equals
        /// against the string instead of using the key.
        /// </summary>
        protected readonly IDictionary<string, DeviceContainer> Devices = new ConcurrentDictionary<string, DeviceContainer>();
        /// <summary>
        /// Created lazily by the first Activate and cancelled by Dispose.
        /// </summary>
        public CancellationTokenSource? CancelationSource = null;

        public abstract string AsmName { get; }
        public IEnumerable<string> Uids => Devices.Keys;
        public abstract string Brand { get; }
        public abstract string Model { get; }
        public abstract string ServiceOwner { get; }

        protected ILogger Logger { get; }
        protected IMediator Mediatr { get; }
        protected IStringLocalizer Localizer { get; }

        /// <summary>
        /// Null until Activate runs. Every activation overwrites it, so all devices share the last
        /// bus passed in.
        /// </summary>
        protected IDataBus<IIxrarenModel>? Bus { get; private set; }
        protected IDriverContext Context { get; }

        public string Version => "1.0.0";

        protected DeviceAdapter(ILogger logger,
                                IMediator mediatr,
                                IStringLocalizer stringLocalizer,
                                IDriverContext context)
        {
            Logger = logger;
            Mediatr = mediatr;
            Localizer = stringLocalizer;
            Context = context;
        }


        /// <summary>
        /// Hook for derived classes. Dispose calls it once, before the base cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public void Dispose()
        {

            // A second Dispose returns here, so the channel is not completed twice.
            if (_isDesposed)
            {
                return;
            }
            _isDesposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
            // Builds a string with a leading space, for example " a b" for keys a and b. With no
            // devices it stays empty and the log entry is skipped.
            var uids = Uids.Aggregate("", (x, y) => x + " " + y);
            if(uids.Length > 0)
            {
                Logger.LogDebug("{ ServiceOwner } { uids } { ServiceUid } is disposing", AsmName, uids, ServiceUid);
            }
            // ConcurrentDictionary.Values returns a snapshot, so removing entries inside the loop
            // does not break enumeration. Containers whose Root is not a TreeBase stay in Devices.
            foreach (var container in Devices.Values)
            {
                if (container.Root is TreeBase t)
                {
                    Devices.Remove(container.Uid);
                    t.Release();
                }
            }
            (Bus as IDisposable)?.Dispose();
            // Completing the writer ends ReadAllAsync in onEvent once the queue is drained. The
            // cancel then also stops a loop that is waiting.
            EventConsumer.Writer.Complete();
            CancelationSource?.Cancel();
        }

        /// <summary>
        /// Receives every loop message whose Action is not an object change or a state change.
        /// </summary>
        protected abstract Task Send(DRAREREX.Misc.Msg model);


        /// <summary>
        /// Runs until the channel completes or the shared token is cancelled.
        /// </summary>
        private async Task onEvent(CancellationToken token)
        {
            await foreach (var msg in EventConsumer.Reader.ReadAllAsync(token))
            {
                // The try is inside the loop, so a failing message is only logged and the next one
                // is still read.
                try
                {
                switch (msg.Action)
                {
                    case "CREATE_OBJECT":
                    case "DELETE_OBJECT":
                    case "UPDATE_OBJECT":
                        {
                            // Finds the container by DeviceContainer.Equals against msg.Uid. With
                            // no match this is the Value of a default pair, so ChangeTree receives
                            // null.
                            var container = Devices.FirstOrDefault(x => x.Value.Equals(msg.Uid)).Value;
                            await ChangeTree(msg, container, token);
                            break;
                        }
                    case "SET_STATE":
                    case "SET_STATES":
                        {
                            // Picks the first TreeBase root whose own CoreId and CoreType equal
                            // the message source, or that holds a node matching the objid and
                            // objtype parameters through fn.
                            var root = Devices.Values.Select(x => x.Root as TreeBase).FirstOrDefault(x => x != null && (x.CoreId == msg.SourceId && x.CoreType == msg.SourceType || fn(x, msg) != null));
                            // No matching root means the state message is dropped without logging.
                            if (root is null) { continue; }
                            // The mediator builds the IStates from the localizer, the message and
                            // the matched root.
                            var reqStates = new RequestGeneric<(IStringLocalizer, DRAREREX.Misc.Msg, TreeBase), IStates>()
                            {
                                Poco = (Localizer, msg, root)
                            };
                            var states = await Mediatr.Send(reqStates, token);
                            // Activate sets each root's Uid to its activation uid, so this lookup
                            // finds the container that owns root.
                            await applyStates(Devices.FirstOrDefault(x => x.Value.Equals(root?.Uid ?? "")).Value, states);//send all states
                            break;
                        }
                    default:
                        Logger.LogTrace("Event from module: {msg}", msg);
                        await Send(msg);
                        break;
                }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Event {msg} is not handled", msg);
                }
            }
        }

        /// <summary>
        /// For create and update actions the objname parameter is rewritten before the request is
        /// sent. With an empty objname, objtype ZONE and objid 5, it becomes the localized
        /// OBJECT_ZONE text plus " 5". An objname of Hall becomes "Hall 5". Delete actions skip
        /// renaming.
        /// </summary>
        protected async Task ChangeTree(DRAREREX.Misc.Msg msg,
                                        DeviceContainer dc,
                                        CancellationToken token)
        {
            switch (msg.Action)
            {
                case "CREATE_OBJECT":
                case "UPDATE_OBJECT":
                    {
                        if (string.IsNullOrEmpty(msg.GetParam("objname")))
                        {
                            msg.SetParam("objname", $"{Localizer["OBJECT_" + msg.GetParam("objtype")]} {msg.GetParam("objid")}");
                        }
                        else
                        {
                            msg.SetParam("objname", msg.GetParam("objname") + " " + msg.GetParam("objid"));
                        }
                        break;
                    }
            }


            // Passing the channel writer lets the handler post follow-up messages back into the
            // event loop.
            var request = new RequestGeneric<(DeviceContainer, DRAREREX.Misc.Msg, ChannelWriter<DRAREREX.Misc.Msg>), Exception?>()
            {
                Poco = (dc, msg, EventConsumer.Writer)
            };
            // The handler reports failure by returning the exception rather than throwing it. A
            // non-null result is only logged as a warning.
            Exception? ex = await Mediatr.Send(request, token);
            if (ex is null)
            {
                Logger.LogDebug("Action with {msg} is complete", msg);
            }
            else
            {
                Logger.LogWarning("Action with {msg} is not complete {ex}", msg, ex);
            }
        }

        /// <summary>
        /// Incoming states are grouped by unit uid. For each unit, every current state missing from
        /// its group is first written to Bus as inactive with level None, and then each incoming
        /// state is applied. For example, a node holding A and B that receives B and C writes A as
        /// inactive, then applies B and C.
        /// </summary>
        private async Task applyStates(DeviceContainer container, IStates states)
        {
            Logger.LogDebug("Device {container.Uid} apply new states", container.Uid);
            var actions = states.StatesCollection.GroupBy(x => x.Uid);
            foreach (var stateValue in actions)
            {
                // A null Bus ends the whole method, not just this group.
                if (Bus is null)
                {
                    return;
                }
                var node = container.Root.GetNode(stateValue.Key);
                // An unknown unit uid skips only its own group.
                if (node is null)
                {
                    continue;
                }
                // ExceptBy compares only the State value. That means a state that is present again
                // with a different level does not count as old.
                var oldState = node.ListCurrentStates.StatesCollection
                                                                      .ExceptBy(stateValue.Select(x => x.State), x => x.State)
                                                                      .Select(state => new StateRecord(state)
                                                                      { IsActive = false, Level = AlarmLevel.None });
                foreach (var item in oldState)
                {
                    // Each cleared state is written on its own, and only when Update returns true.
                    if (node.ListCurrentStates.Update(item))
                    {
                        await Bus.Write(item, default);
                    }
                }
                foreach (var newState in stateValue)
                {
                    if (node.ListCurrentStates.Update(newState))
                    {
                        // After a changed new state, the whole current list is written, not only
                        // the changed entry.
                        await Bus.Write(node.ListCurrentStates, default);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters. Duplicate check, token source, culture, then Bus. After that the
        /// container request, the root wiring, and finally the event loop start.
        /// </summary>
        public async Task Activate(string uid,
                                   IDataBus<IIxrarenModel> db,
                                   ISettings ixrarenSettings,
                                   CancellationToken token = default)
        {
            // Activating a uid that is already present throws CoreException. Nothing is changed.
            if (Devices.ContainsKey(uid))
            {
                throw new CoreException("Device has already existed with this UID", CoreError.DeviceAlreadyExistWithThatDeviceContainer, default);
            }

            // One source is shared by all activations, so Dispose cancels the single event loop.
            CancelationSource ??= new CancellationTokenSource();
            // A missing culture throws before Bus or Devices change, but after the token source
            // has been created.
            if (Context.Culture is null)
            {
                throw new Exception();
            }
#pragma warning disable CA1416
            // The derived class decides the culture. The result becomes CurrentCulture for the
            // rest of this call.
            var _culture = SetupCulture(Context.Culture);
            //Резервируем базу для последующего использования в работе
            Bus = db;

            System.Globalization.CultureInfo.CurrentCulture = _culture;
            Logger.LogInformation("Initializing: Uid: {uid} Model: {Model} Brand: {Brand}", uid, Model, Brand);
            var request = new RequestGeneric<(string, string, string, ISettings), (DeviceContainer, DRAREREX.Misc.Msg)>()
            {
                // The first tuple item is the count before this device is added, plus one. It is
                // "1" for the first activation and "2" for the second.
                Poco = ($"{Devices.Count + 1}", uid, ServiceOwner, ixrarenSettings)
            };
            var (root, msg) = await Mediatr.Send(request, token);//Создаем обьект
            Devices[uid] = root;
            if (root.Root is TreeBase t)
            {
                // Uid is set to the activation uid and Sender to the channel writer, so the tree's
                // outgoing messages reach onEvent. The name falls back to "Brand Model" when
                // display_name is not set.
                t.Uid = uid;
                t.Sender = EventConsumer.Writer;
                t.OnMessage(msg);
                t.SetName(ixrarenSettings.Get<string>("display_name", Brand + " " + Model));
            }
            else
            {
                throw new CoreException("Error root type", CoreError.UnhandledError, default);
            }
            //Создаем таску обработки и передачи сообщений через диспатчер
            _eventLoop ??= onEvent(CancelationSource?.Token ?? CancellationToken.None);
        }

        /// <summary>
        /// The action is translated into a message by the mediator, stamped with the target node's
        /// CoreId and CoreType, and handed to that node's OnMessage. The IS_COMPLETED result is
        /// returned without waiting for any device reply.
        /// </summary>
        public async Task<IMessage> PerformAction(IAction action,
                                                        CancellationToken token = default)
        {
            Logger.LogDebug("{Model} is perfomed action {action}", Model, action);
            var container = Devices.Values.FirstOrDefault(x => x.Equals(action.Uid))?.Root;
            if (container is null)
            {
                throw new CoreException("Container is not found", CoreError.DeviceIsNotFount, default);
            }
            var unit = container.GetNode(action.Uid);
            if (unit is TreeBase tree)
            {
                var request = new RequestGeneric<IAction, DRAREREX.Misc.Msg>()
                {
                    Poco = action
                };
                var msg = await Mediatr.Send(request, token);
                msg.SourceId = tree.CoreId;
                msg.SourceType = tree.CoreType;

                tree.OnMessage(msg);
            }
            else
            {
                throw new CoreException("Unit is not found", CoreError.DeviceIsNotFount, default);
            }
            return new DRAREREX.Misc.Msg("")
            {
                Action = "IS_COMPLETED",
                Type = dralaria.primitives.poco.interfaces.messages.EventType.Info
            };
        }

        /// <summary>
        /// Finds the first node in r that is a TreeBase whose CoreId and CoreType equal the
        /// message's objid and objtype parameters. onEvent uses it to match state messages.
        /// </summary>
        internal static dralaria.primitives.poco.interfaces.IUnit? fn(TreeBase r, DRAREREX.Misc.Msg m)
            => r.GetNode(x => x is TreeBase t && t.CoreId == m.GetParam("objid") && t.CoreType == m.GetParam("objtype"));


        /// <summary>
        /// Holds the container's control handle while it creates the units, marks the root active
        /// on Bus, and then marks each new unit and its descendants active.
        /// </summary>
        public async Task CreateUnits(string ownerId,
                                      IEnumerable<IUnit> units,
                                      CancellationToken token = default)
        {
            var container = Devices.Values.FirstOrDefault(x => x.Equals(ownerId));
            if (container is null)
            {
                throw new CoreException("Device isn't found", CoreError.BadNodeUid, default);
            }
            // Each configuration call passes the same 2000 value and a ConfigurationChanging
            // exception to GetControl. The using keeps the handle until the method ends.
            using var blocker = await container.GetControl(2000, new CoreException("Configuration is changing", CoreError.ConfigurationChanging, default));
            await createUnits(container, units, token);//Insert models for first level

            await Bus.Write(container.Root.CreateStatus(true), token);
            foreach (var unit in units)
            {
                await setupStatus(unit, true, token);
            }
        }

        /// <summary>
        /// Units are created one at a time, each through its own mediator request.
        /// </summary>
        private async Task createUnits(DeviceContainer container,
                                       IEnumerable<IUnit> units,
                                       CancellationToken token = default)
        {
            foreach (var unit in units)
            {
                var request = new RequestGeneric<(DeviceContainer, IUnit, ChannelWriter<DRAREREX.Misc.Msg>), object?>
                {
                    Poco = (container, unit, EventConsumer.Writer)
                };
                await Mediatr.Send(request, token);
            }
        }

        public async Task DeleteUnit(string uid,
                                     CancellationToken token = default)
        {
            // Yielding first makes the rest of the method run after DeleteUnit has already
            // returned a task to its caller.
            await Task.Yield();
            var device = Devices.FirstOrDefault(x => x.Value.Equals(uid));
            using var blocker = await device.Value.GetControl(2000, new CoreException("Configuration is changing", CoreError.ConfigurationChanging, default));
            await deleteUnit(uid, device, token);
        }

        /// <summary>
        /// A uid equal to the container key removes and releases the whole root. Any other uid is
        /// looked up as a descendant, which is deleted and detached from its parent. Either way the
        /// removed subtree is then marked inactive on Bus. Containers whose Root is not a TreeBase
        /// are left unchanged.
        /// </summary>
        private async Task deleteUnit(string uid,
                                      KeyValuePair<string, DeviceContainer> device,
                                      CancellationToken token = default)
        {
            if (device.Value.Root is TreeBase rt)
            {
                // Because of short-circuit evaluation, Remove runs only when the key matches. If
                // the entry is already gone, the uid falls through to the child branch.
                if (device.Key == uid && Devices.Remove(uid))
                {
                    Logger.LogInformation("Destroy root {uid}", uid);
                    rt.Release();
                    await setupStatus(rt, false, token);
                }
                else
                {
                    var child = rt.FindFirstChild<TreeBase>(x => x.Uid == uid)!;
                    var parent = child._parent;
                    child.onDelete();
                    parent.RemoveChild(child.Uid);
                    await setupStatus(child, false, token);
                }
            }
        }


        /// <summary>
        /// The container is found by Equals against id, and the node inside it by GetNode(id).
        /// </summary>
        public async Task ApplySettings(string id,
                                        ISettings settings,
                                        CancellationToken token = default)
        {
            Logger.LogDebug("Setup new settings {id}", id);
            var device = Devices.Values.FirstOrDefault(x => x.Equals(id));
            if (device is null)
            {
                throw new CoreException("Device isn't found", CoreError.BadNodeUid, default);
            }
            using var blocker = await device.GetControl(2000, new CoreException("Configuration is changing", CoreError.ConfigurationChanging, default));

            var node = device.Root.GetNode(id);
            if (node is null)
            {
                Logger.LogError("{Model} {Brand}: Applying settings to a non-existent unit", Model, Brand);
                // A missing unit is logged and the call returns without throwing.
                return;
            }

            await applySettings(node, settings, token);

        }

        /// <summary>
        /// The mediator receives the node's current settings and the new settings and returns a
        /// message. That message is stamped with the node's source ids and delivered through
        /// OnMessage, so the settings change goes through the same path as device messages.
        /// </summary>
        private async Task applySettings(IUnit node,
                                         ISettings settings,
                                         CancellationToken token)
        {

            var request = new RequestGeneric<(ISettings, ISettings), DRAREREX.Misc.Msg>()
            {
                Poco = (node.Settings, settings)
            };
            var msg = await Mediatr.Send(request, token);
            if (node is TreeBase t)
            {
                msg.SourceId = t.CoreId;
                msg.SourceType = t.CoreType;
                t.OnMessage(msg);
            }
            else
            {
                throw new CoreException("Unexpected model, expect treebase", CoreError.UnexpectedType, default);
            }
        }

        /// <summary>
        /// Hands the bus to the mediator. It throws DbBusIsNull when no Activate has assigned Bus
        /// yet.
        /// </summary>
        public virtual async ValueTask PostInitialize(string uid,
                                                      CancellationToken token)
        {
            await Mediatr.Send(new RequestGeneric<IDataBus<IIxrarenModel>, bool>()
            {
                Poco = Bus ?? throw new CoreException("Bus cannot be null", CoreError.DbBusIsNull, default)
            });
        }

        /// <summary>
        /// The "enabled" parameter is removed, and every direct child is deleted under the
        /// container's control handle. LoadConfig is then called, and a single pair with an empty
        /// uid and the full Unit of the node is yielded. Because this is an iterator, the handle
        /// stays held across the yield, and the settings and status steps run only if the consumer
        /// keeps enumerating.
        /// </summary>
        async IAsyncEnumerable<(string uid, Unit unit)> IDeviceController.DownloadConfiguration(string uid,
                                                                                                CancellationToken token)
        {
            var node = getNode(uid);
            if (node is TreeBase t && t.DrarerexParams.ContainsParam("enabled"))
            {
                t.DrarerexParams.RemoveParam("enabled");
            }
            var device = Devices.FirstOrDefault(x => x.Value.Equals(uid));
            using var blocker = await device.Value.GetControl(2000, new CoreException("Configuration is changing", CoreError.ConfigurationChanging, default));

            foreach (var uido in node.GetChildren().Select(x => x.Uid))
            {
                await deleteUnit(uido, device, token);
            }

            var (_, units) = await LoadConfig(uid, token);

            yield return ("", await Mediatr.Send(new GenericRequest<IUnit, string, bool, Unit>(node, AsmName, true), token));

            foreach (var child in node.GetNodes())
            {
                //init settings
                await applySettings(child, new IxrarenSettings<object>(), token);
            }
            //init status for object anf childrent
            await setupStatus(node, true, token);
        }

        /// <summary>
        /// Builds the Unit with the flag false, while DownloadConfiguration passes true.
        /// </summary>
        public async ValueTask<Unit> GetElement(string uid, CancellationToken token = default)
            => await Mediatr.Send(new GenericRequest<IUnit, string, bool, Unit>(getNode(uid), AsmName, false), token);

        /// <summary>
        /// If uid is the container root's own uid, the root itself is returned. An unknown
        /// container throws Exception, and an unknown node inside a known container throws
        /// InvalidOperationException.
        /// </summary>
        private IUnit getNode(string uid)
        {
            var item = Devices.Values.FirstOrDefault(x => x.Equals(uid));
            if (item is null)
            {
                throw new Exception();
            }
            //Если запрашиваем данные по UID рута, просто возвращаем весь Репозиторий
            var node = item.Root.Uid == uid ? item.Root : item.Root.GetNode(uid);
            if (node is null)
            {
                throw new InvalidOperationException();
            }
            return node;
        }

        /// <summary>
        /// Searches containers in the dictionary's enumeration order and returns the Unit for the
        /// first match. It returns null if nothing matches.
        /// </summary>
        public async ValueTask<Unit?> GetElement(Predicate<IUnit> predicate, CancellationToken token = default)
        {
            foreach (var cont in Devices.Values)
            {
                if (cont is null)
                {
                    continue;
                }
                var item = cont.Root.GetNode(predicate);
                if (item is not null)
                {
                    return await Mediatr.Send(new GenericRequest<IUnit, string, bool, Unit>(item, AsmName, false), token);
                }
            }
            return null;
        }

        public async ValueTask<Unit[]> GetElementFactories(string uid, CancellationToken token = default)
            => await Mediatr.Send(new GenericRequest<IUnit, string, Unit[]>(getNode(uid), AsmName), token);


        /// <summary>
        /// Only active states are returned, and each AlarmLevel is cast to int for Type.
        /// </summary>
        public async ValueTask<State[]> GetCurrentStates(string uid, CancellationToken token = default)
        {
            await Task.Yield();
            return getNode(uid).ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => new State { Id = x.State, Name = x.FriendlyName, Type = (int)x.Level }).ToArray();
        }


        #region Unused methods

        public IAsyncEnumerable<ConfigProgress> UploadConfiguration(string uid, CancellationToken token)
        {
            throw new NotSupportedException();
        }

        #endregion


        /// <summary>
        /// Depth first. The node's own status is written before those of its children.
        /// </summary>
        private async ValueTask setupStatus(IUnit child, bool isActive, CancellationToken token)
        {
            await Bus.Write(child.CreateStatus(isActive), token);
            foreach (var unit in child.GetChildren())
            {
                await setupStatus(unit, isActive, token);
            }
        }

        /// <summary>
        /// Called by DownloadConfiguration after the old children have been deleted.
        /// </summary>
        public abstract Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = default);
        /// <summary>
        /// Called once per Activate with Context.Culture. The returned culture becomes
        /// CurrentCulture.
        /// </summary>
        protected abstract CultureInfo SetupCulture(CultureInfo culture);
    }
}
