/*
 * Polls a remote dynamic-update feed every few seconds and replays each batch of changes into one
 * data consumer per device-controller uid. ExecuteAsync finds the account-manager node once, then
 * loops: it waits, fetches updates, builds a consumer for every controller uid and hands the whole
 * batch to processUpdates. processUpdates groups updates by transaction and sends each one to a
 * per-kind handler. Each handler fetches the current entity from an IDataProvider, rebuilds the
 * prior state by undoing the change, and calls consumer.Update with the prior state first and the
 * current state second. Creates pass null as the prior state and deletes pass null as the current
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using dralaria.ixraren.driver.module.adapters.nbl;
using dralaria.ixraren.driver.module.utility;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.primitives.service.interfaces;
using Grpc.Core;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace dralaria.ixraren.driver.module.services;

/// <summary>
/// A hosted background service with a single long-running loop. All per-kind handlers are private
/// and are reached only through processUpdates, so they always run on the loop's task, one at a
/// time.
/// </summary>
internal class DynamicUpdateWorker : BackgroundService
{
    /// <summary>
    /// Supplies ContextUID, the registered services (factories, client, data providers) and the
    /// device controllers. Services are resolved from it on every iteration and every handler call,
    /// not cached.
    /// </summary>
    private readonly IDriverContext       _context;
    /// <summary>
    /// Maps the protobuf "old" snapshots carried in updates onto domain models. This rebuilds state
    /// that the data providers can no longer return after a delete or change.
    /// </summary>
    private readonly IMapper              _mapper;
    private readonly ILogger              _logger;
    /// <summary>
    /// Used only once, at the start of ExecuteAsync, to find the account-manager node. If none is
    /// found, the worker stops before the loop starts.
    /// </summary>
    private readonly AmNodeServer         _amNodeServer;

    public DynamicUpdateWorker(IDriverContext context, IMapper mapper, ILogger<DynamicUpdateWorker> logger, AmNodeServer amNodeServer)
    {
        _context = context;
        _mapper = mapper;
        _logger = logger;
        _amNodeServer = amNodeServer;
    }
    
    /// <summary>
    /// Runs until the token is cancelled or the first node lookup returns nothing. Errors in
    /// fetching or in processing are logged and the loop carries on, so one bad batch or one bad
    /// uid does not end the service.
    /// </summary>
    protected override async Task ExecuteAsync(CancellationToken token)
    {
        _logger.LogInformation("[{service}] Worker started", nameof(DynamicUpdateWorker));

        // Disposing the deferred action writes the "finished" log on every way out of this method:
        // the early return, a cancellation return, or an exception escaping the loop.
        using var logFinish = Defer.Make(() => _logger.LogInformation("[{service}] Worker finished", nameof(DynamicUpdateWorker)));

        // Created once per run and sent as Uuid on every ListUpdates call. Every poll from this
        // worker instance therefore carries the same identifier.
        var guid = System.Guid.NewGuid();
    
        var am = await _amNodeServer.ObtainAccountManagerNode(token);
        // A null or empty node value ends the worker for good; there is no retry here, only the
        // warning.
        if (string.IsNullOrEmpty(am))
        {
            _logger.LogWarning("[{service}] AM cannot be found there", nameof(DynamicUpdateWorker));
            return;
        }

        while (true)
        {
            await Task.Yield();

            // With a cancelled token, Task.Delay throws OperationCanceledException, which is not
            // caught here and ends the method. The IsCancellationRequested check below covers
            // cancellation that arrives just as the delay finishes.
            await Task.Delay(System.TimeSpan.FromSeconds(3), token);
            
            if (token.IsCancellationRequested)
                return;
    
            // No context uid yet means nothing is fetched. The loop simply waits another 3 seconds
            // and checks again.
            if (string.IsNullOrEmpty(_context.ContextUID))
                continue;
        
            // The factory list is materialised once per batch so every controller uid below
            // searches the same list. createConsumer matches by AsmName against it.
            var dataProcessorFactories = _context.GetService<IEnumerable<IFactoryDataProcessor>>().ToList() 
                                         ?? throw new RpcException(new Status(StatusCode.Internal, "Cannot get data processor factories"));

            var client = _context.GetService<DynamicClient>();
        
            // Declared outside the try so that only the fetch is covered by its catch. Processing
            // errors are handled per uid further down.
            Google.Protobuf.Collections.RepeatedField<Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update> updates;
            try
            {
                // A fresh client is resolved each iteration, and the cancellation token is passed
                // through so shutdown can interrupt a pending call.
                var response = await client.ListUpdates(new Ixraren.Am.Dynamic.ListUpdatesRequest()
                {
                    Uuid = guid.ToString()
                }, token);

                // An empty batch adds a 5-second wait on top of the 3-second one at the loop head,
                // so idle polls run about every 8 seconds. Batches with data are followed by only
                // the 3-second wait.
                if (response.Updates.Count == 0)
                {
                    await Task.Delay(System.TimeSpan.FromSeconds(5), token);
                    continue;
                }
                
                updates = response.Updates;
            }
            catch (System.Exception e)
            {
                // Any exception from the fetch or the extra delay is logged and the iteration is
                // skipped. If the token was the cause, the next Task.Delay at the loop head throws
                // and ends the method.
                _logger.LogError(e, "Failed to get dynamic updates");
                continue;
            }
        
            // Controllers with no uids are filtered out because they would produce no consumers.
            var controllers = _context.GetDeviceControllers().Where(x => x.Uids.Any());
        
            foreach (var controller in controllers)
            {
                foreach (var uid in controller.Uids)
                {
                    try
                    {
                        // Each uid gets its own consumer, built from the factory whose AsmName
                        // matches the controller. If no factory matches, that uid is skipped
                        // silently.
                        var consumer = createConsumer(dataProcessorFactories, controller.AsmName, uid);
                        if (consumer is null)
                            continue;

                        // The same update list is replayed in full into every consumer. Each
                        // handler fetches current data again, so providers are queried once per
                        // uid per update.
                        await processUpdates(consumer, updates, token);
                    }
                    catch (System.Exception e)
                    {
                        // Caught per uid, so an exception in one consumer's processing stops only
                        // the rest of that consumer's batch. Other uids and controllers still get
                        // the updates.
                        _logger.LogError(e, "Failed to process dynamic updates. Uid: {uid}", uid);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null when no factory has exactly this AsmName. When several match, the first one in
    /// the list wins.
    /// </summary>
    private static IDataConsumer? createConsumer(IEnumerable<IFactoryDataProcessor> factories, string asmName, string uid)
    {
        var factory = factories.FirstOrDefault(x => x.AsmName == asmName);
        if (factory is null)
            return null;
        
        return factory.CreateConsumer(uid);
    }

    /// <summary>
    /// Replays one batch into one consumer, awaiting each handler in turn so consumer calls never
    /// overlap. Department and person updates are handled per entity and per transaction; other
    /// kinds are handled one update at a time.
    /// </summary>
    private async Task processUpdates(IDataConsumer consumer, ICollection<Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update> updates, CancellationToken token)
    {
        // The IsEnabled check skips building the joined ModelCase string when trace logging is
        // off.
        if (_logger.IsEnabled(LogLevel.Trace))
            _logger.LogTrace("Dynamic updates: [{0}]", string.Join(", ", updates.Select(x => x.ModelCase)));

        // LINQ GroupBy keeps groups in the order their first element appears and keeps updates in
        // their original order inside each group. Transactions are therefore replayed in feed
        // order.
        var transactions = updates
            .GroupBy(x => x.TransactionHash);
        
        foreach (var gr in transactions)
        {
            var transaction = gr.ToList();
            if (_logger.IsEnabled(LogLevel.Trace))
                _logger.LogTrace("Transaction updates: [{0}]", string.Join(
                    ", ",
                    transaction.Select(x => x.ModelCase)));

            // Each update picks its own branch. The Department and Person branches walk the whole
            // transaction once, on the first update that reaches them.
            var departmentsDone = false;
            var peopleDone = false;
            foreach (var update in transaction)
            {
            // Every case ends in continue, so the loop moves to the next update. A ModelCase with
            // no case here falls out of the switch and is ignored the same way.
            switch (update.ModelCase)
            {
                // Updates with no payload, or with a Request payload, produce no consumer call.
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.None:
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Request:
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Department:
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel:
                    if (departmentsDone)
                        continue;
                    departmentsDone = true;
                    // Key is the department id taken from whichever side is set, else the link's
                    // DepartmentId; other update kinds get a null key. For a transaction
                    // [Department D1, DepartmentLevel(D1), Person P1], the groups are D1 with both
                    // department items, and null with P1. In the null group the department is null
                    // and the levels list is empty, so processDepartmentDynamic does nothing.
                    foreach (var gr2 in transaction.GroupBy(x => 
                                 x.Department?.NewOne?.Id
                                 ?? x.Department?.OldOne?.Id
                                 ?? x.DepartmentLevel?.NewOne?.DepartmentId
                                 ?? x.DepartmentLevel?.OldOne?.DepartmentId))
                    {
                        // At most one Department update per id is used; if a group holds more,
                        // only the first reaches the handler. Every DepartmentLevel link in the
                        // group goes along with it.
                        var department = gr2.FirstOrDefault(x => x.ModelCase == Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Department)?.Department;
                        var levels = gr2.Where(x => x.ModelCase == Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel)
                            .Select(x => x.DepartmentLevel)
                            .ToList();
                        
                        // The null-forgiving operator only silences the compiler. A null
                        // department is expected here, and processDepartmentDynamic checks for it.
                        await processDepartmentDynamic(consumer, department!, levels!, token);
                    }
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Person:
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.PersonLevel:
                    if (peopleDone)
                        continue;
                    peopleDone = true;
                    // Same grouping as for departments, keyed on the person id or the link's
                    // PersonId. A group formed only of other kinds has a null person and no links,
                    // so processPersonDynamic does nothing for it.
                    foreach (var gr2 in transaction.GroupBy(x => 
                                 x.Person?.NewOne?.Id
                                 ?? x.Person?.OldOne?.Id
                                 ?? x.PersonLevel?.NewOne?.PersonId
                                 ?? x.PersonLevel?.OldOne?.PersonId))
                    {
                        var person = gr2.FirstOrDefault(x => x.ModelCase == Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Person)?.Person;
                        var levels = gr2.Where(x => x.ModelCase == Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.PersonLevel)
                            .Select(x => x.PersonLevel)
                            .ToList();
                        
                        await processPersonDynamic(consumer, person!, levels!, token);
                    }
                    continue;
                // The remaining kinds are handled one update at a time, in transaction order, each
                // with its own create, delete or update dispatch.
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Identifier:
                    await processIdentifierDynamic(consumer, update.Identifier, token);
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.PinCode:
                    await processPinCodeDynamic(consumer, update.PinCode, token);
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.AccessPoint:
                    await processAccessPointDynamic(consumer, update.AccessPoint, token);
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.AccessLevel:
                    await processAccessLevelDynamic(consumer, update.AccessLevel, token);
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Timezone:
                    await processTimezoneDynamic(consumer, update.Timezone, token);
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Photo:                    
                    await processPhotoDynamic(consumer, update.Photo, token);
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.ShiftInterval:
                    await processShiftIntervalDynamic(consumer, update.ShiftInterval, token);
                    continue;
                case Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.ModelOneofCase.Interval:
                    await processIntervalDynamic(consumer, update.Interval, token);
                    continue;
            }
            }
        }
    }

    /// <summary>
    /// A missing OldOne means create and a missing NewOne means delete; otherwise it is a change.
    /// The create check comes first, so an update with neither side set takes the create path.
    /// </summary>
    private async Task processAccessPointDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessPointUpdate update, CancellationToken token)
    {
        if (update.OldOne is null)
        {
            _logger.LogDebug("Dynamic AP create {uid}", update.NewOne.Id);
            await processAccessPointCreate(consumer, update, token);
            return;
        }
        
        if (update.NewOne is null)
        {
            _logger.LogDebug("Dynamic AP delete {uid}", update.OldOne.Id);
            await processAccessPointDelete(consumer, update, token);
            return;
        }

        _logger.LogDebug("Dynamic AP update {uid}", update.NewOne.Id);
        await processAccessPointUpdate(consumer, update, token);
    }

    /// <summary>
    /// The level fetched by NewOne.AccessLevelId already contains the new access point. Filtering
    /// it out by Uid rebuilds the level as it was before the create. If the level is not found,
    /// nothing is sent.
    /// </summary>
    private async Task processAccessPointCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessPointUpdate update, CancellationToken token)
    {
        var levelProvider = _context.GetService<IDataProvider<Level>>();
        var lvl = await levelProvider.Get(update.NewOne.AccessLevelId, token);
        if (lvl is null)
            return;

        var accessPoints = lvl.AccessPoints.Where(x => x.Uid != update.NewOne.Id).ToList();
        
        // A with-expression copy of the level record, so lvl itself stays unchanged and can be
        // passed as the current state.
        var kr = lvl with { AccessPoints = accessPoints };

        await consumer.Update(kr, lvl, token);
    }
    
    /// <summary>
    /// The deleted access point is gone from the fetched level, so the prior level is the current
    /// list plus the mapped OldOne, appended at the end of the list.
    /// </summary>
    private async Task processAccessPointDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessPointUpdate update, CancellationToken token)
    {
        var levelProvider = _context.GetService<IDataProvider<Level>>();
        var lvl = await levelProvider.Get(update.OldOne.AccessLevelId, token);
        if (lvl is null)
            return;

        var accessPoints = lvl.AccessPoints.ToList();
        accessPoints.Add(_mapper.Map<AccessPoint>(update.OldOne));
        
        var kr = lvl with { AccessPoints = accessPoints };

        await consumer.Update(kr, lvl, token);
    }
    
    /// <summary>
    /// Swaps the access point whose Uid equals OldOne.Id for the mapped OldOne and keeps all
    /// others, giving the level as it was before the change. If no Uid matches, the prior and
    /// current lists are equal.
    /// </summary>
    private async Task processAccessPointUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessPointUpdate update, CancellationToken token)
    {
        var levelProvider = _context.GetService<IDataProvider<Level>>();
        var lvl = await levelProvider.Get(update.NewOne.AccessLevelId, token);
        if (lvl is null)
            return;

        var accessPoints = lvl.AccessPoints
            .Select(x => x.Uid == update.OldOne.Id 
                ? _mapper.Map<AccessPoint>(update.OldOne) 
                : x)
            .ToList();
        
        var kr = lvl with { AccessPoints = accessPoints };

        await consumer.Update(kr, lvl, token);
    }
    
    /// <summary>
    /// Sorts one department's updates into create, delete or change. With no Department update,
    /// only link changes are applied, through the links-only overload; with neither, nothing is
    /// sent.
    /// </summary>
    private async Task processDepartmentDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.DepartmentUpdate update, IReadOnlyCollection<Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate> links, CancellationToken token)
    {
        if (update is not null)
        {
            await (update switch
            {
                { OldOne: null, NewOne: null } => Task.CompletedTask,
                { OldOne: null, NewOne: not null } => processDepartmentCreate(consumer, update, token),
                { OldOne: not null, NewOne: null } => processDepartmentDelete(consumer, update, token),
                _ => processDepartmentUpdate(consumer, update, links, token)
            });
        }
        else if (links.Any())
        {
            await processDepartmentUpdate(consumer, links, token);
        }
    }

    /// <summary>
    /// The department is fetched by id rather than mapped from NewOne, so the consumer gets the
    /// provider's full model. If it is not found, neither the department nor its people are sent.
    /// </summary>
    private async Task processDepartmentCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.DepartmentUpdate update, CancellationToken token)
    {
        var departmentProvider = _context.GetService<IDataProvider<Department>>();
        var department = await departmentProvider.Get(update.NewOne.Id, token);
        if (department is null)
            return;

        await consumer.Update<Department>(null, department, token);

        // The department is sent before its people here, while the delete path sends people first
        // and the department last. Each department that SelectMany yields contributes its People
        // list.
        foreach (var dep in department.SelectMany())
        {
            foreach (var person in dep.People)
            {
                await consumer.Update<Person>(null, person, token);
            }
        }
    }
    
    /// <summary>
    /// Built entirely from the OldOne snapshot through the mapper. No provider lookup happens, so
    /// this runs even though the department may no longer be fetchable.
    /// </summary>
    private async Task processDepartmentDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.DepartmentUpdate update, CancellationToken token)
    {
        var department = _mapper.Map<Department>(update.OldOne);

        foreach (var dep in department.SelectMany())
        {
            foreach (var person in dep.People)
            {
                await consumer.Update<Person>(person, null, token);
            }
        }
        
        await consumer.Update<Department>(department, null, token);
    }

    /// <summary>
    /// Handles level links that changed with no change to the department itself. It reconstructs
    /// the prior level list of every inheriting person in the department and sends each person as
    /// prior and current.
    /// </summary>
    private async Task processDepartmentUpdate(IDataConsumer consumer, IReadOnlyCollection<Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate> links, CancellationToken token)
    {
        var departmentProvider = _context.GetService<IDataProvider<Department>>();
        var levelProvider = _context.GetService<IDataProvider<Level>>();
        
        // All links in a group share one department id because of the grouping in processUpdates,
        // so the first link is enough. An empty string is passed if neither side carries an id.
        var department = await departmentProvider.Get(links.FirstOrDefault()?.OldOne?.DepartmentId ?? links.FirstOrDefault()?.NewOne?.DepartmentId ?? "", token);
        if (department is null)
            return;
        
        // Added and removed links are lazy queries; each All call below runs the filter over links
        // again. A link with both sides set belongs to neither set.
        var addedLevelDescriptors = links
            .Where(x => x is { OldOne: null, NewOne: not null })
            .Select(x => x.NewOne);
        
        var removedLevelDescriptors = links
            .Where(x => x is { OldOne: not null, NewOne: null })
            .Select(x => x.OldOne);

        // Stub Level records built from the removed AccessLevelIds are used as search requests.
        // FindAllPaged returns the full levels page by page, and every page's items are collected.
        var removedLevelsRequests = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
        var removedLevels = new List<Level>(removedLevelsRequests.Length);

        await foreach(var res in levelProvider.FindAllPaged(removedLevelsRequests!, token))
        {
            foreach (var item in res.Items)
            {
                removedLevels.Add(item);
            }
        }

        // Only people with at least one inherited level are touched. Prior levels are current
        // levels minus newly linked ones plus the removed ones. Example: current {L1, L2}, added
        // L2, removed L3 gives prior {L1, L3}.
        foreach (var person in department.People.Where(x => x.AccessData.InheritLevels.Count > 0))
        {
            var levels = person.AccessData.Levels
                .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
                .ToList();
            levels.AddRange(removedLevels);
            
            var updatedPerson = person with { AccessData = person.AccessData with { Levels = levels } };

            await consumer.Update(updatedPerson, person, token);
        }
    }
    
    /// <summary>
    /// The department itself changed, possibly with link changes. It first sends the department as
    /// mapped OldOne and fetched current, then rebuilds the prior levels of inheriting people.
    /// </summary>
    private async Task processDepartmentUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.DepartmentUpdate update, IReadOnlyCollection<Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate> links, CancellationToken token)
    {
        var departmentProvider = _context.GetService<IDataProvider<Department>>();
        var levelProvider = _context.GetService<IDataProvider<Level>>();
        
        var department = await departmentProvider.Get(update.NewOne.Id, token);
        if (department is null)
            return;
        
        var oldOne = _mapper.Map<Department>(update.OldOne);
        await consumer.Update(oldOne, department, token);
        
        var addedLevelDescriptors = links
            .Where(x => x is { OldOne: null, NewOne: not null })
            .Select(x => x.NewOne);

        var removedLevelDescriptors = links
            .Where(x => x is { OldOne: not null, NewOne: null })
            .Select(x => x.OldOne);

        var removedLevelsRequests = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
        var removedLevels = new List<Level>(removedLevelsRequests.Length);

        await foreach(var res in levelProvider.FindAllPaged(removedLevelsRequests!, token))
        {
            foreach (var item in res.Items)
            {
                removedLevels.Add(item);
            }
        }

        // Keyed by person Id from the NewOne snapshot and limited to people flagged
        // InheritAccessLevels. A repeated Id makes ToDictionary throw, which the per-uid catch in
        // ExecuteAsync then logs.
        var people = update.NewOne.People
            .Where(x => x.InheritAccessLevels)
            .ToDictionary(x => x.Id);        
        
        foreach (var person in department.People.Where(x => x.AccessData.InheritLevels.Count > 0))
        {
            // People missing from the snapshot get an empty list, so none of their current levels
            // are dropped by the first filter.
            var levels = people.TryGetValue(person.Uid, out var p) ? p.AccessLevels : [];

            // Keeps current levels not named in the snapshot's AccessLevels and not newly linked,
            // then appends removed ones. Example: current {L1, L2, L3}, snapshot lists L2, added
            // L3, removed L4 gives {L1, L4}.
            var add = person.AccessData.Levels
                .Where(x => levels.All(l => l.Id != x.Uid))
                .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
                .ToList();
            add.AddRange(removedLevels);

            var updatedPerson = person with { AccessData = person.AccessData with { Levels = add } };

            await consumer.Update(updatedPerson, person, token);
        }
    }
    
    /// <summary>
    /// Same create, delete and change split as for access points, applied to a person's
    /// identifiers.
    /// </summary>
    private async Task processIdentifierDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.IdentifierUpdate update, CancellationToken token)
    {
        if (update.OldOne is null)
        {
            _logger.LogDebug("Dynamic Identifier create {uid}", update.NewOne.Id);
            await processIdentifierCreate(consumer, update, token);
            return;
        }
        
        if (update.NewOne is null)
        {
            _logger.LogDebug("Dynamic Identifier delete {uid}", update.OldOne.Id);
            await processIdentifierDelete(consumer, update, token);
            return;
        }

        _logger.LogDebug("Dynamic Identifier update {uid}", update.NewOne.Id);
        await processIdentifierUpdate(consumer, update, token);
    }
    
    /// <summary>
    /// The person is fetched by NewOne.PersonId, so the new identifier is already present. Removing
    /// it by Uid gives the identifier list from before the create.
    /// </summary>
    private async Task processIdentifierCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.IdentifierUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.NewOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers.Where(x => x.Uid != update.NewOne.Id).ToList();
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    /// <summary>
    /// The prior identifier list is the person's current list plus OldOne mapped to IIdentifier,
    /// appended at the end.
    /// </summary>
    private async Task processIdentifierDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.IdentifierUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.OldOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers.ToList();
        identifiers.Add(_mapper.Map<IIdentifier>(update.OldOne));
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    /// <summary>
    /// Replaces the identifier with Uid equal to OldOne.Id by its mapped old form. All other
    /// identifiers pass through unchanged.
    /// </summary>
    private async Task processIdentifierUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.IdentifierUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.NewOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers
            .Select(x => x.Uid == update.OldOne.Id ? _mapper.Map<IIdentifier>(update.OldOne) : x)
            .ToList();
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    /// <summary>
    /// Pin codes follow the identifier pattern: the person is rebuilt with the pin code's prior
    /// state inside AccessData.Identifiers.
    /// </summary>
    private async Task processPinCodeDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.PinCodeUpdate update, CancellationToken token)
    {
        if (update.OldOne is null)
        {
            _logger.LogDebug("Dynamic pin code create {uid}", update.NewOne.Id);
            await processPinCodeCreate(consumer, update, token);
            return;
        }
        
        if (update.NewOne is null)
        {
            _logger.LogDebug("Dynamic pin code delete {uid}", update.OldOne.Id);
            await processPinCodeDelete(consumer, update, token);
            return;
        }

        _logger.LogDebug("Dynamic pin code update {uid}", update.NewOne.Id);
        await processPinCodeUpdate(consumer, update, token);
    }
    
    /// <summary>
    /// Removes the created pin code by Uid from the person's identifiers to get the state before
    /// the create.
    /// </summary>
    private async Task processPinCodeCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.PinCodeUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.NewOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers.Where(x => x.Uid != update.NewOne.Id).ToList();
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    /// <summary>
    /// Adds the deleted pin code back as an IIdentifier, mapped from OldOne, to get the state
    /// before the delete.
    /// </summary>
    private async Task processPinCodeDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.PinCodeUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.OldOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers.ToList();
        identifiers.Add(_mapper.Map<IIdentifier>(update.OldOne));
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    /// <summary>
    /// Replaces the matching identifier with the mapped old pin code to get the state before the
    /// change.
    /// </summary>
    private async Task processPinCodeUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.PinCodeUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.NewOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers
            .Select(x => x.Uid == update.OldOne.Id ? _mapper.Map<IIdentifier>(update.OldOne) : x)
            .ToList();
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    /// <summary>
    /// Unlike the access-point dispatch, this switch also accepts a null update and an update with
    /// both sides unset; both send nothing.
    /// </summary>
    private async Task processAccessLevelDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessLevelUpdate update, CancellationToken token)
    {
        await (update switch
        {
            null or { OldOne: null, NewOne: null } => Task.CompletedTask,
            { OldOne: null, NewOne: not null } => processAcceessLevelCreate(consumer, update, token),
            { OldOne: not null, NewOne: null } => processAccessLevelDelete(consumer, update, token),
            _ => processAccessLevelUpdate(consumer, update, token)
        });
    }

    /// <summary>
    /// A new level is fetched by id and sent with a null prior state. If the provider does not
    /// return it, nothing is sent.
    /// </summary>
    private async Task processAcceessLevelCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessLevelUpdate update, CancellationToken token)
    {
        var levelProvider = _context.GetService<IDataProvider<Level>>();
        var lvl = await levelProvider.Get(update.NewOne.Id, token);
        if (lvl is null)
            return;

        await consumer.Update<Level>(null, lvl, token);
    }
    
    /// <summary>
    /// A deleted level is rebuilt from OldOne through the mapper and sent with a null current
    /// state.
    /// </summary>
    private async Task processAccessLevelDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessLevelUpdate update, CancellationToken token)
    {
        var kr = _mapper.Map<Level>(update.OldOne);

        await consumer.Update(kr, null, token);
    }
    
    /// <summary>
    /// The prior state comes from the OldOne snapshot and the current state from the provider.
    /// Nothing is sent when the provider has no level with NewOne.Id.
    /// </summary>
    private async Task processAccessLevelUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.AccessLevelUpdate update, CancellationToken token)
    {
        var levelProvider = _context.GetService<IDataProvider<Level>>();
        var lvl = await levelProvider.Get(update.NewOne.Id, token);
        if (lvl is null)
            return;

        var kr = _mapper.Map<Level>(update.OldOne);

        await consumer.Update(kr, lvl, token);
    }

    /// <summary>
    /// Same split as processDepartmentDynamic, for one person's own update together with that
    /// person's level links.
    /// </summary>
    private async Task processPersonDynamic(
        IDataConsumer consumer,
        Ixraren.Am.Dynamic.PersonUpdate update,
        IReadOnlyCollection<Ixraren.Am.Dynamic.LinkPersonLevelUpdate> links,
        CancellationToken token)
    {
        if (update is not null)
        {
            await (update switch
            {
                { OldOne: null, NewOne: null } => Task.CompletedTask,
                { OldOne: null, NewOne: not null } => processPersonCreate(consumer, update, token),
                { OldOne: not null, NewOne: null } => processPersonDelete(consumer, update, token),
                _ => processPersonUpdate(consumer, update, links, token)
            });
        }
        else if (links.Any())
        {
            await processPersonUpdate(consumer, links, token);
        }
    }

    /// <summary>
    /// Sends the provider's current person as a create, with a null prior state.
    /// </summary>
    private async Task processPersonCreate(
        IDataConsumer consumer,
        Ixraren.Am.Dynamic.PersonUpdate update,
        CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.NewOne.Id, token);
        if (person is null)
            return;

        await consumer.Update<Person>(null, person, token);
    }

    /// <summary>
    /// Sends the person mapped from OldOne as the prior state, with a null current state; no lookup
    /// is done.
    /// </summary>
    private async Task processPersonDelete(
        IDataConsumer consumer,
        Ixraren.Am.Dynamic.PersonUpdate update,
        CancellationToken token)
    {
        var person = _mapper.Map<Person>(update.OldOne);

        await consumer.Update(person, null, token);
    }
    
    /// <summary>
    /// Rebuilds one person's prior levels from link changes alone. The person id comes from the
    /// first link, since all links in the group share it.
    /// </summary>
    private async Task processPersonUpdate(
        IDataConsumer consumer,
        IReadOnlyCollection<Ixraren.Am.Dynamic.LinkPersonLevelUpdate> links,
        CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var lvlProvider = _context.GetService<IDataProvider<Level>>();
        
        var person = await personProvider.Get(links.FirstOrDefault()?.OldOne?.PersonId ?? links.FirstOrDefault()?.NewOne?.PersonId ?? "", token);
        if (person is null)
            return;
        
        var addedLevelDescriptors = links
            .Where(x => x is { OldOne: null, NewOne: not null })
            .Select(x => x.NewOne);

        var removedLevelDescriptors = links
            .Where(x => x is { OldOne: not null, NewOne: null })
            .Select(x => x.OldOne);

        var removedLevelsRequests = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
        var removedLevels = new List<Level>(removedLevelsRequests.Length);

        await foreach(var res in lvlProvider.FindAllPaged(removedLevelsRequests!, token))
        {
            foreach (var item in res.Items)
            {
                removedLevels.Add(item);
            }
        }

        // Removed levels are filtered out before being appended again, so a removed level still
        // present on the person appears once. Example: current {L1, L2, L3}, added L2, removed L3
        // gives {L1} then {L1, L3}.
        var levels = person.AccessData.Levels
            .Where(x => removedLevels.All(l => l.Uid != x.Uid))
            .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
            .ToList();
        levels.AddRange(removedLevels);
        
        var updatedPerson = person with { AccessData = person.AccessData with { Levels = levels } };

        await consumer.Update(updatedPerson, person, token);
    }
    
    /// <summary>
    /// The person is fetched by NewOne.Id. The single consumer call differs between prior and
    /// current only in Levels; other changed fields of the person are not rebuilt from OldOne.
    /// </summary>
    private async Task processPersonUpdate(
        IDataConsumer consumer,
        Ixraren.Am.Dynamic.PersonUpdate update,
        IReadOnlyCollection<Ixraren.Am.Dynamic.LinkPersonLevelUpdate> links,
        CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var lvlProvider = _context.GetService<IDataProvider<Level>>();
        
        var person = await personProvider.Get(update.NewOne.Id, token);
        if (person is null)
            return;
        
        var addedLevelDescriptors = links
            .Where(x => x is { OldOne: null, NewOne: not null })
            .Select(x => x.NewOne);

        var removedLevelDescriptors = links
            .Where(x => x is { OldOne: not null, NewOne: null })
            .Select(x => x.OldOne);

        var removedLevelsRequests = removedLevelDescriptors.Select(x => new Level(x.AccessLevelId, null, null)).ToArray();
        var removedLevels = new List<Level>(removedLevelsRequests.Length);

        await foreach(var res in lvlProvider.FindAllPaged(removedLevelsRequests!, token))
        {
            foreach (var item in res.Items)
            {
                removedLevels.Add(item);
            }
        }

        // Same level rebuild as the links-only overload: drop removed and newly linked levels,
        // then append the removed ones.
        var levels = person.AccessData.Levels
            .Where(x => removedLevels.All(l => l.Uid != x.Uid))
            .Where(x => addedLevelDescriptors.All(l => l.AccessLevelId != x.Uid))
            .ToList();
        levels.AddRange(removedLevels);
        
        var updatedPerson = person with { AccessData = person.AccessData with { Levels = levels } };

        await consumer.Update(updatedPerson, person, token);
    }
    
    /// <summary>
    /// Timezones use the same null-tolerant switch as access levels. A null update or an update
    /// with no sides sends nothing.
    /// </summary>
    private async Task processTimezoneDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.TimezoneUpdate update, CancellationToken token)
    {
        await (update switch
        {
            null or { OldOne: null, NewOne: null } => Task.CompletedTask,
            { OldOne: null, NewOne: not null } => processTimezoneCreate(consumer, update, token),
            { OldOne: not null, NewOne: null } => processTimezoneDelete(consumer, update, token),
            _ => processTimezoneUpdate(consumer, update, token)
        });
    }

    /// <summary>
    /// Fetches the new timezone and sends it with a null prior state, but only when the provider
    /// finds it.
    /// </summary>
    private async Task processTimezoneCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.TimezoneUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.NewOne.Id, token);
        if (tz is null)
            return;

        await consumer.Update<Timezone>(null, tz, token);
    }
    
    /// <summary>
    /// Rebuilds the deleted timezone from OldOne and sends it with a null current state.
    /// </summary>
    private async Task processTimezoneDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.TimezoneUpdate update, CancellationToken token)
    {
        var kr = _mapper.Map<Timezone>(update.OldOne);

        await consumer.Update(kr, null, token);
    }
    
    /// <summary>
    /// Sends the mapped OldOne as prior and the fetched timezone as current. Nothing is sent if the
    /// fetch returns null.
    /// </summary>
    private async Task processTimezoneUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.TimezoneUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.NewOne.Id, token);
        if (tz is null)
            return;

        var kr = _mapper.Map<Timezone>(update.OldOne);

        await consumer.Update(kr, tz, token);
    }

    /// <summary>
    /// Photos are stored as person identifiers, so this follows the identifier pattern with the
    /// same create, delete and change split.
    /// </summary>
    private async Task processPhotoDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.PhotoUpdate update, CancellationToken token)
    {
        if (update.OldOne is null)
        {
            _logger.LogDebug("Dynamic Photo create {uid}", update.NewOne.Id);
            await processPhotoCreate(consumer, update, token);
            return;
        }
        
        if (update.NewOne is null)
        {
            _logger.LogDebug("Dynamic Photo delete {uid}", update.OldOne.Id);
            await processPhotoDelete(consumer, update, token);
            return;
        }

        _logger.LogDebug("Dynamic Photo update {uid}", update.NewOne.Id);
        await processPhotoUpdate(consumer, update, token);
    }
    
    /// <summary>
    /// The fetched person already holds the new photo identifier. Removing it by Uid gives the
    /// state before the create.
    /// </summary>
    private async Task processPhotoCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.PhotoUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.NewOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers.Where(x => x.Uid != update.NewOne.Id).ToList();
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    private async Task processPhotoDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.PhotoUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.OldOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers.ToList();
        // The old photo becomes an identifier through CreateIdentifier rather than the mapper,
        // then is appended to the current list.
        identifiers.Add(update.OldOne.CreateIdentifier());
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    /// <summary>
    /// Replaces the identifier with Uid equal to OldOne.Id by the one built from the old photo. All
    /// other identifiers stay as they are.
    /// </summary>
    private async Task processPhotoUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.PhotoUpdate update, CancellationToken token)
    {
        var personProvider = _context.GetService<IDataProvider<Person>>();
        var person = await personProvider.Get(update.NewOne.PersonId, token);
        if (person is null)
            return;

        var identifiers = person.AccessData.Identifiers
            .Select(x => x.Uid == update.OldOne.Id ? update.OldOne.CreateIdentifier() : x)
            .ToList();
        
        var kr = person with { AccessData = person.AccessData with { Identifiers = identifiers } };

        await consumer.Update(kr, person, token);
    }
    
    /// <summary>
    /// Shift intervals live inside a timezone, so each branch rebuilds the owning timezone's
    /// ShiftworkIntervals list.
    /// </summary>
    private async Task processShiftIntervalDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.ShiftIntervalUpdate update, CancellationToken token)
    {
        if (update.OldOne is null)
        {
            _logger.LogDebug("Dynamic ShiftInterval create {uid}", update.NewOne.Id);
            await processShiftIntervalCreate(consumer, update, token);
            return;
        }
        
        if (update.NewOne is null)
        {
            _logger.LogDebug("Dynamic ShiftInterval delete {uid}", update.OldOne.Id);
            await processShiftIntervalDelete(consumer, update, token);
            return;
        }

        _logger.LogDebug("Dynamic ShiftInterval update {uid}", update.NewOne.Id);
        await processShiftIntervalUpdate(consumer, update, token);
    }
    
    /// <summary>
    /// The timezone is found through NewOne.TimezoneId. The new interval is removed by Uid to get
    /// the list from before the create.
    /// </summary>
    private async Task processShiftIntervalCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.ShiftIntervalUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.NewOne.TimezoneId, token);
        if (tz is null)
            return;

        var intervals = tz.ShiftworkIntervals.Where(x => x.Uid != update.NewOne.Id).ToList();
        
        var kr = tz with { ShiftworkIntervals = intervals };

        await consumer.Update(kr, tz, token);
    }
    
    /// <summary>
    /// The deleted interval is mapped from OldOne and appended to the timezone's current
    /// ShiftworkIntervals.
    /// </summary>
    private async Task processShiftIntervalDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.ShiftIntervalUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.OldOne.TimezoneId, token);
        if (tz is null)
            return;

        var intervals = tz.ShiftworkIntervals.ToList();
        intervals.Add(_mapper.Map<TimezoneShiftworkInterval>(update.OldOne));
        
        var kr = tz with { ShiftworkIntervals = intervals };

        await consumer.Update(kr, tz, token);
    }
    
    /// <summary>
    /// Swaps the interval whose Uid equals OldOne.Id for its mapped old form. Nothing is sent if
    /// the timezone is not found.
    /// </summary>
    private async Task processShiftIntervalUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.ShiftIntervalUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.NewOne.TimezoneId, token);
        if (tz is null)
            return;

        var intervals = tz.ShiftworkIntervals
            .Select(x => x.Uid == update.OldOne.Id ? _mapper.Map<TimezoneShiftworkInterval>(update.OldOne) : x)
            .ToList();
        
        var kr = tz with { ShiftworkIntervals = intervals };

        await consumer.Update(kr, tz, token);
    }
    
    /// <summary>
    /// Plain intervals follow the shift-interval pattern, but on the timezone's Intervals list.
    /// </summary>
    private async Task processIntervalDynamic(IDataConsumer consumer, Ixraren.Am.Dynamic.IntervalUpdate update, CancellationToken token)
    {
        if (update.OldOne is null)
        {
            _logger.LogDebug("Dynamic Interval create {uid}", update.NewOne.Id);
            await processIntervalCreate(consumer, update, token);
            return;
        }
        
        if (update.NewOne is null)
        {
            _logger.LogDebug("Dynamic Interval delete {uid}", update.OldOne.Id);
            await processIntervalDelete(consumer, update, token);
            return;
        }

        _logger.LogDebug("Dynamic Interval update {uid}", update.NewOne.Id);
        await processIntervalUpdate(consumer, update, token);
    }
    
    /// <summary>
    /// Removes the created interval by Uid from the fetched timezone's Intervals to get the prior
    /// timezone.
    /// </summary>
    private async Task processIntervalCreate(IDataConsumer consumer, Ixraren.Am.Dynamic.IntervalUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.NewOne.TimezoneId, token);
        if (tz is null)
            return;

        var intervals = tz.Intervals.Where(x => x.Uid != update.NewOne.Id).ToList();
        
        var kr = tz with { Intervals = intervals };

        await consumer.Update(kr, tz, token);
    }
    
    /// <summary>
    /// Appends the deleted interval, mapped from OldOne, to the current Intervals to get the prior
    /// timezone.
    /// </summary>
    private async Task processIntervalDelete(IDataConsumer consumer, Ixraren.Am.Dynamic.IntervalUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.OldOne.TimezoneId, token);
        if (tz is null)
            return;

        var intervals = tz.Intervals.ToList();
        intervals.Add(_mapper.Map<TimezoneInterval>(update.OldOne));
        
        var kr = tz with { Intervals = intervals };

        await consumer.Update(kr, tz, token);
    }
    
    /// <summary>
    /// Replaces the interval matching OldOne.Id with its mapped old form. The consumer gets the
    /// prior and the fetched current timezone.
    /// </summary>
    private async Task processIntervalUpdate(IDataConsumer consumer, Ixraren.Am.Dynamic.IntervalUpdate update, CancellationToken token)
    {
        var tzProvider = _context.GetService<IDataProvider<Timezone>>();
        var tz = await tzProvider.Get(update.NewOne.TimezoneId, token);
        if (tz is null)
            return;

        var intervals = tz.Intervals
            .Select(x => x.Uid == update.OldOne.Id ? _mapper.Map<TimezoneInterval>(update.OldOne) : x)
            .ToList();
        
        var kr = tz with { Intervals = intervals };

        await consumer.Update(kr, tz, token);
    }
}
