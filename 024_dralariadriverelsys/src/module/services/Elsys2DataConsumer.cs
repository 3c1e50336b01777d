/*
 * Uploads people from a person provider to the access-control devices under a root node, and
 * applies single create, update and delete changes, by queuing card and cleanup intents on an
 * IntentAcsPipeline and reading its results. A full upload checks the node, API and link state,
 * resets the shared progress fields, then runs an inner task that clears every device in one
 * pipeline, calls the repository's Vacuum, and pushes cards in a second pipeline. PushProgress
 * turns each pipeline result into a Progression written to a bounded channel, which the public
 * Upload streams to its caller. The single-entity methods queue intents, call CompleteWrite, then
 * count results into one DataError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consumer;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service;
using dralaria.driver.elsys.module.service.db;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.utility;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.elsys.module.services;

internal class Elsys2DataConsumer : IDataConsumer
{
    private readonly Microsoft.Extensions.Logging.ILogger _logger;
    private readonly IDataProvider<Timezone> _tzProvider;
    private readonly IDataProvider<Person> _personProvider;
    private readonly Microsoft.Extensions.Localization.IStringLocalizer _localizer;
    private readonly RootNode<api.ElsysApi> _root;
    private readonly IElsysApiFactory _apiFactory;
    private readonly IElsysRepository _repository;
    private readonly IServiceProvider _serviceProvider;
    private readonly Microsoft.Extensions.Options.IOptions<ElsysOptions> _options;

    /// <summary>
    /// Written by PushProgress and read by the inner Upload, which run as separate tasks. It is
    /// reset to 10 before each upload and stays between 0 and 90 until the final 100 message.
    /// </summary>
    private volatile float _progress;
    /// <summary>
    /// Person count from the first non-empty page of the provider. Zero means not yet known, and
    /// progress then jumps straight to 90.
    /// </summary>
    private volatile int _total;
    /// <summary>
    /// Counts pipeline results across both pipelines of one upload. It is not reset between them,
    /// so the second pipeline's ratio continues from the first.
    /// </summary>
    private int _currentChunk;
    /// <summary>
    /// This channel is created anew at the start of each upload and completed at the end of it.
    /// </summary>
    private Channel<Progression> _channel = Channel.CreateBounded<Progression>(10);

    /// <summary>
    /// Collected across both pipelines of a full upload and cleared at the start of each upload.
    /// </summary>
    private HashSet<string> _peopleWithLevelConflicts = new();


    public Elsys2DataConsumer(Microsoft.Extensions.Logging.ILogger logger, IDataProvider<Timezone> tzProvider,
        IDataProvider<Person> personProvider, Microsoft.Extensions.Localization.IStringLocalizer localizer,
        IElsysApiFactory apiFactory, IElsysRepository repository, IServiceProvider serviceProvider,
        Microsoft.Extensions.Options.IOptions<ElsysOptions> options, RootNode<api.ElsysApi> root)
    {
        _logger = logger;
        _tzProvider = tzProvider;
        _personProvider = personProvider;
        _localizer = localizer;
        _apiFactory = apiFactory;
        _repository = repository;
        _serviceProvider = serviceProvider;
        _options = options;
        _root = root;
    }

    /// <summary>
    /// Every failure before the upload starts yields a single Progression at 100 with
    /// DataError.Unknown and ends the stream. Otherwise it yields whatever the inner Upload writes
    /// to the channel.
    /// </summary>
    public async IAsyncEnumerable<Progression> Upload(string uid, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // A blank or whitespace uid targets the whole root; otherwise only the matching sub-node
        // is uploaded.
        var node = string.IsNullOrWhiteSpace(uid) ? _root : _root.GetNode(uid);
        if (node is null)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Node not found. Uid: {uid} {brand} {model} {endpoint}", nameof(Elsys2DataConsumer), uid, "TwinPro", "Elsys", _root.GetEndpoint());
            yield return new Progression(100, false, DataError.Unknown, "");
            yield break;
        }

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Start: Upload people {uid} {brand} {model} {endpoint}", nameof(Elsys2DataConsumer), _root.Uid, "TwinPro", "Elsys", _root.GetEndpoint());
        using var defForLogger = Defer.Make(() => _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Done: Upload people {uid} {brand} {model} {endpoint}", nameof(Elsys2DataConsumer), _root.Uid, "TwinPro", "Elsys", _root.GetEndpoint()));

        var resultApi = _root.TryGetApi();
        if (resultApi.IsSuccess is false)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to upload data due to api is not initialized {brand} {model} {endpoint}. Error: {error}", nameof(Elsys2DataConsumer), "TwinPro", "Elsys", _root.GetEndpoint(), resultApi.Error);
            yield return new Progression(100, false, DataError.Unknown, resultApi.Error);
            yield break;
        }

        // The upload goes ahead only if the root has an active state named "LINK_OK".
        if (_root.ListCurrentStates.StatesCollection.FirstOrDefault(x => x is { State: "LINK_OK", IsActive: true }) is null)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to upload data due to disconnected {brand} {model} {endpoint}. Error: {error}", nameof(Elsys2DataConsumer), "TwinPro", "Elsys", _root.GetEndpoint(), _localizer["link_lost"]);
            yield return new Progression(100, false, DataError.Unknown, _localizer["link_lost"]);
            yield break;
        }

        // These resets must happen before the inner task starts, because PushProgress captures
        // _progress as its starting point and reads _total and _currentChunk.
        _progress = 10;
        _channel = Channel.CreateBounded<Progression>(10);
        _peopleWithLevelConflicts.Clear();
        _total = 0;
        _currentChunk = 0;
        // Started without awaiting, so it fills the channel while the loop below drains it. The
        // bounded capacity of 10 makes the writer wait when the reader falls behind.
        var pushProgressTask = Upload(node, token);

        // The loop ends when the inner Upload completes the channel on exit.
        await foreach (var progression in _channel.Reader.ReadAllAsync(token))
        {
            yield return progression;
        }

        // Awaited after the channel is drained so that any exception from the inner task reaches
        // the caller.
        await pushProgressTask;
    }

    /// <summary>
    /// Runs the two pipelines in sequence: cleanup of all devices first, then card creation. The
    /// final message is either a conflict warning or a 100 percent success, never both.
    /// </summary>
    internal async Task Upload(IUnit node, CancellationToken token)
    {
        // Completes the channel on every exit path, including exceptions, so the reader loop in
        // the public Upload always finishes.
        using var complete = Defer.Make(() => { _channel.Writer.TryComplete(null); });

        var endpoint = _root.GetEndpoint();

        var acsPipeline = new IntentAcsPipeline(_root, _logger, _options, _serviceProvider);
        try
        {
            // Started before any intent is queued so that results are read while the deletes run.
            var pushProgressTask = PushProgress(node, acsPipeline, token);

            foreach (var device in node.GetAcsDevices())
            {
                await acsPipeline.DeleteAllCards(device, token);
                await acsPipeline.DeleteAllTimeBlocks(device, token);
                await acsPipeline.DeleteAllAccessLevels(device, token);
                await acsPipeline.DeleteAllHolidays(device, token);
                // One progress message per device after its four deletes, carrying the current
                // _progress value.
                await _channel.Writer.WriteAsync(new Progression(_progress, false, DataError.NoError, ""), token);
            }

            // CompleteWrite comes before awaiting the progress task. The finally repeats it so the
            // pipeline is closed even if a delete throws.
            acsPipeline.CompleteWrite();
            await pushProgressTask;
        }
        finally
        {
            acsPipeline.CompleteWrite();
        }

        // Runs between the cleanup pipeline and the card pipeline.
        await _repository.Vacuum(token);

        // A fresh pipeline is used for the cards. PushProgress starts again from the _progress
        // value the first pipeline reached.
        acsPipeline = new IntentAcsPipeline(_root, _logger, _options, _serviceProvider);
        try
        {
            var pushProgressTask = PushProgress(node, acsPipeline, token);
            await PushIntents(node, acsPipeline, token);

            acsPipeline.CompleteWrite();
            await pushProgressTask;
        }
        finally
        {
            acsPipeline.CompleteWrite();
        }

        // Conflicts gathered by PushProgress in either pipeline turn the final message into a
        // failure that carries the count of affected people.
        if (_peopleWithLevelConflicts.Count > 0)
        {
            var uids = string.Join(',', _peopleWithLevelConflicts);
            _logger.LogWarning(
                DriverConstants.LOG_ID,
                "[{service}] People with level conflicts {brand} {model} {endpoint}. Uids: [{uids}]",
                nameof(Elsys2DataConsumer), "TwinPro", "Elsys", endpoint, uids);
            var level = new Progression(100, false, DataError.Unknown, _localizer["users_with_conflicts", _peopleWithLevelConflicts.Count]);
            await _channel.Writer.WriteAsync(level, token);
            return;
        }

        var result = new Progression(100f, true, DataError.NoError, "");
        await _channel.Writer.WriteAsync(result, token);
    }

    /// <summary>
    /// Only readers under the node count as own access points. Only levels that are everywhere or
    /// touch one of those readers select the controllers that get a card.
    /// </summary>
    internal async Task PushIntents(IUnit node, IntentAcsPipeline acsPipeline, CancellationToken token)
    {
        var ownAccessPointUnits = node.GetNodes(x => x.Type is UnitType.Reader).ToList();

        // Each reader becomes an access point with an empty name and Timezone.Always.
        // AlwaysAccessPoint is appended so the query level covers it too.
        var accessPoints = ownAccessPointUnits.Select(x =>
            FactoryExtension.CreateAccessPoint(x.Uid, "", Timezone.Always)).Append(AccessPoint.AlwaysAccessPoint).ToList();

        // Used only as the example argument for FindAllPaged, holding one level that spans these
        // access points.
        var exampleOfPerson = new Person()
        {
            AccessData = new AccessData(new[]
            {
                FactoryExtension.CreateLevel("", 0, "", accessPoints)
            }, Array.Empty<Level>(), Array.Empty<IIdentifier>())
        };

        var asyncEnumerable = _personProvider.FindAllPaged(exampleOfPerson, token);
        await foreach (var response in asyncEnumerable)
        {
            // The total is taken from the first page of each upload.
            if (_total == 0)
            {
                // If the first page reports size 0, _total stays 0 and the next page is read
                // again.
                _total = response.PageToken.Size;
            }

            // Enumerable.Chunk throws ArgumentOutOfRangeException if MaxIntentItemsChunkSize is
            // below 1.
            foreach (var people in response.Items.Chunk(_options.Value.MaxIntentItemsChunkSize))
            {
                foreach (var person in people)
                {
                    // People without a card identifier, blocked, expired or owning none of these
                    // readers are skipped.
                    if (IsOwnPerson(person, ownAccessPointUnits) is false)
                    {
                        continue;
                    }

                    foreach (var controller in node.GetAcsDevicesByLevel(person.AccessData.Levels.Where(x =>
                                 x.IsEverywhere() || x.AccessPoints.Any(x => ownAccessPointUnits.Any(y => y.Uid == x.Uid))).ToArray()))
                    {
                        await acsPipeline.CreateCard(controller, person, token);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads results until the pipeline's result stream ends. It records conflict uids and writes
    /// one Progression per result, failed results carrying DataError.Unknown and the API error.
    /// </summary>
    internal async Task PushProgress(IUnit node, IntentAcsPipeline acsPipeline, CancellationToken token)
    {
        var endpoint = _root.GetEndpoint();
        var lastProgress = _progress;
        var maxIntents = _options.Value.MaxIntentItemsChunkSize;

        await foreach (var result in acsPipeline.GetResults(token))
        {
            foreach (var uid in result.Context.PeopleWithLevelConflict)
            {
                _peopleWithLevelConflicts.Add(uid);
            }

            _currentChunk++;

            // Example: _total 100 and chunk size 50 give 300 / 50 = 6 expected chunks. At the
            // third result the ratio is 0.5, so starting from 10 progress becomes Lerp(10, 90,
            // 0.5) = 50. A zero total or chunk size makes the ratio 1, giving 90. Ratios above 1
            // are capped at 90 by the clamp.
            var totalIntents = _total * 3;
            var amountOfProcess = maxIntents == 0 ? 0f : (float)totalIntents / maxIntents;
            var ratio = amountOfProcess == 0 ? 1f : _currentChunk / amountOfProcess;
            _progress = Math.Clamp(float.Lerp(lastProgress, 90f, ratio), 0, 90);
            _logger.LogTrace(DriverConstants.LOG_ID, "[{service}] Upload data in progress {brand} {model} at {endpoint}. Progress: {progress}%", nameof(Elsys2DataConsumer), "TwinPro", "Elsys", endpoint, _progress);
            var step = result.ApiResult.IsSuccess
                ? new Progression(_progress, false, DataError.NoError, "")
                : new Progression(_progress, false, DataError.Unknown, result.ApiResult.Error);

            await _channel.Writer.WriteAsync(step, token);
        }
    }

    /// <summary>
    /// Only a Person owning at least one reader under the root gets cards, one per controller found
    /// from its relevant levels. Any other input queues nothing.
    /// </summary>
    public async Task<DataError> CreateEntity<T>(T one, CancellationToken token)
    {
        var endpoint = _root.GetEndpoint();
        var acsPipeline = new IntentAcsPipeline(_root, _logger, _options, _serviceProvider);

        var errors = 0;
        var successes = 0;

        if (one is Person person)
        {
            var ownAccessPointUnits = _root.GetNodes(x => x.Type == UnitType.Reader && person.IsOwner(x.Uid)).ToList();
            if (IsOwnPerson(person, ownAccessPointUnits))
            {
                _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Start: Create person {uid} {brand} {model} at {endpoint}", nameof(Elsys2DataConsumer), person.Uid, "TwinPro", "Elsys", endpoint);
                using var defForLogger = Defer.Make(() => _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Done: Create person {uid} {brand} {model} at {endpoint}", nameof(Elsys2DataConsumer), person.Uid, "TwinPro", "Elsys", endpoint));

                var levels = person.AccessData.Levels.Where(x => x.IsEverywhere() || x.AccessPoints.Any(x => ownAccessPointUnits.Any(y => y.Uid == x.Uid))).ToArray();

                var controllers = _root.GetAcsDevicesByLevel(levels);
                foreach (var controller in controllers)
                {
                    await acsPipeline.CreateCard(controller, person, token);
                }
            }
        }

        // Results are read only after writing is closed, so this loop sees every queued intent's
        // outcome.
        acsPipeline.CompleteWrite();
        await foreach (var response in acsPipeline.GetResults(token))
        {
            if (response.ApiResult.IsSuccess)
            {
                ++successes;
                continue;
            }

            ++errors;
        }

        // Unknown only when no result succeeded and at least one failed. For example, 1 success
        // and 3 errors give NoError, and 0 successes with 0 errors also give NoError.
        return successes == 0 && errors > 0 ? DataError.Unknown : DataError.NoError;
    }

    public async Task<DataError> UpdateEntity<T>(T oldOne, T newOne, CancellationToken token)
    {
        var endpoint = _root.GetEndpoint();
        var acsPipeline = new IntentAcsPipeline(_root, _logger, _options, _serviceProvider);

        var errors = 0;
        var successes = 0;

        if (oldOne is Person oldPerson && newOne is Person newPerson)
        {
            _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Start: Update person {uid} {brand} {model} at {endpoint}", nameof(Elsys2DataConsumer), newPerson.Uid, "TwinPro", "Elsys", endpoint);
            using var defForLogger = Defer.Make(() => _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Done: Update person {uid} {brand} {model} at {endpoint}", nameof(Elsys2DataConsumer), newPerson.Uid, "TwinPro", "Elsys", endpoint));

            var ownAccessPointUnits = _root.GetNodes().Where(x => x.Type == UnitType.Reader && newPerson.IsOwner(x.Uid)).ToList();
            var devices = _root.GetAcsDevices();
            // Old levels are not filtered by reader ownership, so every controller tied to any old
            // level is a candidate for removal.
            var oldControllersByLevel = _root.GetAcsDevicesByLevel(oldPerson.AccessData.Levels.ToArray());

            var levels = newPerson.AccessData.Levels.Where(x => x.IsEverywhere() || x.AccessPoints.Any(x => ownAccessPointUnits.Any(y => y.Uid == x.Uid))).ToArray();
            var newControllersByLevel = _root.GetAcsDevicesByLevel(levels);
            // Controllers are matched by Uid. Only those serving old levels but none of the new
            // ones lose the old card.
            var controllersToDelete = oldControllersByLevel.Where(x => newControllersByLevel.Any(y => y.Uid == x.Uid) is false);
            foreach (var controller in controllersToDelete)
            {
                await acsPipeline.DeleteCard(controller, oldPerson, token);
            }

            // If the new person no longer qualifies, the card is deleted from every device under
            // the root, not only from the level controllers.
            if (IsOwnPerson(newPerson, ownAccessPointUnits) is false)
            {
                foreach (var controller in devices)
                {
                    await acsPipeline.DeleteCard(controller, newPerson, token);
                }
            }
            else
            {
                // A qualifying person gets UpdateCard on each controller of the new relevant
                // levels.
                foreach (var controller in newControllersByLevel)
                {
                    await acsPipeline.UpdateCard(controller, newPerson, token);
                }
            }
        }

        acsPipeline.CompleteWrite();
        await foreach (var response in acsPipeline.GetResults(token))
        {
            if (response.ApiResult.IsSuccess)
            {
                ++successes;
                continue;
            }

            ++errors;
        }

        return successes == 0 && errors > 0 ? DataError.Unknown : DataError.NoError;
    }

    public async Task<DataError> DeleteEntity<T>(T one, CancellationToken token)
    {
        var endpoint = _root.GetEndpoint();
        var acsPipeline = new IntentAcsPipeline(_root, _logger, _options, _serviceProvider);

        var errors = 0;
        var successes = 0;

        if (one is Person person)
        {
            _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Start: Delete person {uid} {brand} {model} at {endpoint}", nameof(Elsys2DataConsumer), person.Uid, "TwinPro", "Elsys", endpoint);
            using var defForLogger = Defer.Make(() => _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Done: Delete person {uid} {brand} {model} at {endpoint}", nameof(Elsys2DataConsumer), person.Uid, "TwinPro", "Elsys", endpoint));

            // Deletion targets every ACS device under the root, whatever levels the person had.
            var controllers = _root.GetAcsDevices();
            foreach (var controller in controllers)
            {
                await acsPipeline.DeleteCard(controller, person, token);
            }
        }

        acsPipeline.CompleteWrite();
        await foreach (var response in acsPipeline.GetResults(token))
        {
            if (response.ApiResult.IsSuccess)
            {
                ++successes;
                continue;
            }

            ++errors;
        }

        return successes == 0 && errors > 0 ? DataError.Unknown : DataError.NoError;
    }

    /// <summary>
    /// A null old value means create and a null new value means delete. When both are null,
    /// CreateEntity receives null and queues nothing.
    /// </summary>
    public async Task<DataError> Update<T>(T? oldOne, T? newOne, CancellationToken token)
    {
        if (oldOne is null)
        {
            return await CreateEntity(newOne, token);
        }

        if (newOne is null)
        {
            return await DeleteEntity(oldOne, token);
        }

        return await UpdateEntity(oldOne, newOne, token);
    }

    /// <summary>
    /// A person qualifies only if all four checks pass, tested in this order.
    /// </summary>
    internal static bool IsOwnPerson(Person person, IEnumerable<IUnit> accessPointUnits)
    {
        var now = DateTime.UtcNow;
        // At least one Wiegand or SmartCard identifier is required; other identifier kinds alone
        // do not qualify.
        if (person.AccessData.Identifiers.Any(x => x is Identifier<Wiegand> or Identifier<SmartCard>) is false)
        {
            return false;
        }

        if (accessPointUnits.Where(x => person.IsOwner(x.Uid)).ToList().Any() is false)
        {
            return false;
        }

        if (person.Properties.IsBlocked)
        {
            return false;
        }

        // The expiry is compared with the current UTC time. A person whose expiry equals now
        // already counts as expired.
        if (person.Properties.Expired is not null && now >= person.Properties.Expired)
        {
            return false;
        }

        return true;
    }
}
