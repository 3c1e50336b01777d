/*
 * Hosts one or more device trees, each held in a DeviceContainer, and connects them to the core
 * through MediatR requests and a data bus. Tree nodes and request handlers write device messages
 * into the bounded EventConsumer channel. A single read loop, started in the constructor,
 * dispatches each message by its Action: object changes go to ChangeTree, state changes are
 * computed by a request and applied by applyStates, loopback markers wake waiters, and anything
 * else is forwarded by Send. Bus is assigned only by the first Activate, and until then state and
 * status writes are skipped. Calls that change configuration take the container's control lock
 * with a 2000 ms timeout.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using AutoMapper;
using DRAREREX.Misc;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SharpUtils;
using dralaria.driver.adapter.attributes;
using dralaria.driver.adapter.extensions;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.driver.adapter.requests;
using dralaria.driver.adapter.services;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.dto;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Event = dralaria.primitives.dto.meta.Event;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.driver.adapter.abstractions;

public abstract class DeviceAdapter : IDeviceController
{
    // Variables for loopback messages
    ConcurrentDictionary<string, TaskCompletionSource> _loopbackTasks = new();
    
    /// <summary>
    /// A new value is generated for each adapter instance; Dispose puts it in its log line.
    /// </summary>
    public Guid ServiceUid { get; } = Guid.NewGuid();
    
    /// <summary>
    /// Bounded to 1000 messages. When it is full, WriteAsync waits until the read loop drains it.
    /// The same writer is given to trees (Sender) and to request handlers, so all device traffic is
    /// processed in one sequential loop.
    /// </summary>
    protected Channel<Msg> EventConsumer = Channel.CreateBounded<Msg>(1000);
    /// <summary>
    /// Cancels the read loop; Dispose cancels it and then disposes it.
    /// </summary>
    private CancellationTokenSource _source = new CancellationTokenSource();
    private readonly IAdapterServices _services;
    private bool _isDisposed;
    /// <summary>
    /// Keys are the uids passed to Activate. Most lookups call the container's Equals with a uid
    /// string instead of indexing by key. The caller then searches that container's root for the
    /// same uid, so the uid may name a unit below the root.
    /// </summary>
    protected readonly IDictionary<string, DeviceContainer> Devices = new ConcurrentDictionary<string, DeviceContainer>();

    /// <summary>
    /// Read from the base constructor to create Meta, so the override must not depend on state set
    /// in a derived constructor body.
    /// </summary>
    public abstract string AsmName { get; }
    public abstract string Brand { get; }
    public abstract string Model { get; }
    public abstract string ServiceOwner { get; }

    /// <summary>
    /// DownloadConfiguration calls this and discards the result. If it throws, the cloned children
    /// are recreated through CoreApi.
    /// </summary>
    public abstract Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = default);

    public IEnumerable<string> Uids => Devices.Keys;

    public string Version => "1.0.0";

    // Адаптерские сервисы
    protected IDriverContext Context => _services.Context;
    private IStringLocalizer AdapterLocalizer => _services.AdapterLocalizer;
    protected IStringLocalizer Localizer => _services.Localizer;
    protected ILogger Logger => _services.Logger;
    protected IMediator Mediatr => _services.Mediator;
    protected ICoreApi CoreApi => _services.CoreApi;
    protected IMetaProvider Meta { get; }
    /// <summary>
    /// Assigned only with ??= in Activate, so it keeps the first bus it receives.
    /// </summary>
    protected IDataBus<IIxrarenModel> Bus { get; private set; }

    protected DeviceAdapter(IAdapterServices services)
    {
        _services = services;
        // Meta is created before the read loop starts because Send and the state request both read
        // it.
        Meta = services.MetaProviderFactory.Create(AsmName);
        
        adaptResources();
        // Started without await so the read loop runs for the adapter's whole life; a handler's
        // exception is logged inside the loop, so later events are still processed.
        onEvent(_source.Token);
    }
    
    private void adaptResources()
    {
        // Reads the concrete type's AdapterResourcesAttribute and takes the static non-public
        // resourceMan field of its resources class, which is the cached ResourceManager in
        // generated resx classes. If the attribute or the field is absent, nothing is replaced.
        var resxField = GetType().GetCustomAttribute<AdapterResourcesAttribute>()
            ?.ResourcesType
            ?.GetField("resourceMan", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        // Replacing the cached manager makes the resource class's properties resolve their strings
        // through Localizer.
        resxField?.SetValue(null, new ResxResourceManager(Localizer));
    }

    /// <summary>
    /// Hook for derived classes. Dispose calls it after the containers are disposed and before the
    /// bus is disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing) { }

    protected virtual async Task Send(Msg model)
    {
        // The friendly name is the name of the metadata event whose Id equals Action for this
        // SourceType. If no metadata node comes back, the name falls back to an empty string.
        var ev = await Meta.GetNode(model.SourceType, CancellationToken.None);
        model.FriendlyName = ev
            ?.Events
            ?.FirstOrDefault(ev => ev.Id == model.Action)
            .Name ?? String.Empty;
        
        // Отправляем полученные данные через шину в core.RT
        // Посылаем событие в RT
        model.Type = EventType.Momentary;
        await Bus.Write(model);
    }

    public void Dispose()
    {
        // A second call returns at once.
        if (!_isDisposed)
            _isDisposed = true;
        else
            return;
        
        // Joins the uids with a leading space each; for example, "a" and "b" give " a b". The line
        // is logged only when at least one device exists.
        var uids = Uids.Aggregate("", (x, y) => x + " " + y);
        if (uids.Length > 0)
            Logger.LogDebug(message: "{ AsmName } { uids } { ServiceUid } is disposing", 
                AsmName, uids, ServiceUid);
        
        foreach (var device in Devices.Values)
        {
            device.Dispose();
            // Only containers whose root is a TreeBase are removed from Devices and have their
            // tree released.
            if (device.Root is TreeBase tb)
            {
                Devices.Remove(device.Uid);
                tb.Release();
            }
        }

        // The order is: derived cleanup, then the bus, then completing the writer (which ends
        // ReadAllAsync), then cancelling the token.
        Dispose(true);
        Bus?.Dispose();
        EventConsumer.Writer.Complete();
        
        _source.Cancel();
        _source.Dispose();
    }

    /// <summary>
    /// Messages are handled one at a time, so a slow handler delays every later message. An
    /// exception is logged for its message only, and the loop ends when the channel completes or
    /// the token is cancelled.
    /// </summary>
    private async Task onEvent(CancellationToken token)
    {
        await foreach (var msg in EventConsumer.Reader.ReadAllAsync(token))
        {
            try
            {
            switch (msg.Action)
            {
                case "CREATE_OBJECT":
                case "DELETE_OBJECT":
                case "UPDATE_OBJECT":
                    // Unit owner
                    var dc = Devices
                        .FirstOrDefault(x => x.Value.Equals(msg.Uid))
                        .Value;
                    await ChangeTree(msg, dc, token);
                    break;
                
                case "SET_STATE":
                case "SET_STATES":
                    // Takes the first tree root whose own CoreId and CoreType match the message
                    // source, or which contains a node matching the objid and objtype parameters.
                    var root = Devices
                        .Select(x => x.Value.Root as TreeBase) // Преобразуем в TreeBase
                        .FirstOrDefault(x => x != null && 
                                             ((x.CoreId == msg.SourceId && x.CoreType == msg.SourceType) || GetNode(x, msg) is not null));
                    
                    // A state message that matches no tree is dropped without logging.
                    if (root == null) 
                        continue;

                    // Запрос нового состояния для всех узлов в дереве
                    var req = new RequestGeneric<(IMetaProvider, Msg, TreeBase), IStates>
                    {
                        Poco = (Meta, msg, root),
                    };
                    // Обработка сообщения об изменении состояния
                    var states = await Mediatr.Send(req, token);
                    // The container is looked up again by the chosen root's uid so that the new
                    // states land in that container's tree.
                    await applyStates(Devices.FirstOrDefault(x => x.Value.Equals(root?.Uid ?? "")).Value, states);
                    break;
                
                // обработка ответа
                case "LOOPBACK" when _loopbackTasks.TryGetValue(msg.SourceId, out var completion):
                    completion.TrySetResult();
                    continue;
                
                default:
                    Logger.LogTrace(message: "Event from module: {msg}", msg);
                    await Send(msg);
                    break;
            }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Event {msg} handling failed", msg);
            }
        }
    }

    /// <summary>
    /// Matches TreeBase nodes whose CoreId and CoreType equal the message's objid and objtype
    /// parameters.
    /// </summary>
    internal static IUnit? GetNode(TreeBase root, Msg msg)
    {
        return root.GetNode(x => x is TreeBase tb &&
                                 tb.CoreId == msg.GetParam(Msg.ParamDescriptionMsg.objid.ToString()) &&
                                 tb.CoreType == msg.GetParam(Msg.ParamDescriptionMsg.objtype.ToString()));
    }
    
    /// <summary>
    /// For create and update, objname is rewritten to "name objid". The name comes from the
    /// message, or, when it is empty, from the metadata DisplayName of objtype. For example, an
    /// empty name, DisplayName "Sensor" and objid "7" give "Sensor 7". Delete skips this step.
    /// </summary>
    protected async Task ChangeTree(Msg msg, DeviceContainer dc, CancellationToken token)
    {
        switch (msg.Action)
        {
            case "CREATE_OBJECT":
            case "UPDATE_OBJECT":
                var objName = msg.GetParam(Msg.ParamDescriptionMsg.objname.ToString());
                if (string.IsNullOrEmpty(objName))
                {
                    objName = (await Meta.GetNode(msg.GetParam(Msg.ParamDescriptionMsg.objtype.ToString()), token))?.DisplayName;
                }
                msg.SetParam(Msg.ParamDescriptionMsg.objname.ToString(),
                            $"{objName} {msg.GetParam(Msg.ParamDescriptionMsg.objid.ToString())}");
                break;
        }
        var req = new RequestGeneric<(DeviceContainer, Msg, ChannelWriter<Msg>), Exception>
        {
            Poco = (dc, msg, EventConsumer.Writer),
        };
        // The handler returns the failure as an Exception or null instead of throwing, so a failed
        // change is only logged as a warning.
        var ex = await Mediatr.Send(req, token);
        if (ex is null)
            Logger.LogDebug(message: "Action with {msg} is complete", msg);
        else
            Logger.LogWarning(message: "Action with {msg} is not complete {ex}", msg, ex);
    }
    
    /// <summary>
    /// States are grouped by unit uid, and each group is applied to the matching unit in the
    /// container's tree. For example, if a unit holds A and B and the group brings B and C, A is
    /// cleared to inactive with level NONE, then B and C are updated. The unit's full list goes to
    /// the bus only if some Update reported a change.
    /// </summary>
    private async Task applyStates(DeviceContainer container, IStates states)
    {
        Logger.LogDebug(message: "Device {container.Uid} apply new states", container.Uid); 
        var grouping = states.StatesCollection.GroupBy(x => x.Uid);
        foreach (var group in grouping)
        {
            // A missing bus returns from the whole method; a missing unit skips only its own
            // group.
            if (Bus == null) return;
            var unit = container.Root.GetNode(group.Key);
            if (unit is null) continue;
            
            var changedExcept = unit.ListCurrentStates.StatesCollection
                .ExceptBy(group.Select(x => x.State), x => x.State)
                .Select(state => new StateRecord(state){IsActive = false, Level = AlarmLevel.NONE});

            var controlGroup = false;
            foreach (var item in changedExcept)
                // на случай если обновление пришло раньше списка состояний
                controlGroup |= unit.ListCurrentStates.Update(item);

            foreach (IState state in group)
                controlGroup |= unit.ListCurrentStates.Update(state);

            if (controlGroup)
                await Bus.Write(unit.ListCurrentStates);
        }
    }
    
    // IService ----

    public async Task Activate(string uid, IDataBus<IIxrarenModel> db, ISettings ixrarenSettings, CancellationToken token = default)
    {
        // A uid can be activated only once, until it is removed.
        if (Devices.ContainsKey(uid))
            throw new CoreException("Device has already existed with this UID", CoreError.DeviceExists);

        if (Context.Culture == null) 
            throw new Exception("Culture is null");
        var culture = SetupCulture(Context.Culture);
        
        // A later Activate with a different bus keeps the first one for adapter-wide writes. Only
        // its own status write at the end uses the db passed in.
        Bus ??= db;
        // следовательно при переконфигурации этот код не выполнится
        
        CultureInfo.CurrentCulture = culture;
        Logger.LogInformation("Initializing: Uid: {uid} Model: {Model} Brand: {Brand}", uid, Model, Brand);
        
        // Создаём контейнер с драйвером
        // ------------------------------
        var objId = ixrarenSettings.Get("objid", $"{Devices.Count + 1}"); // Device serial number (DSN)
        var req = new RequestGeneric<(string, string, string, ISettings), (DeviceContainer, Msg)> // Result type
        {
            Poco = (objId, uid, ServiceOwner, ixrarenSettings)
        };
        var (dc, msg) = await Mediatr.Send(req, token);
        // The container is registered before the root type is checked, so it stays in Devices when
        // the throw below happens.
        Devices[uid] = dc;
        
        if (dc.Root is TreeBase tb)
        {
            // Giving the tree its uid and the channel writer routes its outgoing messages into the
            // read loop. It is then handed the initial message from the creation request.
            tb.Uid = uid;
            tb.Sender = EventConsumer.Writer;
            tb.OnMessage(msg);
            
            // Имя экземпляра устройства можно получить из настроек устройства
            tb.Name = ixrarenSettings.Get("display_name", Brand + " " + Model);

            await db.Write(dc.Root.CreateStatus(true), token); // шина БД
        }
        else
        {
            throw new CoreException("Error root type");
        }
    }

    /// <summary>
    /// Converts the action into a Msg through a handler, stamps it with the target unit's core id
    /// and type, and delivers it to that unit. Returns a separate Technical SYS_INFO message whose
    /// param0 is the localized cmd_sent_fmt text. This method does not write the returned message
    /// to the bus.
    /// </summary>
    public async Task<IMessage> PerformAction(IAction action, CancellationToken token = default)
    {
        Logger.LogDebug(message: "{Model} is performed action {action}", Model, action);
        
        var r = Devices.Values
            .FirstOrDefault(x => x.Equals(action.Uid))
            ?.Root;

        if (r == null)
            throw new CoreException("Container is not found", CoreError.UnitsNotFound);
        
        var unit = r.GetNode(action.Uid);
        if (unit is not TreeBase tree) // На всякий случай проверяем тип объекта
            throw new CoreException("Unit is not found", CoreError.UnitsNotFound);
        
        var req = new RequestGeneric<IAction, Msg> { Poco = action };
        var msg = await Mediatr.Send(req, token);
        msg.SourceId = tree.CoreId;
        msg.SourceType = tree.CoreType;
        tree.OnMessage(msg);
        
        var sys = new Msg(string.Empty)
        {
            SourceType = tree.CoreType,
            SourceId = tree.CoreId,
            Action = "SYS_INFO",
            SourceObject = (tree.Uid, tree.InternalType),
            Type = EventType.Technical,
            UnitName = tree.Name,
            FriendlyName = tree.Name
        };
        // The action is named by the metadata action whose Id matches, or by action.Id when that
        // name is null.
        var actionName = (await Meta.GetNode(tree.CoreType, token))
            .Actions.FirstOrDefault(e => e.Id == action.Id)
            .Name ?? action.Id;
        sys.SetParam(Msg.ParamDescriptionMsg.param0.ToString(),
            string.Format(AdapterLocalizer["cmd_sent_fmt"], actionName));
        return sys;
    }
    
    public async Task CreateUnits(string ownerId, IEnumerable<IUnit> units, CancellationToken token = default)
    {
        var container = Devices.Values.FirstOrDefault(x => x.Equals(ownerId));
        if (container == null) 
            throw new CoreException("Device isn't found", CoreError.DeviceNotFound);

        // The lock is held until the method returns, so it also covers the status writes below. If
        // it is not obtained within 2000 ms, the given DeviceLocked exception is used.
        using var blocker = await container.GetControl(timeout: 2000, new CoreException("Configuration is changing", CoreError.DeviceLocked));
        await createUnits(container, units, token);

        // units is enumerated twice, once to create and once to announce, so a lazily built
        // sequence is evaluated again.
        foreach (var unit in units)
            await setNodeActive(unit, token);
    }

    /// <summary>
    /// Each unit is sent in order together with the channel writer, and the handler's result is
    /// ignored.
    /// </summary>
    private async Task createUnits(DeviceContainer container, IEnumerable<IUnit> units, CancellationToken token = default)
    {
        foreach (var unit in units)
        {
            var req = new RequestGeneric<(DeviceContainer, IUnit, ChannelWriter<Msg>), object>
            {
                Poco = (container, unit, EventConsumer.Writer),
            };
            await Mediatr.Send(req, token);
        }
    }

    public async Task DeleteUnit(string uid, CancellationToken token = default)
    {
        // Makes the rest of the method run after control has returned to the caller.
        await Task.Yield();
        
        KeyValuePair<string, DeviceContainer> device = Devices.FirstOrDefault(x => x.Value.Equals(uid));
        using var blocker = await device.Value.GetControl(timeout: 2000, 
            new CoreException("Configuration is changing", CoreError.DeviceLocked));
        await deleteUnit(uid, device, token);
    }

    /// <summary>
    /// A uid equal to the container key removes the whole device: its tree is released, statuses
    /// are marked inactive, its cancellation source is cancelled and it is disposed. Any other uid
    /// is treated as a nested unit, which is found recursively, notified with onDelete, detached
    /// from its parent and then marked inactive.
    /// </summary>
    private async Task deleteUnit(string uid, KeyValuePair<string, DeviceContainer> device, 
        CancellationToken token = default)
    {
        if (device.Value.Root is TreeBase tb)
        {
            // Remove succeeds only once per key, so a key that is already gone falls through to
            // the nested-unit branch.
            if (device.Key == uid && Devices.Remove(uid))
            {
                Logger.LogInformation("Destroy root {uid}", uid);
                tb.Release();
                await setNodeInactive(tb, token);

                device.Value.CancellationSource.Cancel();
                device.Value.Dispose();
            }
            else
            {
                var rm = tb.FindFirstChild<TreeBase>(x => x.Uid == uid, true);
                var rmParent = rm._parent;
                
                rm.onDelete();
                rmParent.RemoveChild(rm.Uid);
                await setNodeInactive(rm, token);
            }
        } 
    }
    
    public async Task ApplySettings(string id, ISettings settings, CancellationToken token = default)
    {
        Logger.LogDebug(message: "Setup new settings {id}", id);
        var device = Devices.Values.FirstOrDefault(x => x.Equals(id));
        if (device == null) 
            throw new CoreException("Device isn't found", CoreError.DeviceNotFound);
        using var blocker = await device.GetControl(timeout: 2000, 
            new CoreException("Configuration is changing", CoreError.DeviceLocked));
        var node = device.Root.GetNode(id);
        // A missing unit is logged and ignored rather than thrown.
        if (node == null)
        {
            Logger.LogError(message: "{Model} {Brand}: Applying settings to a non-existent unit", 
                Model, Brand);
            return;
        }
        await applySettings(node, settings, token);
    }

    /// <summary>
    /// Применение настроек к узлу 
    /// </summary>
    /// <param name="node">Текущий узел (в рантайме)</param>
    /// <param name="settings">Новые настройки узла</param>
    /// <param name="token"></param>
    protected virtual async Task applySettings(IUnit node, ISettings settings, CancellationToken token)
    {
        // The handler receives the current and the new settings and returns a Msg. That message is
        // stamped with the node's core id and type and delivered to the node; nodes that are not
        // TreeBase throw InvalidModel.
        var req = new RequestGeneric<(ISettings, ISettings), Msg> 
        {
            Poco = (node.Settings, settings)
        };
        var msg = await Mediatr.Send(req, token);
        if (node is TreeBase treeBase)
        {
            msg.SourceId = treeBase.CoreId;
            msg.SourceType = treeBase.CoreType;
            treeBase.OnMessage(msg);
        }
        else
        {
            throw new CoreException("Unexpected model, expect treebase", CoreError.InvalidModel);
        }
    }

    #region Configuration

    protected virtual CultureInfo SetupCulture(CultureInfo culture)
    {
        Logger.LogInformation($"Module is asked for {culture}");
        var t = Meta.GetNode(CancellationToken.None);
        // Blocks synchronously on the metadata task.
        var meta = t.Result; 
        // Matches either the full name or the two-letter code. For example, "ru-RU" is accepted if
        // the module lists "ru-RU" or "ru".
        var c = meta.Culture.FirstOrDefault(c => c == culture.Name || c == culture.TwoLetterISOLanguageName);
        if (string.IsNullOrWhiteSpace(c))
        {
            // An unsupported culture becomes "en" when listed, otherwise the first listed culture;
            // a request for "de-DE" against ["ru","en"] yields "en".
            c = meta.Culture.Contains("en")? "en": meta.Culture.First();
            Logger.LogWarning($"Not supported culture {culture}. Replacing with {c}");
        }
        return CultureInfo.GetCultureInfo(c);
    }

    /// <summary>
    /// Actions after deserializing, if implemented it will be activated before PostInitialize
    /// </summary>
    /// <param name="treeBase"></param>
    /// <param name="token"></param>
    protected virtual ValueTask PostInitialize(TreeBase treeBase, CancellationToken token)
    {
        return ValueTask.CompletedTask;
    }
    
    /// <summary>
    /// Resets the container and runs the hook with the container's own token rather than the
    /// caller's. Throws DeviceNotFound when the uid has no container or the root is not a TreeBase.
    /// </summary>
    public async ValueTask PostInitialize(string uid, CancellationToken token = default)
    {
        var container = GetDevice(uid);
        if (container != null && container.Root is TreeBase root)
        {
            container.Reset();
            await PostInitialize(root, container.CancellationSource.Token);
            return;
        }
        throw new CoreException("Tree base isn't found", CoreError.DeviceNotFound);
    }

    /// <summary>
    /// Yields exactly one item: the unit description under an empty key. The code after the yield,
    /// which applies empty settings to every node and sends active statuses, runs only if the
    /// consumer asks for the next item.
    /// </summary>
    async IAsyncEnumerable<(string, Unit)> IDeviceController.DownloadConfiguration(
        string uid, 
        [EnumeratorCancellation] CancellationToken token)
    {
        var node = getNode(uid);
        // The enabled parameter is removed from the node before the branch is cloned.
        if (node is TreeBase tb && tb.DrarerexParams.ContainsParam(Msg.ParamDescriptionMsg.enabled.ToString()))
            tb.DrarerexParams.RemoveParam(nameof(Msg.ParamDescriptionMsg.enabled));
        var container = Devices.FirstOrDefault(x => x.Value.Equals(uid));
        var cloned = await node.CloneBranch(container.Value.Service, Mediatr);
            
        // Нужно получить все значения состояний текущих (на случай отличий в дочерних узлах)
        if (Bus != null)
        {
            // Each active state is replaced by one built with CreateState from its fields and a
            // false flag. Each node's list is then written so that the server refreshes the states
            // shown to clients.
            foreach (var item in node.GetNodes())
            {
                foreach (var state in item.ListCurrentStates.StatesCollection.Where(x => x.IsActive))
                    item.ListCurrentStates.Update(item.CreateState(state.State, state.FriendlyName, false, state.Description, state.WasOccurred, state.Level));
                // запускаем событие, которое обработает сервер насчет актуализации состояний
                // Чтобы все состояния отобразились на клиенте
                await Bus.Write(item.ListCurrentStates, token);
            }
        }

        try
        {
            await LoadConfig(uid, token);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to load config");
            foreach (var child in cloned.GetChildren())
                await CoreApi.CreateUnit(container.Value, child, EventConsumer.Writer, token);
        }

        // Unlike GetElement, this request passes true.
        var reply = await Mediatr.Send(new GenericRequest<IUnit, string, bool, Unit>(node,
                                AsmName,
                                true), token);
        yield return (string.Empty, reply);

        // Для сброса настроек после первоначального конфигурировария
        foreach (var child in node.GetNodes())
            await applySettings(child, new IxrarenSettings<object>(), token);
        
        await setNodeActive(node, token);
    }
    
    #endregion

    /// <summary>
    /// Statuses are written parent first and then children, so parents are announced before their
    /// descendants.
    /// </summary>
    private async ValueTask setNodeActive(IUnit child, CancellationToken token)
    {
        if (Bus == null)
            return; 
        
        await Bus.Write(child.CreateStatus(true), token);
        
        foreach (var c in child.GetChildren())
            await setNodeActive(c, token);
    }

    /// <summary>
    /// The reverse of setNodeActive: children are marked inactive before their parent.
    /// </summary>
    private async ValueTask setNodeInactive(IUnit child, CancellationToken token)
    {
        if (Bus == null)
            return; 
        
        foreach (var c in child.GetChildren())
            await setNodeInactive(c, token);
        // ОБЯЗАТЕЛЬНО NewState .. иначе не будет "трэша"
        await Bus.Write(child.CreateStatus(false), token);
    }
    
    #region Public methods
    
    /// <summary>
    /// Fails through getNode when the uid is unknown.
    /// </summary>
    public async ValueTask<Unit?> GetElement(string uid, CancellationToken token = default)
    {
        return await Mediatr.Send(new GenericRequest<IUnit, string, bool, Unit?>(getNode(uid),
                AsmName,
                false), 
            token);
    }
    
    public DeviceContainer? GetDevice(string uid)
    {
        return Devices.Values.FirstOrDefault(x => x.Equals(uid));
    }

    public IUnit? GetRoot(string uid)
    {
        return getNode(uid);
    }

    /// <summary>
    /// Throws Exception when no container matches and InvalidOperationException when the node is
    /// missing, so the nullable result is never null. A root uid is matched directly before the
    /// tree is searched.
    /// </summary>
    private IUnit? getNode(string uid)
    {
        var device = Devices.Values.FirstOrDefault(x => x.Equals(uid));
        if (device == null)
            throw new Exception();
        var node = device.Root.Uid == uid ? device.Root : device.Root.GetNode(uid);
        if (node is null)
            throw new InvalidOperationException();
        return node;
    }
    
    /// <summary>
    /// Returns the description of the first matching node, searching containers in Devices
    /// enumeration order, or null when nothing matches.
    /// </summary>
    public async ValueTask<Unit?> GetElement(Predicate<IUnit> predicate, CancellationToken token = default)
    {
        foreach (var item in Devices.Values)
        {
            if (item is not null && item.Root.GetNode(predicate) is {} node)
            {
                return await Mediatr.Send(new GenericRequest<IUnit, string, bool, Unit?>(node,
                        AsmName,
                        false), 
                    token);
            }
        }

        return null;
    }
    
    public async ValueTask<Unit[]?> GetElementFactories(string uid, CancellationToken token = default)
    {
        return await Mediatr.Send(new GenericRequest<IUnit, string, Unit[]?>(getNode(uid), AsmName), token);
    }
    
    /// <summary>
    /// Returns only active states, with the alarm level cast to int as Type.
    /// </summary>
    public async ValueTask<State[]> GetCurrentStates(string uid, CancellationToken token = default)
    {
        await Task.Yield();
        var node = getNode(uid);
        return node.ListCurrentStates.StatesCollection
            .Where(x => x.IsActive)
            .Select(x => new State { Id = x.State, Name = x.FriendlyName, Type = (int)x.Level }).ToArray();
    }
    
    #endregion

    #region BackWardCompatibility

    /// <summary>
    /// Registers a waiter under a fresh GUID and queues a LOOPBACK message carrying it. The wait
    /// ends when the read loop reaches that message, or when the token cancels the wait. The
    /// finally block removes the waiter, so a marker that arrives late falls to the default branch.
    /// </summary>
    public async ValueTask MessageQueueSent(CancellationToken token)
    {
        var id = Guid.NewGuid().ToString();
        var completion = new TaskCompletionSource();
        _loopbackTasks[id] = completion;
        
        using var registration = token.Register(() => completion.TrySetCanceled(token));
        try
        {
            await EventConsumer.Writer.WriteAsync(new Msg(GetType().Name, id, "LOOPBACK"), token);
            await completion.Task;
        }
        finally
        {
            _loopbackTasks.TryRemove(id, out _);
        }
    }
    
    public IAsyncEnumerable<ConfigProgress> UploadConfiguration(string uid, CancellationToken token)
    {
        // Every call throws NotSupportedException.
        throw new NotSupportedException();
    }
    #endregion

}
