/* Allow use common C# features - https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/ */
using System.Runtime.CompilerServices;

/* Allow dereference of all static resources - use only .cs files, avoid connected services */
using dralaria.driver.sdk_orion;
using dralaria.driver.sdk_orion.module.api;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;

/* Allow dereference of all primitives library resources */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

/* Allow dereference of all flexicore services and protocol interfaces */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;

/* Allow work with internal driver logic */
using dralaria.lib.driver;
using dralaria.lib.driver.utility;
using Microsoft.Extensions.Logging;
using RunModule;

namespace dralaria.driver.sdk_orion.module.services;

internal partial class SdkOrionDataConsumer : IDataConsumer
{
    internal event EventHandler<ProgressEventArgs>? OnProgressUpdated;

    /// <summary>
    /// Runs a whole upload to the device as an async iterator, so each step starts only when the
    /// caller asks for the next Progression. The order is: guard checks, deleting existing objects,
    /// checking each ACS node's configuration, creating the main objects, uploading people page by
    /// page, and syncing keys. Any failed guard, configuration read or create in the person loop
    /// yields one Progression carrying the error and ends the sequence. A run that is not cut short
    /// ends with Progression(100, true, Success). The collaboration-mode exit is the only other
    /// place that passes true.
    /// </summary>
    public async IAsyncEnumerable<Progression> SynchronizeAccessControlSystem(CancellationToken token = default)
    {
        // Because of the using declaration, the object from Defer.Make is disposed whenever the
        // iterator body exits. That covers normal completion, every yield break below, and a
        // caller that stops enumerating early, so the lambda that raises OnProgressUpdated with
        // 100 is tied to every exit path.
        using var progressDefer = Defer.Make(() => OnProgressUpdated?.Invoke(this, new ProgressEventArgs(100)));

        _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "[{service}] Start: Upload people {uid} {brand} {model}", 
            nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
        
        // stop when connection with the core is lost
        {
            // Only an active state named CORE_LOST stops the run. An empty states collection or an
            // inactive CORE_LOST entry lets it continue.
            if (_root.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == "CORE_LOST"))
            {
                _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Connection lost {uid} {brand} {model}", 
                    nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
                
                // No API objects have been fetched at this point, so an exit here leaves the
                // device untouched.
                yield return new Progression(100, false, DataError.ConnectionLost, _localizer["event_sdk_orion_core_lost"]);
                yield break;
            }
        }
        
        // stop when transport is not ready
        var transport = _root.Transport;
        
        // The transport is read once into a local. A missing transport is reported to the caller
        // with the same ConnectionLost error and localized text as a lost core.
        if (transport is null)
        {
            _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Transport is not initialized yet {uid} {brand} {model}", 
                nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
            
            yield return new Progression(100, false, DataError.ConnectionLost, _localizer["event_sdk_orion_core_lost"]);
            yield break;
        }
        
        // protect application from accessing when collaboration mode enabled
        {
            // In collaboration mode nothing is deleted or uploaded. The user gets a system
            // message, but the caller receives a completed, successful Progression rather than an
            // error.
            if (_root.Algorithm is RunModule.OrionRoot.ModuleAlgorithms.Collaboration)
            {
                _logger.LogWarning(sdk_orion_run.Notices.Driver.LogId, "[{service}] Upload people is not allowed in collaboration mode {uid} {brand} {model}", 
                    nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
            
                _root.SendSysMessage(_localizer["upload_data_prevented_collaboration_mode"]);
                yield return new Progression(100, true, DataError.Success, "");
                yield break;
            }
        }
        
        // start using specific access control device transport
        var progress        = 10f;
        // Batch size for two loops below: each page of persons and each access level's timezones
        // are processed in chunks of 10, with one Progression yielded after every chunk.
        var pageSize        = 10;
        // Every API object is obtained once, one after another, before anything changes on the
        // device. The same instances are reused by the delete, create, person and key phases
        // below.
        var zoneApi         = await _apiFactory.GetAccessZoneApi(_root, token);
        var shleifApi       = await _apiFactory.GetShleifApi(_root, token);
        var relayApi        = await _apiFactory.GetRelayApi(_root, token);
        var readerApi       = await _apiFactory.GetReaderApi(_root, token);
        var partitionApi    = await _apiFactory.GetPartitionApi(_root, token);
        var partitionGroupApi = await _apiFactory.GetPartitionGroupApi(_root, token);
        var timezoneApi     = await _apiFactory.GetTimezoneApi(_root, token);
        var accessPointApi  = await _apiFactory.GetAccessPointApi(_root, token);
        var accessLevelApi  = await _apiFactory.GetAccessLevelApi(_root, token);
        var personApi       = await _apiFactory.GetPersonApi(_root, token);
        var configurationApi = await _apiFactory.GetAcsConfigurationApi(_root, token);
        
        // delete existing acs objects
        {
            // Deletion runs in a fixed order, and every step is passed the same progress of 10.
            // This method yields each step's Progression without inspecting it, so a failed
            // deletion does not stop the next one here; only the caller can react by ending the
            // enumeration.
            yield return await DeleteAccessZones(progress, zoneApi, token);

            yield return await DeleteShleifes(progress, shleifApi, token);
            
            yield return await DeleteRelays(progress, relayApi, token);

            yield return await DeleteReaders(progress, readerApi, token);
            
            yield return await DeletePartitions(progress, partitionApi, token);
            
            yield return await DeletePartitionGroups(progress, partitionGroupApi, token);
            
            yield return await DeleteTimezones(progress, timezoneApi, token);
            
            yield return await DeleteAccessPoints(progress, accessPointApi, token);
            
            yield return await DeleteAccessLevels(progress, accessLevelApi, token);
            
            yield return await DeletePeoples(progress, personApi, token);
        }
        
        // verify current controller configuration status
        foreach (var node in _root.GetNodes().OfType<ACS>())
        {
            // Each ACS node among the root's nodes is checked in turn. If there are none, the loop
            // does nothing and creation starts at once.
            var status = await configurationApi.GetConfigurationStatus(node, token);
            
            // A status that cannot be read aborts the whole synchronization with
            // MisconfiguredDevice, even if earlier nodes were fine. Objects deleted above stay
            // deleted.
            if (!status.Success)
            {
                _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to read ACS configuration status {brand} {model} at {endpoint}. Reason: {error}", 
                    nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, status.Error);
                
                yield return new Progression(100, false, DataError.MisconfiguredDevice, status.Error);
                yield break;
            }
            
            _logger.LogDebug(sdk_orion_run.Notices.Driver.LogId, "[{service}] ACS configuration status. Status: {readed} {uid} {brand} {model} at {endpoint}", 
                nameof(SdkOrionDataConsumer), status.Result, node.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
            
            if (!status.Result.IsConfigurationReaded)
            {
                // Progressions from reading a node's configuration are forwarded unchanged. Their
                // success is not checked here, so the loop moves on to the next node afterwards.
                await foreach (var progression in ReadConfiguration(configurationApi, node, progress, token))
                    yield return progression; 
            }
        }

        // Progress goes from 10 to 20. It is the value shared by all creation steps and the
        // starting point for the per-page interpolation below.
        progress += 10;
        
        // create main acs objects
        {
            // Creation runs in a fixed order after the configuration check. Relays are created
            // twice through the same relayApi, first plainly and then with partitions. As with
            // deletion, results are yielded but not inspected here.
            yield return await CreateAccessZones(progress, zoneApi, token);

            yield return await CreateShleifes(progress, shleifApi, token);

            yield return await CreateRelays(progress, relayApi, token);

            yield return await CreateRelaysWithPartitions(progress, relayApi, token);

            yield return await CreateReaders(progress, readerApi, token);

            yield return await CreatePartitions(progress, partitionApi, token);

            yield return await CreatePartitionGroups(progress, partitionGroupApi, token);

            yield return await CreateAccessPoints(progress, accessPointApi, token);
        }
        
        // fetch identifiers
        var accessPointUnits = _root
            .GetNodes()
            .ToList();
        
        // Builds a query person whose single level covers one access point per root node plus the
        // always access point. This person is the filter passed to FindAllPaged. The uids in
        // accessPointUnits are also used to decide which persons and levels belong to this device.
        var accessPoints = accessPointUnits
            .Select(x => FactoryExtension.CreateAccessPoint(((INode)x).Uid, "", null!))
            .Append(AccessPoint.AlwaysAccessPoint)
            .ToList();
        
        var person = new Person
        {
            AccessData = new AccessData([FactoryExtension.CreateLevel("", 0, "", accessPoints)], [], [])
        };

        // Keeps the 20 reached before the person pages as the fixed lower end of the
        // interpolation, because progress itself is overwritten on every page.
        var iteratePersonProgress = progress;

        await foreach (var persons in _personProvider.FindAllPaged(person, token))
        {
            // The offset is capped at the page token's Size, so the ratio cannot exceed 1.
            // Example: offset 50 and Size 200 give 0.25, and Lerp(20, 90, 0.25) = 20 + 70 × 0.25 =
            // 37.5. An offset of 300 with Size 200 is capped to 200, giving a ratio of 1 and
            // progress of 90.
            var pageOffset = (float) Math.Min(persons.PageToken.PageOffset, persons.PageToken.Size);
            var relativeProgress = pageOffset / (persons.PageToken.Size == 0 ? pageOffset : persons.PageToken.Size);
            progress = Math.Clamp(float.Lerp(iteratePersonProgress, 90, relativeProgress), 0, 100);
            
            _logger.LogTrace(sdk_orion_run.Notices.Driver.LogId, "[{service}] Upload data in progress {brand} {model} at {endpoint}. Progress: {progress}%", 
                nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", transport.ServerEndPoint, progress);
            
            // A page's items are handled in chunks of up to 10. The Progression yielded after each
            // chunk carries the progress computed for the whole page.
            foreach (var newPersons in persons.Items.Chunk(pageSize))
            {
                foreach (var newPerson in newPersons)
                {
                    // Persons for whom IsOwnPerson returns false for this device's nodes are
                    // skipped without any report.
                    if (IsOwnPerson(newPerson, accessPointUnits) is false)
                        continue;

                    // Only the first level that is everywhere or has an access point on this device is
                    // uploaded. Any further levels of the person are ignored, and a person with no
                    // such level is skipped without error.
                    var ownLevel = newPerson.AccessData.Levels
                        .Where(y => y.IsEverywhere() || y.AccessPoints.Any(a => accessPointUnits.Any(u => u.Uid == a.Uid))).ToList()
                        .FirstOrDefault();
                    
                    if (ownLevel is null)
                        continue;

                    // The level's timezones, with duplicates by Uid removed. This is evaluated
                    // lazily, so it is only enumerated in the branch for levels that are not
                    // everywhere.
                    var allTimezones = ownLevel.AccessPoints
                        .Select(y => y.Timezone)
                        .DistinctBy(x => x.Uid);

                    // An everywhere level needs only the always timezone. Its link is looked up
                    // for this device under the inner id "always" and is created only when no such
                    // link exists.
                    if (ownLevel.IsEverywhere())
                    {
                        var alwaysTimezoneLink = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);

                        if (alwaysTimezoneLink is null)
                        {
                            var result = await timezoneApi.CreateAlways(token);

                            if (result.Success is false)
                            {
                                _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to create always timezone {brand} {model} at {endpoint}. Reason: {error}", 
                                    nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                                
                                // A failure to create the always timezone ends the whole upload.
                                // Persons already created on this run remain on the device.
                                yield return new Progression(progress, false, DataError.MisconfiguredDevice, result.Error);
                                yield break;
                            }
                        }
                    }
                    else
                    {
                        // The timezones of a specific level are also chunked by 10, with a
                        // Progression after each chunk. A level with no timezones yields nothing
                        // here.
                        foreach (var newTimezone in allTimezones.Chunk(pageSize))
                        {
                            foreach (var timezone in newTimezone)
                            {
                                // An always timezone inside a specific level is handled exactly
                                // like the everywhere case. The continue then skips the lookup by
                                // uid that is used for ordinary timezones.
                                if (timezone.IsAlways())
                                {
                                    var alwaysTimezoneLink = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);

                                    if (alwaysTimezoneLink is null)
                                    {
                                        var result = await timezoneApi.CreateAlways(token);

                                        if (result.Success is false)
                                        {
                                            _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", 
                                                nameof(SdkOrionDataConsumer), "always", "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                                            
                                            yield return new Progression(progress, false, DataError.MisconfiguredDevice, result.Error);
                                            yield break;
                                        }
                                    }
                                    
                                    continue;
                                }
                                
                                // A timezone is created only when no link with its Uid exists for
                                // this device. Persons sharing a timezone that already has a link
                                // therefore do not cause a second create.
                                var existsTimezone = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);

                                if (existsTimezone is null)
                                {
                                    var result = await timezoneApi.Create(token, timezone);

                                    if (result.Success is false)
                                    {
                                        _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", 
                                            nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", transport.ServerEndPoint, result.Error);
                                        
                                        yield return new Progression(progress, false, DataError.MisconfiguredDevice, result.Error);
                                        yield break;
                                    }
                                }
                            }

                            yield return new Progression(progress, false, DataError.Success, "");
                        }
                    }

                    // create access level
                    var accessLevelId = 2;
                    
                    // For an everywhere level, the accessLevelId set above stays at 2, whether the
                    // everywhere group already existed or was just created.
                    if (ownLevel.IsEverywhere())
                    {
                        var everywhereGroup = await _repository.GetLink<OrionAccessLevelLink>(_root.DeviceId, x => x.OrionAccessLevelLinks, x => x.InnerId == "everywhere", token);

                        if (everywhereGroup is null)
                        {
                            // The group and the everywhere levels are created together, and only
                            // when the "everywhere" link is missing. If the group succeeds but the
                            // levels fail, the run aborts after the group has been created.
                            var result = await accessLevelApi.CreateEverywhereGroup(token);

                            if (result.Success is false)
                            {
                                _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to create everywhere group {brand} {model} at {endpoint}. Reason: {error}", 
                                    nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", transport.ServerEndPoint, result.Error);
                                
                                yield return new Progression(progress, false, DataError.MisconfiguredDevice, result.Error);
                                yield break;
                            }
                            
                            var result2 = await accessLevelApi.CreateEverywhereLevels(token);

                            if (result2.Success is false)
                            {
                                _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to create everywhere access levels {brand} {model} at {endpoint}. Reason: {error}", 
                                    nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", transport.ServerEndPoint, result2.Error);
                                
                                yield return new Progression(progress, false, DataError.MisconfiguredDevice, result2.Error);
                                yield break;
                            }
                        }
                    }
                    else
                    {
                        // The level is looked up by its Uid. An existing link supplies the
                        // device-side id through OuterId; otherwise the id comes from the result
                        // of Create.
                        var existsAccessLevel = await _repository.GetLink<OrionAccessLevelLink>(_root.DeviceId, x => x.OrionAccessLevelLinks, x => x.InnerId == ownLevel.Uid, token);
                        
                        if (existsAccessLevel is null)
                        {
                            var result = await accessLevelApi.Create(token, ownLevel);

                            if (result.Success is false)
                            {
                                _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to create access level {uid} {brand} {model} at {endpoint}. Reason: {error}", 
                                    nameof(SdkOrionDataConsumer), ownLevel.Uid, "Bolid", "SDK Orion", transport.ServerEndPoint, result.Error);
                                
                                yield return new Progression(progress, false, DataError.MisconfiguredDevice, result.Error);
                                yield break;
                            }
                            
                            accessLevelId = result.Result;
                        }
                        else
                        {
                            accessLevelId = existsAccessLevel.OuterId;
                        }
                    }

                    // create person with key
                    {
                        // The person is created with whichever level id was chosen above. A
                        // failure aborts the whole run, so the remaining persons in this chunk and
                        // all later pages are not uploaded.
                        var result = await personApi.Create(token, newPerson, accessLevelId);

                        if (result.Success is false)
                        {
                            _logger.LogError(sdk_orion_run.Notices.Driver.LogId, "[{service}] Failed to create person {uid} {brand} {model} at {endpoint}. Reason: {error}", 
                                nameof(SdkOrionDataConsumer), newPerson.Uid, "Bolid", "SDK Orion", transport.ServerEndPoint, result.Error);
                            
                            yield return new Progression(progress, false, DataError.MisconfiguredDevice, result.Error);
                            yield break;
                        }
                    }
                }
                
                // Reached after each chunk of up to 10 persons, including chunks in which every
                // person was skipped. The caller therefore receives steady progress even when
                // nothing was written.
                yield return new Progression(progress, false, DataError.Success, "");
            }
        }

        // synchronize cards with keys depend on occured operations
        {
            // Keys are synchronized once, after every person page has been processed. The result
            // is yielded unchecked before the final success Progression.
            yield return await SynchronizeKeys(progress, personApi, token);
        }

        // wrap up with success operation
        yield return new Progression(100, true, DataError.Success, "");
    }
}

/// <summary>
/// The progress, in percent, that a synchronization has reached.
/// </summary>
internal class ProgressEventArgs(float progress) : EventArgs
{
    /// <summary>
    /// A percentage set only by the constructor. In this method the value passed is always 100,
    /// from the deferred action registered at the start of SynchronizeAccessControlSystem.
    /// </summary>
    internal float Progress { get; } = progress;
}
