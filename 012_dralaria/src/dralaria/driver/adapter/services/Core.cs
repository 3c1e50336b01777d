/*
 * Builds and maintains a tree of units inside a DeviceContainer, driven by Msg messages.
 * CreateNewContainer turns settings into an INIT root message and a root unit. CreateUnit attaches
 * a new or existing unit under the parent named by parent_id and parent_type, then initializes
 * that unit's children depth-first. Every INIT message comes from createInitMessage, which
 * resolves the parent and ids through services taken from a fresh DI scope. UpdateStates turns
 * state messages into state objects described by the meta provider.
 */
using System.Collections.Immutable;
using System.Threading.Channels;
using AutoMapper;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.primitives;
using dralaria.primitives.dto.meta;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using DRAREREX.Misc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SharpUtils;
using CoreException = dralaria.primitives.server.exceptions.CoreException;

namespace dralaria.driver.adapter.services;

public class Core : ICoreApi
{
  public string ServiceType => "CoreApi";
  public string ServiceOwner => "InCore";
  public string AsmName => "dralaria.driver.adapter";
  public Guid ServiceUid { get; } = Guid.NewGuid();
  
  readonly IMapper _mapper;
  readonly ILogger _logger;
  readonly IFactory _factory;
  private readonly IServiceProvider _serviceProvider;

  public Core(ILoggerFactory logger, IMapper mapper, IFactory factory, IServiceProvider provider)
  {
    _logger = logger.CreateLogger<Core>();
    _mapper = mapper;
    _factory = factory;
    _serviceProvider = provider;
  }

  public async Task<IUnit> CreateUnit(DeviceContainer container, IUnit unit, ChannelWriter<Msg> sendMsg,
    CancellationToken token = default) => await createUnit(container, unit, sendMsg, token);

  public async Task<IUnit> CreateUnit(DeviceContainer container, Msg msg, ChannelWriter<Msg> sendMsg,
    CancellationToken token = default) => await createUnit(container, msg, sendMsg, token);

  public async Task<IStates> UpdateStates(IMetaProvider meta, TreeBase root, Msg msg,
    CancellationToken token = default)
  {
    // SET_STATES carries a batch and SET_STATE a single update; any other action throws with
    // CoreError.Parameters.
    return msg.Action switch
    {
      "SET_STATES" => await coreSetStates(meta, msg, root, token),
      "SET_STATE" => _factory.CreateStates((await coreSetState(meta, msg, root, token)).ToList()),
      _ => throw new CoreException("Unknown state-action", CoreError.Parameters)
    };
  }

  public Task UpdateObject(IUnit unit, Msg msg, CancellationToken token)
  {
    token.ThrowIfCancellationRequested();
    
    // Only TreeBase units take the new parameters; the old message is passed to onSetParams so the
    // node can compare the two.
    if (unit is TreeBase node)
    {
      var oldParams = node.DrarerexParams;
      node.DrarerexParams = msg;
      node.onSetParams(oldParams);
    }

    return Task.FromResult(0);
  }

  public Task<(DeviceContainer, Msg)> CreateNewContainer(string id, string uid, string service, ISettings settings,
    CancellationToken token)
  {
    var rootMsg = _mapper.Map<Msg>(settings);
    rootMsg.SourceType = service;
    rootMsg.SourceId = id;
    // objid and objtype mirror SourceId and SourceType, so later lookups by these params can find
    // the root.
    rootMsg.SetParam("objid", rootMsg.SourceId);
    rootMsg.SetParam("objtype", rootMsg.SourceType);
    rootMsg.Action = "INIT";
    rootMsg.SourceObject = (uid, service);
    _logger.LogDebug("Ixraren settings are mapped into: {msg}", rootMsg);
    try
    {
      var model = _factory.CreateUnit(service, uid, service, rootMsg);
      return Task.FromResult((new DeviceContainer(uid, service, rootMsg, model), rootMsg));
    }
    catch (Exception e)
    {
      // Any factory failure is rethrown as a CoreException that keeps the original as its inner
      // exception.
      throw new CoreException("Root isn't created", CoreError.Parameters, e);
    }
  }

  public async Task DeleteUnit(DeviceContainer container, string uid, CancellationToken token)
  {
    var m = container.Root.GetNode(uid);
    // The parent is found as the node whose children include uid. onDelete runs only when
    // RemoveChild returns true and the node is a TreeBase.
    var parent = container.Root.GetNode(x => x.GetChildren().Any(b => b.Uid == uid));
    if (parent?.RemoveChild(uid) == true && m is TreeBase node)
    {
      node.onDelete();
    }
  }

  private async Task<IStates> coreSetStates(IMetaProvider meta, Msg msg, TreeBase root, CancellationToken token)
  {
    // all_states entries are split by ';' into "type:items", items by ',' into "id+states", and
    // states by '|'. For example, "door:5+open|alarm" gives one message for door 5 with states
    // open and alarm. Entries without ':' and empty items are skipped. The messages run
    // concurrently and their results are concatenated.
    var tasks = (await Task.WhenAll((from tS in msg.GetParam("all_states").Split(';')
      let a = tS.Split(':')
      let type = a[0]
      where a.Length >= 2
      from t in a[1].Split(',')
      where !string.IsNullOrEmpty(t)
      let v = t.Split('+')
      select
        CoreMessageHelper.GetSetStateMessage(type, v[0], v[1].Split('|'))
      )
      .Select(async x => await coreSetState(meta, x, root, token))))
      .Aggregate((l, st) => l.Concat(st));

    return _factory.CreateStates(tasks.ToList());
  }

  private async Task<IEnumerable<IState>> coreSetState(IMetaProvider meta, Msg msg, TreeBase root,
    CancellationToken token)
  {
    // Yields at once, so each call started from the batch returns a pending task before doing any
    // work.
    await Task.Yield();
    var u = getUnit(root, msg);
    var state = msg.GetParam("state");
    var node = await meta.GetNode(u.InternalType, token);

    return state.Split("|").Select(s =>
    {
      // Each state id is looked up among the meta node's states; the name falls back to the id,
      // and Type becomes the AlarmLevel.
      var st = node.States.FirstOrDefault(st => st.Id == s)!;

      return u.CreateState(s, st.Name ?? s, true, (AlarmLevel)st.Type);
    }).ToImmutableArray();
  }

  /// <summary>
  /// A unit matches when both CoreId equals objid and CoreType equals objtype.
  /// </summary>
  private static IUnit getUnit(IUnit r, Msg m) =>
    r.GetNode(x =>
      x is TreeBase t && t.CoreId == m.GetParam("objid") && t.CoreType == m.GetParam("objtype"));

  /// <summary>
  /// Recurses depth-first and passes the whole root down, so parent lookup searches the full tree.
  /// The parent and sender are set before OnMessage.
  /// </summary>
  async Task initChildren(IEnumerable<IUnit> units, ChannelWriter<Msg> func, IUnit root, CancellationToken token)
  {
    foreach (var unit in units)
    {
      var uid = unit.Uid;
      _logger.LogTrace("Initialize {unitUid}", uid);
      var setting = _mapper.Map<Msg>(unit.Settings);
      var treeBaseRoot = root as TreeBase ?? throw new CoreException("Model is wrong");
      var (msg, parent) = await createInitMessage(treeBaseRoot, setting);
      if (unit is TreeBase u)
      {
        u._parent = parent;
        u.Sender = func;
        u.OnMessage(msg);
      }

      await initChildren(unit.GetChildren(), func, root, token);
    }
  }

  private async Task<IUnit> createUnit<T>(DeviceContainer container, T model, ChannelWriter<Msg> func,
    CancellationToken token = default)
  {
    var service = container.Service;
    _logger.LogDebug("{serviceRequest} || Nodes are creating with {model}", service, model);
    var modelSetting = model switch
    {
      Msg msg => msg,
      IUnit u => _mapper.Map<Msg>(u.Settings),
      _ => throw new CoreException("Model is unknown")
    };

    var treeBaseRoot = container.Root as TreeBase ?? throw new CoreException("Model is wrong");
    // Also fills in a missing parent_type, which the parent search below depends on.
    var (s, _) = await createInitMessage(treeBaseRoot, modelSetting);
    var setting = s;
    // The parent is either the root itself or its first descendant whose id and type match.
    var parent = container.Root switch
    {
      TreeBase tb when tb.CoreId == setting.GetParam("parent_id") &&
                       tb.CoreType == setting.GetParam("parent_type") => tb,
      TreeBase tb => tb.FindFirstChild<TreeBase>(x => x.CoreId == setting.GetParam("parent_id") &&
                                                      x.CoreType == setting.GetParam("parent_type")),
      _ => null
    };

    if (parent is null)
    {
      throw new CoreException("There is no parent", CoreError.NoAction);
    }

    // A Msg yields a new unit built with the generated uid and type from SourceObject; an IUnit is
    // attached as it is.
    var unit = model switch
    {
      Msg => _factory.CreateUnit(container.Service, setting.SourceObject.Item1, setting.SourceObject.Item2, setting),
      IUnit iu => iu,
      _ => throw new CoreException("Model is unknown")
    };

    // The unit is wired up and initialized only when AddChild returns true.
    if (parent.AddChild(unit.Uid, unit) && unit is TreeBase t)
    {
      t._parent = parent;
      t.Sender = func;
      t.OnMessage(setting);
    }

    // Only an existing unit brings children that still need INIT messages.
    if (model is IUnit mu)
    {
      await initChildren(mu.GetChildren(), func, container.Root, token);
    }

    return unit;
  }

  private async ValueTask<(Msg msg, TreeBase parent)> createInitMessage(TreeBase treeBaseRoot, Msg msg)
  {
    using var scope = _serviceProvider.CreateScope(); 
    var factories = scope.ServiceProvider.GetService<IEnumerable<IUnitFactory>>() ?? Array.Empty<IUnitFactory>();
    var nextGen = scope.ServiceProvider.GetService<IUidGenerator<IUnit>>();
    var intellectGen = scope.ServiceProvider.GetService<IUidGenerator<TreeBase>>();
    var typeFactory =
      factories.FirstOrDefault(x=>x.AsmName == treeBaseRoot.GetType().Assembly.GetName().Name);
    // Both uid generators and a factory whose AsmName equals the root's assembly name are
    // required.
    if (intellectGen is null || nextGen is null || typeFactory is null)
      throw new Exception();
    
    var parentID = msg.GetParam("parent_id");
    var parentType = msg.GetParam("parent_type");
    var (objId, objType) = (msg.GetParam("objid"), msg.GetParam("objtype"));
    // When parent_type is empty, the factory supplies it from objtype.
    parentType = string.IsNullOrEmpty(parentType) ? await typeFactory.GetParentType(msg.GetParam("objtype")) : parentType;
    var parent = treeBaseRoot.CoreId == parentID && treeBaseRoot.CoreType == parentType ? treeBaseRoot: treeBaseRoot.FindFirstChild<TreeBase>(x=> x.CoreId == parentID && x.CoreType == parentType);
    if (parent is null)
      throw new CoreException("There is no parent", CoreError.NoAction);
    if (msg.GetParam("objid") == string.Empty)
    {
      // An empty objid param is replaced by an id generated under the parent's CoreId.
      msg.SetParam("objid",intellectGen.CreateId(parent.CoreId, msg.GetParam("objtype"), parent));
    }

    var setting = new Msg(objType, objId, "INIT")
    {
      
      SourceObject = (nextGen.CreateId(parent.Uid, objType, treeBaseRoot), objType)
    };
    // The resolved parent type is written back so that the copy below carries it.
    msg.SetParam("parent_id", parentID);
    msg.SetParam("parent_type", parentType);
    foreach (var (key, value) in msg)
      setting.SetParam(key, value);

    return (setting, parent);
  }
}
