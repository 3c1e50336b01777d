/*
 * Copies people from a person data provider into a Suprema BioStar 2 access control system,
 * through the ISupremaApi held as the root node's device logic. Upload runs a full sync as an
 * async stream of progress values. It opens a session, clears the ACS database, collects the
 * people owned by this root's door access, rebuilds ACS objects for them, then upserts each one.
 * Update applies single-record changes, but only when the root reports dynamic mode enabled.
 * Failures are logged and also written as localized error events to the root's data bus.
 */
using dralaria.boilerplate.common.extension;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.extensions;
using dralaria.driver.suprema.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using System.Runtime.CompilerServices;

namespace dralaria.driver.suprema.module.service;

internal class SupremaDataConsumer(
    ILogger logger,
    IStringLocalizer localizer,
    IDataProvider<Person> personProvider,
    RootNode<ISupremaApi> root
) : IDataConsumer
{
    private readonly ILogger _logger = logger;
    private readonly IStringLocalizer _localizer = localizer;
    private readonly IDataProvider<Person> _personProvider = personProvider;
    private readonly RootNode<ISupremaApi> _root = root;

    /// <summary>
    /// Work advances only as the caller enumerates. The values run from 15 after the clear, through
    /// 15–90 during the person upsert, to a final 100 whose flag is true only when nothing failed
    /// or was skipped.
    /// </summary>
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        var settings = _root.Settings;
        var host = settings.Get<string>("api_host");
        
        _logger.LogDebug(SupremaConstants.LOG_ID, "[{0}] Start: Upload people {1} {2} at {3}", "SupremaDataConsumer", "Suprema", "BioStar 2", host);
        
        // getApi throws here, outside any catch, when the device logic is missing, so that
        // exception ends the enumeration itself.
        var api = getApi();
        var doorAccess = _root.ToDoorAccess();

        // C# does not allow a yield inside a try block that has a catch, so the session failure is
        // carried out of the try by this flag and reported afterwards.
        var authorized = true;
        try
        {
            await api.EnsureSessionAsync(token);
        }
        catch (Exception e)
        {
            _logger.LogError(SupremaConstants.LOG_ID, e, "[{0}] Failed to authorize {1} {2} at {3}", "SupremaDataConsumer", "Suprema", "BioStar 2", host);
            authorized = false;
        }

        if (!authorized)
        {
            yield return new Progression(100, false, DataError.RealisationFailed, "");
            yield break;
        }
        
        // A failed clear ends the upload before any person is sent. Skipped objects only mark the
        // final result as failed.
        var clearResult = await api.ClearAcsDatabaseAsync(token);
        if (!clearResult.Success)
        {
            _logger.LogError(SupremaConstants.LOG_ID, "[{0}] ACS clear failed, aborting upload {1} {2} at {3}. Reason: {4}", "SupremaDataConsumer", "Suprema", "BioStar 2", host, clearResult.Error);
            var message = string.IsNullOrEmpty(clearResult.Error)
                ? _localizer["clear_acs_completed_with_errors"].Value
                : string.Join(". ",
                    _localizer["clear_acs_completed_with_errors"].Value,
                    _localizer["fmt_error_reason", clearResult.Error].Value);
            var clearedEvent = _root.CreateErrorEvent(_localizer, message);
            await _root.DataBus.Write(clearedEvent, token);
            yield return new Progression(100, false, DataError.RealisationFailed, "");
            yield break;
        }

        if (clearResult.SkippedCount > 0)
        {
            _logger.LogWarning(SupremaConstants.LOG_ID, "[{0}] ACS clear completed with {1} skipped object(s) {2} {3} at {4}, continuing upload", "SupremaDataConsumer", clearResult.SkippedCount, "Suprema", "BioStar 2", host);
        }

        yield return new Progression(15, false, DataError.None, "");
        
        // This builds one access point per distinct device uid in the door access, plus a single
        // extra point with an empty uid named "Always".
        var accessPoints = doorAccess
            .Select(
                    x => FactoryExtension.CreateAccessPoint(uid: x.DeviceIxrarenUid, name: "", timezone: Timezone.Always)
                )
            .DistinctBy(x => x.Uid)
            .Append(FactoryExtension.CreateAccessPoint(uid: "", name: "Always", timezone: Timezone.Always))
            .ToList();
        // The template person carries one level holding all these access points and is passed to
        // FindAllPaged with every page request.
        var templatePerson = new Person
        {
            AccessData = new([
                FactoryExtension.CreateLevel(
                    uid: "",
                    serialId: 0,
                    name: "",
                    accessPoints: accessPoints
                ),
            ], []),
        };

        // Every page is gathered into memory first, because RecreateAcsObjectsForUploadAsync takes
        // the whole list of people at once.
        List<Person> personsToUpload = [];

        await foreach (var page in _personProvider.FindAllPaged(templatePerson, token))
        {
            foreach (var person in page.Items)
            {
                if (person.IsOwnPerson(doorAccess))
                {
                    personsToUpload.Add(person);
                }
            }
        }
        
        // The maps returned here go to every UpsertPersonAsync call in the loop. The single-record
        // paths below call it without them.
        var acsUploadMaps = await api.RecreateAcsObjectsForUploadAsync(personsToUpload, doorAccess, token);
        
        var failuresCount = 0;
        var progress = 15f;
        var total = personsToUpload.Count;
        var current = 0;
        // Progress is reported once per chunk of ten people, not once per person. A failed person
        // is counted and the loop continues.
        foreach (var peopleChunk in personsToUpload.Chunk(10)) {
            foreach (var person in peopleChunk)
            {
                var peopleResult = await api.UpsertPersonAsync(person, doorAccess, acsUploadMaps, token);
                if (!peopleResult.Success)
                {
                    _logger.LogError(SupremaConstants.LOG_ID, "[{0}] Failed to create person {1} {2} {3} at {4}. Reason: {5}", "SupremaDataConsumer", person.Uid, "Suprema", "BioStar 2", host, peopleResult.Error);
                    failuresCount++;
                }
            }

            current += peopleChunk.Length;
            // The int current is divided by a float, so this is a fractional ratio. With 25
            // people, the chunks give 10/25 → 15+75·0.4 = 45, then 20/25 → 75, then 25/25 → 90.
            // With no people the loop never runs, and the guard against zero is not reached.
            progress = float.Lerp(15, 90, current / (total == 0 ? 1f : total));
            _logger.LogTrace(SupremaConstants.LOG_ID, "[{0}] Upload data progress {1} {2} at {3}. Progress: {4}%", "SupremaDataConsumer", "Suprema", "BioStar 2", host, progress);
            yield return new Progression(progress, false, DataError.None, "");
        }

        if (failuresCount > 0 || clearResult.SkippedCount > 0)
        {
            // The 100% value is yielded before the event is written. The event write and the
            // closing Done log run only if the caller asks for another item.
            yield return new Progression(100, false, DataError.RealisationFailed, "");

            var hasPersonFailures = failuresCount > 0;
            var hasClearSkips = clearResult.SkippedCount > 0;
            // The message covers three cases: both skips and person failures, only skips, or only
            // failures, in which case the failure count is appended.
            var message = hasClearSkips && hasPersonFailures
                ? $"{_localizer["clear_acs_completed_with_errors"].Value}. {_localizer["upload_data_completed_with_errors"].Value} {_localizer["person_data"].Value}: {failuresCount}."
                : hasClearSkips
                    ? _localizer["clear_acs_completed_with_errors"].Value
                    : $"{_localizer["upload_data_completed_with_errors"].Value} {_localizer["person_data"].Value}: {failuresCount}.";
            var completeWithErrorsEvent = _root.CreateErrorEvent(_localizer, message);
            await _root.DataBus.Write(completeWithErrorsEvent, token);
        }
        else
        {
            yield return new Progression(100, true, DataError.None, "");

            var completedEvent = _root.CreateSysInfoEvent(_localizer, _localizer["upload_data_completed"].Value);
            await _root.DataBus.Write(completedEvent, token);
        }
        
        _logger.LogDebug(SupremaConstants.LOG_ID, "[{0}] Done: Upload people {1} {2} at {3}", "SupremaDataConsumer", "Suprema", "BioStar 2", host);
    }

    /// <summary>
    /// When dynamic mode is off, every change is accepted as a no-op. A null old value means create
    /// and a null new value means delete. If both are null, Create receives null and returns
    /// InvalidEntityTypeId.
    /// </summary>
    public async Task<DataError> Update<T>(T? oldOne, T? newOne, CancellationToken token)
    {
        if (!_root.IsDynamicEnabled())
        {
            return DataError.None;
        }

        DataError error;
        if (oldOne is null)
        {
            error = await Create(_root, newOne, token);
        }
        else if (newOne is null)
        {
            error = await Delete(_root, oldOne, token);
        }
        else
        {
            error = await Update(_root, oldOne, newOne, token);
        }

        return error;
    }

    /// <summary>
    /// A non-Person value is rejected. A person not owned by this root's door access is ignored and
    /// reported as success.
    /// </summary>
    private async Task<DataError> Create<T>(RootNode<ISupremaApi> root, T? one, CancellationToken token)
    {
        if (one is not Person person)
        {
            return DataError.InvalidEntityTypeId;
        }
        
        var doorAccess = root.ToDoorAccess();
        if (!person.IsOwnPerson(doorAccess))
        {
            return DataError.None;
        }

        var result = await getApi().UpsertPersonAsync(person, doorAccess, token: token);
        
        if (!result.Success)
        {
            await writePersonError(root, "failed_create_user", result.Error, token);
            return DataError.RealisationFailed;
        }
        
        return DataError.None;
    }

    /// <summary>
    /// The old value is only type-checked. The new person is upserted, and its ownership alone
    /// decides whether the device is called.
    /// </summary>
    private async Task<DataError> Update<T>(RootNode<ISupremaApi> root, T oldOne, T newOne, CancellationToken token)
    {
        if (oldOne is not Person _ || newOne is not Person person)
        {
            return DataError.InvalidEntityTypeId;
        }
        
        var doorAccess = root.ToDoorAccess();
        if (!person.IsOwnPerson(doorAccess))
        {
            return DataError.None;
        }

        var result = await getApi().UpsertPersonAsync(person, doorAccess, token: token);
        
        if (!result.Success)
        {
            await writePersonError(root, "failed_update_user", result.Error, token);
            return DataError.RealisationFailed;
        }
        
        return DataError.None;
    }

    /// <summary>
    /// Ownership is judged on the old value, the person being removed.
    /// </summary>
    private async Task<DataError> Delete<T>(RootNode<ISupremaApi> root, T one, CancellationToken token)
    {
        if (one is not Person person)
        {
            return DataError.InvalidEntityTypeId;
        }
        
        var doorAccess = root.ToDoorAccess();
        if (!person.IsOwnPerson(doorAccess))
        {
            return DataError.None;
        }

        var result = await getApi().DeletePersonAsync(person, token);

        if (!result.Success)
        {
            await writePersonError(root, "failed_delete_user", result.Error, token);
            return DataError.RealisationFailed;
        }

        return DataError.None;
    }

    /// <summary>
    /// Without an error text the message is just the localized key. With one, the reason is
    /// appended after ". ".
    /// </summary>
    private async Task writePersonError(RootNode<ISupremaApi> root, string localizationKey, string? error, CancellationToken token)
    {
        var message = string.IsNullOrEmpty(error)
            ? _localizer[localizationKey].Value
            : string.Join(". ", _localizer[localizationKey].Value, _localizer["fmt_error_reason", error].Value);
        var ixrarenEvent = root.CreateErrorEvent(_localizer, message);
        await root.DataBus.Write(ixrarenEvent, token);
    }
    
    
    /// <summary>
    /// When the root has no device logic, this throws a CoreException with NotInitialized.
    /// </summary>
    private ISupremaApi getApi()
    {
        return _root.DeviceLogic
            ?? throw new CoreException(_localizer["err_api_not_initialized"], CoreError.NotInitialized);
    }
}
