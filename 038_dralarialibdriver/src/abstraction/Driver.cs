using System.Runtime.CompilerServices;
using dralaria.boilerplate.common.extension;
using dralaria.boilerplate.common.factories;
using dralaria.boilerplate.common.interfaces;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.lib.driver.@extension;
using dralaria.lib.driver.module.consts;
using dralaria.lib.driver.services.configuration;
using dralaria.lib.driver.services.impl.mediator;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.dto;
using dralaria.primitives.dto.meta;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.lib.driver.abstraction;

/// <summary>
/// Class Driver is an abstract class that serves as the base for all device drivers.
/// It provides common functionality like configuration setup, action handling, and device connection management.
/// </summary>
public abstract class Driver<T> : IDeviceController where T : IDisposable
{
  private readonly IConfigurationProvider? _configProvider;

  private bool _disposed = false;

  /// <summary>
  ///   The identifier of the service
  /// </summary>
  public Guid ServiceUid { get; } = Guid.NewGuid();

  /// <summary>
  ///   Brand of the driver
  /// </summary>
  public abstract string Brand { get; }

  /// <summary>
  ///   Model of the driver/gateway
  /// </summary>
  public abstract string Model { get; }

  /// <summary>
  ///   Version of the driver
  /// </summary>
  public abstract string Version { get; }

  /// <summary>
  ///   Assembly name
  /// </summary>
  public abstract string AsmName { get; }

  /// <summary>
  ///   Service owner
  /// </summary>
  public abstract string ServiceOwner { get; }

  /// <summary>
  ///   All uids of the driver
  /// </summary>
  public IEnumerable<string> Uids => Repository.GetAll().Select(x => x.Uid);

  /// <summary>
  ///   The repository of the driver
  /// </summary>
  protected IRepository<RootNode<T>> Repository { get; } = RepoFactory.CreateTemp<RootNode<T>>();

  /// <summary>
  ///   Mock mode
  /// </summary>
  protected bool IsMockMode { get; }

  /// <summary>
  ///   Logger of the driver
  /// </summary>
  protected ILogger Logger { get; }

  /// <summary>
  ///   Mediator exemplar
  /// </summary>
  protected IMediator Mediator { get; }

  /// <summary>
  ///   Localizer of the driver
  /// </summary>
  protected IStringLocalizer Localizer { get; }

  public Driver(ILogger logger, IMediator mediator, IStringLocalizer stringLocalizer)
  {
    Logger    = logger;
    Mediator  = mediator;
    Localizer = stringLocalizer;

    // Mock mode is on only when the variable is exactly "1". Any other value, or no value at all,
    // selects the real device logic.
    IsMockMode = Environment.GetEnvironmentVariable("IXRAREN_DRIVER_MOCK_MODE") == "1";

    // Brand and Model are abstract and are read here, in the base constructor, before the derived
    // constructor body has run. Their overrides must not depend on fields that the derived
    // constructor sets.
    Logger.LogInformation(LibDriver.LogID,
                          "Driver {Brand} {Model} initialized. IXRAREN_DRIVER_MOCK_MODE is set to: {IsMockMode}",
                          Brand, 
                          Model, 
                          IsMockMode);

    // _configProvider is assigned only in mock mode. Every later use dereferences it with "!",
    // guarded by IsMockMode, so those guards must be kept together.
    if (IsMockMode)
      _configProvider = new MockConfigurationProvider(Logger,
                                                      Mediator,
                                                      Localizer,
                                                      AsmName,
                                                      ServiceOwner,
                                                      Brand,
                                                      Model);
  }

  /// <summary>
  ///   Downloads the configuration of the device
  /// </summary>
  /// <param name="root">Root node</param>
  /// <param name="unit">Parent unit</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>List in progress</returns>
  protected abstract IAsyncEnumerable<(string parent, IUnit child)>? DownloadConfiguration(RootNode<T> root,
                                                                                           IUnit       unit,
                                                                                           CancellationToken
                                                                                             token);

  /// <summary>
  ///   Performs an action on the given unit
  /// </summary>
  /// <param name="node">Root node</param>
  /// <param name="unit">Unit that is going to handle the action</param>
  /// <param name="action">Action to be performed</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Message that is the result of the action performed</returns>
  /// <exception cref="Exception">It throws an exception in case of an error occurs</exception>
  protected abstract Task<IMessage> PerformAction(RootNode<T>         node,
                                                  IUnit               unit,
                                                  IAction             action,
                                                  CancellationToken   token);

  /// <summary>
  ///   Updates units settings according to the given settings
  /// </summary>
  /// <param name="root">Root node</param>
  /// <param name="node">Unit that was found from the given uid</param>
  /// <param name="settings">New values related to the unit</param>
  /// <param name="changes">List of changes, containing the old and new values</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Task awaiter</returns>
  protected abstract Task UpdateSettings(RootNode<T>                                 root,
                                         IUnit                                       node,
                                         ISettings                                   settings,
                                         IDictionary<string, (object oldVal, object newVal)> changes,
                                         CancellationToken                           token);

  /// <summary>
  ///   Uploads the configuration to the device
  /// </summary>
  /// <param name="root">Root node</param>
  /// <param name="unit">Parent unit</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>List in progress</returns>
  protected virtual async IAsyncEnumerable<ConfigProgress> UploadConfiguration(RootNode<T>       root,
                                                                               IUnit             unit,
                                                                               [EnumeratorCancellation]
                                                                               CancellationToken token)
  {
    // The default upload yields no progress items. Drivers override it to upload their
    // configuration.
    await Task.Yield();
    yield break;
  }

  /// <summary>
  ///   Post initialization actions
  /// </summary>
  /// <param name="root">Root node</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>ValueTask</returns>
  protected abstract ValueTask PostInitialize(RootNode<T> root, CancellationToken token);

  /// <summary>
  ///   Creates units from the given list.
  /// </summary>
  /// <param name="ownerId">Uuid of the owner of the units</param>
  /// <param name="units">List of units to be created</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Task awaiter</returns>
  public async Task CreateUnits(string                 ownerId,
                                IEnumerable<IUnit>     units,
                                CancellationToken      token = default)
  {
    var root = GetRoot(ownerId);

    // Holds the configuration lock until the method returns. If the lock cannot be taken within
    // 2000 ms, the given Busy exception is used.
    using var _ = await root.GetControl(2000,
                                        new CoreException("Configuration is changing", CoreError.Busy));

    foreach (var child in units)
    {
      // The parent is looked up again for every child. When it is not found, the child is skipped
      // without an error.
      IUnit? parent = root.GetNode(ownerId);
      if (parent is null)
        continue;

      add(root, parent, child);
      // The new subtree is marked active after it is attached and before ChildIsAdded runs, so the
      // hook sees a unit that is already active.
      await setNodeActive(root.DataBus, child, token);
      await ChildIsAdded(root, parent, child, token);
    }
  }

  /// <summary>
  ///   Deletes unit via uid.
  /// </summary>
  /// <param name="uid">Unit uuid</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Awaiter of the task</returns>
  public async Task DeleteUnit(string            uid,
                               CancellationToken token = default)
  {
    var root = GetRoot(uid);

    using var blocker = await root.GetControl(2000,
                                              new CoreException("Configuration is changing", CoreError.Busy));

    // Deleting the root uid removes the whole device from the repository.
    IUnit? deleted = delete(root, uid);

    if (deleted is null)
      return;

    await setNodeInactive(root.DataBus, deleted, token);
    // ChildIsRemoved is not raised for the root, only for units below it.
    if (deleted != root)
      await ChildIsRemoved(root, deleted, token);
  }

  /// <summary>
  ///   Called after a child unit has been removed.
  /// </summary>
  /// <param name="root">The root node.</param>
  /// <param name="removedChild">The removed unit.</param>
  /// <param name="token">The cancellation token.</param>
  /// <returns>The task awaiter.</returns>
  protected virtual Task ChildIsRemoved(RootNode<T> root, IUnit removedChild, CancellationToken token)
    => Task.CompletedTask;

  /// <summary>
  ///   Called after a child unit has been added to a parent unit.
  /// </summary>
  /// <param name="root">The root node.</param>
  /// <param name="parent">The parent unit.</param>
  /// <param name="unit">The added unit.</param>
  /// <param name="token">The cancellation token.</param>
  /// <returns>The task awaiter.</returns>
  protected virtual Task ChildIsAdded(RootNode<T>       root,
                                      IUnit             parent,
                                      IUnit             unit,
                                      CancellationToken token)
    => Task.CompletedTask;

  /// <summary>
  ///   Activates unit with a given uuid.
  /// </summary>
  /// <param name="uid">Unit uuid</param>
  /// <param name="dataBus">Data bus</param>
  /// <param name="ixrarenSettings">Unit settings</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Task awaiter</returns>
  public async Task Activate(string uid,
                             IDataBus<IIxrarenModel> dataBus,
                             ISettings ixrarenSettings,
                             CancellationToken token)
  {
    // use Task.Yield to release the caller as soon as possible
    await Task.Yield();

    Logger.LogInformation(LibDriver.LogID,
                          "Create driver {Brand} {Model} {uid}",
                          Brand, 
                          Model, 
                          uid);

    var root = new RootNode<T>(dataBus,
                               uid,
                               ixrarenSettings.Get("display_name", $"{Brand} {Model}"),
                               ServiceOwner,
                               ixrarenSettings,
                               UnitType.Root);

    // The root is only registered here. Units are activated later, by PostInitialize.
    Repository.Add(uid, root);
  }

  /// <summary>
  ///   Applies settings to the given unit
  /// </summary>
  /// <param name="uid">Uid of the unit to which one will apply the settings</param>
  /// <param name="settings">Settings to apply</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Task awaiter</returns>
  /// <exception cref="CoreException">If configuration is busy</exception>
  public async Task ApplySettings(string uid, ISettings settings, CancellationToken token = default)
  {
    var root = GetRoot(uid);
    if (root is null)
      throw new CoreException("Node is not found", CoreError.Unavailable);

    using var _ = await root.GetControl(2000,
                                        new CoreException("Configuration is changing", CoreError.Busy));

    if (root.GetNode(uid) is not { } node)
    {
      Logger.LogError(LibDriver.LogID,
                      "{Model} {Brand}: Applying settings to a non-existent unit",
                      Model, 
                      Brand);
      // A missing unit is only logged, so the settings are neither merged nor passed to
      // UpdateSettings.
      return;
    }

    // The changes are captured before MergeSettings runs, otherwise the old values would already
    // be overwritten. For example, if "name" is "A" and the new settings set it to "B", the entry
    // is name -> ("A", "B").
    var changes = settings.Names.ToDictionary(k => k, k => ((object oldVal, object newVal))(node.Settings.Get(k), settings[k]));

    // UpdateSettings is called after the merge, so node.Settings already holds the new values when
    // the derived driver sees them.
    node.Settings.MergeSettings(settings);

    await UpdateSettings(root, node, settings, changes, token);
  }

  /// <summary>
  ///   Downloads driver configuration
  /// </summary>
  /// <param name="uid">Root node uuid</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Async enumerable. uid - Conf item as string</returns>
  public async IAsyncEnumerable<(string, Unit)> DownloadConfiguration(string uid,
                                                                               [EnumeratorCancellation]
                                                                               CancellationToken token)
  {
    IUnit?     rootUnit    = null;
    Exception? exception   = null;
    var        root        = GetRoot(uid);
    using var  _           = await root.GetControl(2000,
                                                   new CoreException("Configuration is changing", CoreError.Busy));
    IUnit      startNode   = getNode(uid);
    // The clone is a snapshot of the tree taken before any change. It supplies the units that are
    // restored when the download fails part-way.
    var        clone       = await root.CloneBranch<T>(ServiceOwner, Mediator);
    IUnit      newRootNode = clone.GetNode(uid) ?? throw new CoreException($"Unit is not found. Uid: {uid}",
                                                                           CoreError.Unavailable);

    IAsyncEnumerable<(string parent, IUnit child)>? downloadList = IsMockMode 
                                                                     ? _configProvider!.DownloadConfiguration(root, startNode, token)
                                                                       : DownloadConfiguration(root, startNode, token);

    var it = downloadList!.GetAsyncEnumerator(token);

    // Skip(1) drops the first node returned by GetNodes. The rest are the units that existed
    // before the download. Each one that is not matched as cached is deleted at the end.
    var grandChildren = ((INode<IUnit>) newRootNode).GetNodes().Skip(1).ToDictionary(x => x.Uid);
    var treeUpdates   = new Dictionary<string, TreeUpdate>();

    // Active states in the branch are cleared before downloading, so states left from the previous
    // configuration do not survive on reloaded units.
    await cleanStates(root.DataBus, startNode, token);

    while (!token.IsCancellationRequested)
    {
      try
      {
        // An exception from the device enumerator is not rethrown here. It stops the loop,
        // triggers the restore below, and is rethrown only after the final summary has been
        // yielded.
        if (!await it.MoveNextAsync())
          break;
      }
      catch(Exception ex)
      {
        exception = ex;
        Logger.LogError(LibDriver.LogID,
                        ex,
                        "{Model} {Brand}: Failed to download configuration",
                        Model, 
                        Brand);
        break;
      }

      var (parentUid, parent) = it.Current;

      // An item with an empty parent uid describes the root itself. Its settings are copied onto
      // the root, and it is recorded under root.Uid so later items can find it as their owner.
      if (string.IsNullOrEmpty(parentUid))
      {
        rootUnit = parent;
        foreach (string name in parent.Settings.Names)
          root.Settings.Set<object>(name, parent.Settings.Get(name));

        Unit unitDto = (await GetElement(root.Uid, token))!;
        treeUpdates[root.Uid] = new TreeUpdate(unitDto.Properties.CompareUniques(rootUnit.Settings),
                                               root.Uid, "", root, root, unitDto);

        continue; // Root node
      }

      // When the parent has not appeared in this download, it must already exist in the live tree.
      // Otherwise the tree would be inconsistent, so the download is aborted with an exception.
      if (!treeUpdates.TryGetValue(parentUid, out TreeUpdate exists))
      {
        // Consider fatal error as this could lead to inconsistent driver state in IXRAREN core
        // Or even crash the core
        var nodeOfParent = root.GetParent(parentUid);
        var parentNode   = root.GetNode(parentUid);

        if (nodeOfParent is null || parentNode is null)
        {
          Logger.LogError(LibDriver.LogID,
                          "{Model} {Brand}: Failed to find parent or node during configuration download. Owner: {Owner}, OwnerParent: {OwnerParent}, OwnerNode: {OwnerNode}, TreeUpdates: [{TreeUpdates}]",
                          Model, 
                          Brand, 
                          parentUid,
                          nodeOfParent?.Uid ?? "NULL",
                          parentNode?.Uid ?? "NULL", 
                          string.Join(", ", treeUpdates.Keys));

          exception = new CoreException($"Unable to download configuration. Missing parent or node for owner: {parentUid}", 
                                        CoreError.NotApplicable);
          break;
        }
        
        exists = new TreeUpdate(true,
                                nodeOfParent.Uid,
                                parentUid,
                                parentNode,
                                parentNode,
                                (await GetElement(parentUid))!);
      }

      await foreach (TreeUpdate upd in root.UpdateTree(clone,
                                                       parentUid,
                                                       parent,
                                                       exists,
                                                       this,
                                                       Mediator,
                                                       token))
      {
        treeUpdates[upd.Uid] = upd;
        // The owner is mapped through treeUpdates. A cached parent keeps its old unit uid, and a
        // newly built parent uses the new unit's uid. An owner missing from treeUpdates is used as
        // it is.
        var owner = treeUpdates.TryGetValue(upd.Owner, out var parentUpd)
                      ? parentUpd.IsCached 
                          ? parentUpd.OldUnit!.Uid 
                          : parentUpd.Unit.Uid
                      : upd.Owner;
        IUnit? managedParent = root.GetNode(owner);

        if (managedParent is null)
        {
          Logger.LogError(LibDriver.LogID,
                          "{Model} {Brand}: Parent unit not found during tree update. ParentUid: {ParentUid}, UpdateOwner: {UpdateOwner}, UpdateUid: {UpdateUid}, TreeUpdates: [{TreeUpdates}]",
                          Model, 
                          Brand,
                          owner, 
                          upd.Owner, 
                          upd.Uid, 
                          string.Join(", ", treeUpdates.Keys));

          exception = new CoreException($"Unit is not found. Uid: {owner}", CoreError.Unavailable);
          break;
        }

        // A cached update reuses an existing unit, so that unit is taken off the set of units to
        // delete.
        if (upd.IsCached)
        {
          grandChildren.Remove(upd.OldUnit!.Uid);
        }
        else
        {
          // validate if the unit to be add is not duplicate
          var existingUnit = await Mediator.Send(new GenericRequest<string, IUnit, Unit, IUnit?>(parentUid, root, upd.UnitDto), token);
          // A unit with the same unique settings is tolerated only if it is one of the
          // pre-existing units that is about to be removed. Any other match aborts the download.
          if (existingUnit is not null && !grandChildren.ContainsKey(existingUnit.Uid))
          {
            exception = new CoreException($"The configuration already contains an unit with the same unique settings. New: {upd.Uid}. Existing: {existingUnit.Uid}", CoreError.Busy);
            break;
          }
          
          add(root, managedParent, upd.Unit);
        }

        yield return (managedParent.Uid, upd.UnitDto);
      }

      if (exception != null)
        break;
    }

    if (exception == null && token.IsCancellationRequested)
      exception = new OperationCanceledException(token);

    // Restore path: the children of the start node are deleted, and the clone's children are
    // re-added under the start node and reported against the clone's uid.
    if (exception != null)
    {
      foreach (IUnit un in startNode.GetChildren())
      {
        delete(root, un.Uid);
      }

      foreach (IUnit un in newRootNode.GetChildren())
      {
        add(root, startNode, un);
        Unit unitDto = await Mediator.Send(new GenericRequest<IUnit, string, bool, Unit>(un, AsmName, false), CancellationToken.None);

        yield return (newRootNode.Uid, unitDto);
      }

      rootUnit = root;
    }
    else
    {
      Unit? rootDto = await GetElement(root.Uid, token);

      // New units are activated in chunks of 50. After each chunk the root DTO is yielded so the
      // caller sees progress on large trees.
      foreach (var chunks in treeUpdates.Where(x => !x.Value.IsCached).Chunk(50))
      {
        foreach (var (key, kvp) in chunks)
        {
          // The root entry is only recorded for owner lookup. It is not activated as a child here.
          if (key == root.Uid)
            continue;

          var nodeToBeSetup = root.GetParent(kvp.Unit.Uid);
          if (nodeToBeSetup is null)
          {
            Logger.LogError(LibDriver.LogID,
                            "{Model} {Brand}: Parent of unit not found during setup. ChildUid: {ChildUid}, ChildType: {ChildType}, TreeUpdates: [{TreeUpdates}]",
                            Model, 
                            Brand,
                            kvp.Unit.Uid, 
                            kvp.Unit.InternalType,
                            string.Join(", ", treeUpdates.Keys));
            
            throw new CoreException($"Parent of the unit is not found. ChildUid: {kvp.Unit.Uid}",
                                    CoreError.Unavailable);
          }

          await setupStatus(root.DataBus, kvp.Unit, true, token);
          await ChildIsAdded(root, nodeToBeSetup, kvp.Unit, token);
        }

        yield return (string.Empty, rootDto!);
      }

      // Pre-existing units that were not matched during the download are removed, marked inactive
      // and reported through ChildIsRemoved, also in chunks of 50.
      foreach (var chunks in grandChildren.Chunk(50))
      {
        foreach (var (grandUid, child) in chunks)
        {
          delete(root, grandUid);
          await setupStatus(root.DataBus, child, false, token);
          await ChildIsRemoved(root, child, token);
        }

        yield return (string.Empty, rootDto!);
      }
    }

    // After a failure rootUnit is root. If no root item arrived, it also falls back to root. The
    // summary carries the per-type counts of the tree as it is now.
    rootUnit ??= root;
    var summary = await Mediator.Send(new GenericRequest<IUnit, string, IDictionary<UnitType, int>, Unit>(rootUnit, AsmName, countTypes(root)), token);
    yield return (string.Empty, summary!);

    // The exception is rethrown last so that the consumer still receives the restored tree and the
    // summary before it sees the failure.
    if (exception != null)
      throw exception;
  }

  /// <summary>
  ///   Performs post initialization method.
  /// </summary>
  /// <param name="uid">Unit uuid</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Task awaiter</returns>
  public async ValueTask PostInitialize(string            uid,
                                        CancellationToken token = default)
  {
    RootNode<T>? root = GetRoot(uid);

    if (root is null)
      throw new CoreException("Root isn't found", CoreError.Unavailable);

    await setNodeActive(root.DataBus, root, token);
    // The previous root task is cancelled before post-initialization starts on
    // root.TokenSource.Token.
    root.CancelTask();

    if (IsMockMode)
      await _configProvider!.PostInitialize(root, root.DataBus, root.TokenSource.Token);
    else
      await PostInitialize(root, root.TokenSource.Token);
  }

  /// <summary>
  ///   Performs an action
  /// </summary>
  /// <param name="action">Action to perform</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Result of the action performed</returns>
  /// <exception cref="CoreException">Thrown when a condition occurs</exception>
  public Task<IMessage> PerformAction(IAction action, CancellationToken token = default)
  {
    RootNode<T>? root = GetRoot(action.Uid);

    if (root is null)
      throw new CoreException("Root isn't found", CoreError.Unavailable);

    // The action is routed to the unit named by its uid, and an unknown uid throws Unavailable.
    if (root.GetNode(action.Uid) is { } unit)
      return PerformAction(root, unit, action, token);

    throw new CoreException("Node isn't found", CoreError.Unavailable);
  }

  /// <summary>
  ///   Uploads configuration to the device
  /// </summary>
  /// <param name="uid">Root uuid</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Enumerable progression</returns>
  /// <exception cref="CoreException">If node wasn't found</exception>
  public virtual IAsyncEnumerable<Progression> Upload(string uid, CancellationToken token)
  {
    var root = GetRoot(uid);
    if (root is null)
      throw new CoreException("Root node isn't found", CoreError.Unavailable);

    return Upload(root, token);
  }

  /// <summary>
  ///   Uploads configuration to the device
  /// </summary>
  /// <param name="root">Root node</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Enumerable progression</returns>
  public virtual async IAsyncEnumerable<Progression> Upload(RootNode<T>    root,
                                                            [EnumeratorCancellation]
                                                            CancellationToken token)
  {
    using var _ = await root.GetControl(2000, 
                                        new CoreException("Configuration is changing", CoreError.Busy));

    await Task.Yield();

    // The default upload reports completion at 100 % with success while the configuration lock is
    // held.
    yield return new Progression(100f, true, DataError.Success, string.Empty);
  }

  /// <summary>
  ///   Uploads the configuration of the given unit to the device
  /// </summary>
  /// <param name="uid">Unit uuid</param>
  /// <param name="token">Cancellation token</param>
  /// <returns>Configuration progress</returns>
  /// <exception cref="CoreException">If root wasn't found</exception>
  public async IAsyncEnumerable<ConfigProgress> UploadConfiguration(string uid,
                                                                    [EnumeratorCancellation]
                                                                    CancellationToken token)
  {
    var root = GetRoot(uid);
    if (root is null)
      throw new CoreException("Root isn't found", CoreError.Unavailable);

    using var _ = await root.GetControl(2000,
                                        new CoreException("Configuration is changing", CoreError.Busy));

    IUnit? unit = root.GetNode(uid);
    // When the uid has no node under the root, the sequence ends with no progress items.
    if (unit is null)
      yield break;

    await foreach (ConfigProgress cp in UploadConfiguration(root, unit, token))
      yield return cp;
  }
  
  public virtual async ValueTask<Unit?> GetElement(string uid, CancellationToken token = default)
  {
    return await Mediator.Send(new GenericRequest<IUnit, string, bool, Unit?>(getNode(uid), AsmName,
                                                                              false), token);
  }

  public async ValueTask<Unit?> GetElement(Predicate<IUnit> predicate, CancellationToken token = default)
  {
    // Roots are searched in repository order, and the first unit that matches the predicate wins.
    foreach (var root in Repository.GetAll())
    {
      if (root is null)
        continue;

      var node = root.GetNode(predicate);
      if (node is null)
        continue;
      
      return await Mediator.Send(new GenericRequest<IUnit, string, bool, Unit?>(node, AsmName, false), token);
    }

    return null;
  }

  public RootNode<T> GetRoot(string uid)
  {
    // Only the part before the first '/' selects the root. For example, "abc/def" looks up root
    // "abc". This method never returns null; it throws when no root matches.
    string shrunkUid = uid.Contains('/')
                         ? uid.Substring(0,uid.IndexOf('/'))
                         : uid;

    RootNode<T>? result = Repository.Find(x => x.Uid == shrunkUid);

    if (result is not null)
      return result;

    throw new CoreException("Root cannot be found " + uid, CoreError.Unavailable);
  }

  private IDictionary<UnitType, int> countTypes(IUnit unit)
  {
    var     dict = new Dictionary<UnitType, int>();

    foreach (IUnit node in unit.GetNodes())
    {
      // Root units are not counted. For example, a tree with a root, two doors and one reader
      // gives {Door: 2, Reader: 1}.
      if (node.Type == UnitType.Root)
        continue;

      if (dict.ContainsKey(node.Type))
      {
        dict[node.Type] = dict[node.Type] + 1;
      }
      else
      {
        dict[node.Type] = 1;
      }
    }
    return dict;
  }

  private IUnit getNode(string uid)
  {
    RootNode<T> root = GetRoot(uid);
    // The root is matched directly by uid. Any other uid is searched for inside the tree.
    IUnit? node = root.Uid == uid ? root : root.GetNode(uid);

    if (node is null)
      throw new CoreException("Uid isn't got " + uid, CoreError.Unavailable);

    return node;
  }

  /// <summary>
  ///   Disposes the driver
  /// </summary>
  public void Dispose()
  {
    // Each root's token is cancelled before its device logic is disposed, so running work is
    // stopped first. The token source is disposed last. A driver that is disposed already (the
    // same instance may be registered twice) is left as it is.
    GC.SuppressFinalize(this);
    if (_disposed)
      return;

    foreach (RootNode<T>? root in Repository.GetAll())
    {
      if (root is null)
        continue;

      root.TokenSource.Cancel();
      root.DeviceLogic?.Dispose();
      root.TokenSource.Dispose();
    }

    Dispose(true);
  }

  protected virtual void Dispose(bool disposing)
  {
    // The flag makes repeated calls a no-op.
    if (_disposed)
      return;

    _disposed = true;
  }

  public async ValueTask<Unit[]> GetElementFactories(string            uid,
                                                     CancellationToken token = default)
  {
    Unit[] elements = await Mediator.Send(new GenericRequest<IUnit, string, Unit[]>(getNode(uid), AsmName), token);

    return elements;
  }

  public async ValueTask<State[]> GetCurrentStates(string            uid,
                                                   CancellationToken token = default)
  {
    // Yields first so that the caller is released before the state list is built.
    await Task.Yield();
    State[] result = getNode(uid)
                    .ListCurrentStates
                    .StatesCollection
                    .Where(x => x.IsActive)
                    .Select(x => new State { Id = x.State, Name = x.FriendlyName, Type = (int)x.Level })
                    .ToArray();

    return result;
  }

  /// <summary>
  ///   Constructs a device unit with the given parameters.
  /// </summary>
  /// <param name="parentUid">The parent unit identifier.</param>
  /// <param name="internalType">The internal type identifier.</param>
  /// <param name="name">The name of the unit.</param>
  /// <param name="settings">The settings of the unit.</param>
  /// <param name="rootNode">The root node of the unit tree.</param>
  /// <returns>The constructed unit; Otherwise, null.</returns>
  /// <exception cref="Exception">Thrown if internal type or root node not found.</exception>
  protected async ValueTask<IUnit?> ConstructUnit(string                    parentUid,
                                                  string                    internalType,
                                                  string                    name,
                                                  IDictionary<string, object> settings,
                                                  IUnit                     rootNode)
    => await Mediator.ConstructUnit(ServiceOwner, parentUid, internalType, name, settings, rootNode);

  /// <summary>
  ///   Constructs a device unit with the given parameters.
  /// </summary>
  /// <param name="parentUid">The parent unit identifier.</param>
  /// <param name="internalType">The internal type identifier.</param>
  /// <param name="name">The name of the unit.</param>
  /// <param name="settings">The settings of the unit.</param>
  /// <param name="rootNode">The root node of the unit tree.</param>
  /// <returns>The constructed unit; Otherwise, null.</returns>
  /// <exception cref="Exception">Thrown if internal type or root node not found.</exception>
  protected async ValueTask<IUnit?> ConstructUnit(string        parentUid,
                                                  string        internalType,
                                                  string        name,
                                                  ISettings     settings,
                                                  IUnit         rootNode)
    => await Mediator.ConstructUnit(ServiceOwner, parentUid, internalType, name, settings, rootNode);

  private static async ValueTask setupStatus(IDataBus<IIxrarenModel> dataBus,
                                             IUnit                child,
                                             bool                 isActive,
                                             CancellationToken    token)
  {
    await dataBus.Write(child.CreateStatus(isActive), token);
  }

  private static async ValueTask setNodeActive(IDataBus<IIxrarenModel> dataBus,
                                               IUnit                child,
                                               CancellationToken    token)
  {
    // Parents are activated before their children, top-down.
    await setupStatus(dataBus, child, true, token);
    foreach (IUnit grandChild in child.GetChildren())
    {
      await setNodeActive(dataBus, grandChild, token);
    }
  }

  private static async ValueTask setNodeInactive(IDataBus<IIxrarenModel> dataBus,
                                                 IUnit                child,
                                                 CancellationToken    token)
  {
    // Children are deactivated before their parent, bottom-up, the reverse of activation.
    foreach (IUnit grandChild in child.GetChildren())
    {
      await setNodeInactive(dataBus, grandChild, token);
    }

    await setupStatus(dataBus, child, false, token);
  }

  private static async ValueTask cleanStates(IDataBus<IIxrarenModel> dataBus, IUnit child, CancellationToken token)
  {
    // Each active state is replaced by an inactive copy that keeps its name, description,
    // occurrence flag and level.
    foreach (IState sc in child.ListCurrentStates.StatesCollection.Where(x => x.IsActive))
    {
      child.ListCurrentStates.Update(child.CreateState(sc.State, sc.FriendlyName, false,
                                                     sc.Description, sc.WasOccurred, sc.Level));
    }

    // The whole state list is written for every unit, even when no state changed.
    await dataBus.Write(child.ListCurrentStates, token);
    foreach (IUnit grandChild in child.GetChildren())
    {
      await cleanStates(dataBus, grandChild, token);
    }
  }

  private IUnit? delete(RootNode<T> root, string uid)
  {
    // Removing the root also cancels its task, and the root is returned as the deleted unit.
    if (root.Uid == uid)
    {
      root.CancelTask();
      Repository.Remove(uid);
      return root;
    }

    IUnit? parentNode = root.GetParent(uid);
    IUnit? unit       = parentNode?.GetNode(uid);
    if (parentNode is not null)
      parentNode.RemoveChild(uid);

    // Returns null when the uid is not found under any parent, and callers then skip deactivation.
    if (parentNode is null || unit is null)
      return null;

    // At debug level the log also includes the internal type and uid; otherwise only the parent is
    // logged.
    if (Logger.IsEnabled(LogLevel.Debug))
      Logger.LogDebug(LibDriver.LogID,
                      "Delete unit {0} {1} with parent {2}. Internal type: {3} Uid: {4}",
                      Brand, 
                      Model,
                      parentNode.Uid, 
                      unit.InternalType,
                      unit.Uid);
    else
      Logger.LogInformation(LibDriver.LogID,
                            "Delete unit {0} {1} with parent {2}",
                            Brand, 
                            Model, 
                            parentNode.Uid);

    return unit;
  }

  private void add(RootNode<T> root, IUnit parent, IUnit unit)
  {
    // A unit that carries the root's uid is never attached as a child.
    if (root.Uid == unit.Uid)
      return;

    parent.AddChild(unit);

    if (Logger.IsEnabled(LogLevel.Debug))
      Logger.LogDebug(LibDriver.LogID,
                      "Create unit {0} {1} with parent {2}. Internal type: {3} Uid: {4}", 
                      Brand, 
                      Model,
                      parent.Uid, 
                      unit.InternalType,
                      unit.Uid);
    else
      Logger.LogInformation(LibDriver.LogID,
                            "Create unit {0} {1} with parent {2}",
                            Brand,
                            Model,
                            parent.Uid);

    // Logs the whole subtree that was attached, recursively, only at debug level.
    if (Logger.IsEnabled(LogLevel.Debug))
      logChild(parent.Uid, unit);
  }

  private void logChild(string ownerId, IUnit unit)
  {
    string childId = unit.Uid;
    Logger.LogDebug(LibDriver.LogID,
                    "Child {0} is added to {1} ", 
                    childId, 
                    ownerId);

    foreach (var child in unit.GetChildren())
    {
      logChild(childId, child);
    }
  }
}
