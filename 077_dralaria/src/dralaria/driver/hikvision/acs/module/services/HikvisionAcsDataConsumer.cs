/*
 * Synchronises people, timezones and access levels from the system's data store onto one
 * access-control device, identified by its serial number. Upload does a full resynchronisation. It
 * clears users, timezones and face libraries on the device, recreates a face library and an
 * always-on timezone, then pages through people and creates them in chunks of ten, reporting
 * progress. Update handles single changes by dispatching to create, delete or update handlers.
 * Those handlers consult repository links, keyed by serial number, to decide whether an object
 * already exists on the device. All device-side creation goes through the private create
 * overloads, which first ensure the needed timezones, then create people, then upload their cards
 * and faces.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.extensions;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.driver.hikvision.acs.module.services.db;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;

namespace dralaria.driver.hikvision.acs.module.services;

/// <summary>
/// Implements the data-consumer contract for one device node. The API facades and door-unit list
/// are all taken from the root node at construction.
/// </summary>
internal class HikvisionAcsDataConsumer(RootNode<IHikvisionApi> root, IDataProvider<Person> personProvider, IHikvisionRepository repository, IStringLocalizer localizer, ILogger logger) : IDataConsumer
{
    private readonly RootNode<IHikvisionApi> _root = root;
    private readonly IDataProvider<Person> _personProvider = personProvider;
    private readonly IHikvisionRepository _repository = repository;
    private readonly IStringLocalizer _localizer = localizer;
    private readonly ILogger _logger = logger;
    /// <summary>
    /// Field initialisers run in textual order, so a root without DeviceLogic throws here first.
    /// The repeated checks on the following lines are only reached when DeviceLogic is present.
    /// </summary>
    private readonly IHikvisionApi _hikvisionApi = root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ProcessingFailed);
    private readonly IPersonApi _personApi = (root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ProcessingFailed)).GetPersonApi();
    /// <summary>
    /// The card API gets the root's card converter. uploadPersonLinkedData later filters
    /// identifiers with the same converter's CanConvert.
    /// </summary>
    private readonly ICardApi _cardApi = (root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ProcessingFailed)).GetCardApi(root.GetCardConverter());
    private readonly ITimezoneApi _timezoneApi = (root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ProcessingFailed)).GetTimezoneApi();
    private readonly IFingerPrintApi _fingerPrintApi = (root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ProcessingFailed)).GetFingerPrintApi();
    private readonly IFaceApi _faceApi = (root.DeviceLogic ?? throw new CoreException("Service is not initialized", CoreError.ProcessingFailed)).GetFaceApi();
    /// <summary>
    /// The door units are copied into a new collection once at construction, so nodes added to the
    /// root afterwards are not seen. Every ownership and access-point check in this class compares
    /// against these units' Uid values.
    /// </summary>
    private readonly IReadOnlyCollection<IDoorUnit> _accessPoints = [.. root.GetNodes().OfType<IDoorUnit>()];

    /// <summary>
    /// Progress runs 5, 10, 15 and 20 for the device wipe and setup, then 20–90 across the people,
    /// then done. Any failed setup step yields a 100% fault progression and ends the enumeration,
    /// leaving the device partly cleared.
    /// </summary>
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "[{0}] Start: upload. Serial: {serial}", nameof(HikvisionAcsDataConsumer), _hikvisionApi.SerialNumber);
        using var _ = Defer.Make(() => _logger.LogDebug(DriverConsts.LogId, "[{0}] Done: upload. Serial: {serial}", nameof(HikvisionAcsDataConsumer), _hikvisionApi.SerialNumber));

        // Deletion on the device is asynchronous: this only starts it, and the loop below polls
        // its status.
        if (!(await _personApi.StartDeletingAllUserWithLinkedData(token)).IsSuccess)
        {
            yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");
            yield break;
        }

        // Polls until the device reports a final state. Success clears the local person links for
        // this serial, Processing waits and polls again, and Failed aborts. A status the switch
        // does not match reaches the break below and leaves the loop without clearing links.
        while (true)
        {
            var deletionProgress = await _personApi.GetUserDeletionProgress(token);

            if (!deletionProgress.IsSuccess)
            {
                yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");
                yield break;
            }

            switch (deletionProgress.Data)
            {
                case HikSDKWrapper.isapi.models.DeletingStatus.Success:
                    await _repository.DeleteLinks<HikPersonLink>(c => c.PeopleLinks, _hikvisionApi.SerialNumber, token);
                    break;
                case HikSDKWrapper.isapi.models.DeletingStatus.Processing:
                    // Waits two seconds between status polls. The continue then skips the final
                    // break, so the loop polls again.
                    await Task.Delay(2000);
                    continue;
                case HikSDKWrapper.isapi.models.DeletingStatus.Failed:
                    yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");
                    yield break;
            }

            // Reached only after the Success case (or an unmatched status), ending the polling
            // loop.
            break;
        }

        // Runs only after the device-side deletion succeeded and the person links for this serial
        // were deleted.
        await _repository.ResetPersonId(_hikvisionApi.SerialNumber, token);

        yield return Progression.Create(5.0f);

        if (!(await _timezoneApi.DeleteAll(token)).IsSuccess)
        {
            yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");
            yield break;
        }

        yield return Progression.Create(10);

        if (!(await _faceApi.DeleteAllFacePictureLibs(token)).IsSuccess)
        {
            yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");
            yield break;
        }

        // The create overloads look up the face library of type BlackFD in the repository and
        // throw if faces are supported and none is found. So this library must exist before any
        // person is uploaded.
        var getFacePictureLibResult = await _faceApi.CreateFacePictureLib("IXRARENFaces", HikSDKWrapper.isapi.models.FaceLibType.BlackFD, token);

        if (!getFacePictureLibResult.IsSuccess)
        {
            yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");
            yield break;
        }

        yield return Progression.Create(15.0f);

        // Creates the Always timezone. The filter below also adds an access point named "Always"
        // alongside the device's door units.
        if (!(await _timezoneApi.Create(Timezone.Always, token)).IsSuccess)
        {
            yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");
            yield break;
        }

        yield return Progression.Create(20.0f);

        var errors = new UploadErrors();
        // One access point per door unit of this device, plus one with an empty uid and the name
        // "Always". They are wrapped below in a single level used as the selection filter for
        // FindAllPaged.
        var accessPoints = _accessPoints.Select(d => FactoryExtension.CreateAccessPoint(d.Uid, "", null))
            .Append(FactoryExtension.CreateAccessPoint("", "Always", null))
            .ToArray();

        // How this filter selects people is decided by the provider. This code only passes it
        // through and uploads whatever pages come back.
        var filter = new Person() { AccessData = new AccessData([FactoryExtension.CreateLevel("", 0, "", accessPoints)], [], []) };

        await foreach (var response in _personProvider.FindAllPaged(filter, token))
        {
            // Each chunk of up to ten people goes through the list overload of create, and the
            // returned error counters are summed into errors.
            var chunks = response.Items.Chunk(10);
            // The counter starts at the page's offset so progress keeps increasing across pages
            // rather than restarting for each page.
            int personCounter = response.PageToken.PageOffset;

            foreach (var chunk in chunks)
            {
                errors += await create(chunk, token);
                personCounter += chunk.Length;

                // Maps the processed fraction onto the 20–90 range. Example: PageOffset 40, Size
                // 200 and a chunk of 10 give a counter of 50 and progress 20 + 70 × 0.25 = 37.5.
                yield return new Progression(float.Lerp(20, 90, (float)personCounter / response.PageToken.Size), false, DataError.NoError, "");
            }
        }

        // The 100% fault progression is yielded before the report is built and written to the data
        // bus. CreateDone is still yielded afterwards.
        if (errors.Any)
        {
            yield return new Progression(100.0f, false, DataError.DataProcessingFault, "");

            var report = new System.Text.StringBuilder(_localizer["data_upload_completed_with_errors"]);

            // Each non-zero counter appends one segment to the localized header. Three failed
            // people, for example, append " <people text>: 3.".
            var errorMessageFmt = " {0}: {1}.";

            if (errors.Timezones > 0)
            {
                report.AppendFormat(errorMessageFmt, _localizer["timezones"], errors.Timezones);
            }

            if (errors.People > 0)
            {
                report.AppendFormat(errorMessageFmt, _localizer["people"], errors.People);
            }

            if (errors.Cards > 0)
            {
                report.AppendFormat(errorMessageFmt, _localizer["cards"], errors.Cards);
            }

            if (errors.Photos > 0)
            {
                report.AppendFormat(errorMessageFmt, _localizer["photos"], errors.Photos);
            }

            if (errors.Fingerprints > 0)
            {
                report.AppendFormat(errorMessageFmt, _localizer["fingerprints"], errors.Fingerprints);
            }

            var message = EventExtension.CreateErrorEvent(_root, _localizer, report.ToString());

            await _root.DataBus.Write(message, token);
        }

        yield return Progression.CreateDone(string.Empty);
    }

    /// <summary>
    /// Null arguments choose the action: a null old object means create the new one, and a null new
    /// object means delete the old one. If both are null the first arm wins, and ProcessCreate gets
    /// null, matches no type and returns NoError.
    /// </summary>
    public Task<DataError> Update<T>(T? oldOne, T? newOne, CancellationToken token)
    {
        return (oldOne is null, newOne is null) switch
        {
            (true, _) => ProcessCreate(newOne!, token),
            (_, true) => ProcessDelete(oldOne!, token),
            _ => ProcessUpdate(oldOne!, newOne!, token)
        };
    }

    /// <summary>
    /// Handles only Timezone and Person; any other type returns NoError. Both branches return
    /// NoError without contacting the device when a repository link for the Uid already exists on
    /// this serial.
    /// </summary>
    public async Task<DataError> ProcessCreate<T>(T obj, CancellationToken token)
    {
        if (obj is Timezone timezone)
        {
            _logger.LogDebug(DriverConsts.LogId, "[{0}] Start: Create timezone. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
            using var _ = Defer.Make(() => _logger.LogDebug(DriverConsts.LogId, "[{0}] Done: Create timezone. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber));

            if (await _repository.GetLink<HikTimeZoneLink?>(c => c.TimeZoneLinks, _hikvisionApi.SerialNumber, tz => tz.InnerId == timezone.Uid, token) is not null)
            {
                _logger.LogWarning(DriverConsts.LogId, "[{0}] Timezone already exists. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
                return DataError.NoError;
            }

            var result = await _timezoneApi.Create(timezone, token);

            if (!result.IsSuccess)
            {
                // When the device returned no error text, only the localized message is used.
                // Otherwise the device text is appended after ". ".
                var errorMessage = string.IsNullOrEmpty(result.Error) ? _localizer["failed_to_create_timezone_fmt", timezone.Name] :
                                        string.Join(". ", _localizer["failed_to_create_timezone_fmt", timezone.Name], result.Error);

                var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                await _root.DataBus.Write(message, token);

                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create timezone. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
                return DataError.DataProcessingFault;
            }

            return DataError.NoError;
        }

        if (obj is Person person)
        {
            _logger.LogDebug(DriverConsts.LogId, "[{0}] Start: Create person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
            using var _ = Defer.Make(() => _logger.LogDebug(DriverConsts.LogId, "[{0}] Done: Create person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber));

            if (await _repository.GetLink<HikPersonLink?>(c => c.PeopleLinks, _hikvisionApi.SerialNumber, p => p.InnerId == person.Uid, token) is not null)
            {
                _logger.LogWarning(DriverConsts.LogId, "[{0}] Person already exists. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
                return DataError.NoError;
            }

            // A person who is not owned by this device (see isOwnPerson) is ignored, and the
            // method falls through to NoError.
            if (isOwnPerson(person, _accessPoints))
            {
                // The list overload already posts an event for each failed timezone, person, card
                // or face. This adds one more event naming the person when any counter is
                // non-zero.
                if ((await create([person], token)).Any)
                {
                    var message = EventExtension.CreateErrorEvent(_root, _localizer, _localizer["failed_to_create_person_fmt", person.Bio.ToString()]);

                    await _root.DataBus.Write(message, token);

                    return DataError.DataProcessingFault;
                }
            }
        }

        return DataError.NoError;
    }

    /// <summary>
    /// Only Person is handled. The device deletion is attempted without checking a repository link
    /// or ownership, and failures post a localized event and return a fault.
    /// </summary>
    public async Task<DataError> ProcessDelete<T>(T obj, CancellationToken token)
    {
        if (obj is Person person)
        {
            _logger.LogDebug(DriverConsts.LogId, "[{0}] Start: Delete person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
            using var _ = Defer.Make(() => _logger.LogDebug(DriverConsts.LogId, "[{0}] Done: Delete person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber));

            var deleteResult = await _personApi.DeleteWithLinkedData([person], token);

            if (!deleteResult.IsSuccess)
            {
                var errorMessage = string.IsNullOrEmpty(deleteResult.Error) ? _localizer["failed_to_delete_person_fmt", person.Bio.ToString()] :
                                        string.Join(". ", _localizer["failed_to_delete_person_fmt", person.Bio.ToString()], deleteResult.Error);

                var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                await _root.DataBus.Write(message, token);

                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to delete person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
                return DataError.DataProcessingFault;
            }
        }

        return DataError.NoError;
    }

    /// <summary>
    /// For people the outcome depends on the link and ownership. A linked owned person is deleted
    /// and recreated, a linked person no longer owned is deleted, and an unlinked owned person is
    /// created; an unlinked person who is not owned is left alone. Timezones are updated only when
    /// already linked. A level change re-evaluates every person in the new level when either
    /// version touches this device.
    /// </summary>
    private async Task<DataError> ProcessUpdate<T>(T oldObj, T newObj, CancellationToken token)
    {
        if (oldObj is Person oldPerson && newObj is Person person)
        {
            _logger.LogDebug(DriverConsts.LogId, "[{0}] Start: Update person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
            using var _ = Defer.Make(() => _logger.LogDebug(DriverConsts.LogId, "[{0}] Done: Update person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber));

            var hikLink = await _repository.GetLink<HikPersonLink?>(c => c.PeopleLinks, _hikvisionApi.SerialNumber, p => p.InnerId == person.Uid, token);
            var isOwnPerson = this.isOwnPerson(person, _accessPoints);

            if (hikLink is not null)
            {
                if (isOwnPerson)
                {
                    // Repeats the lookup made at the start of this branch. A null result here
                    // fails the update with an error event.
                    var link = await _repository.GetLink<HikPersonLink?>(c => c.PeopleLinks, _hikvisionApi.SerialNumber, p => p.InnerId == person.Uid, token);

                    if (link is null)
                    {
                        var message = EventExtension.CreateErrorEvent(_root, _localizer, _localizer["failed_to_update_person_fmt", person.Bio.ToString()]);

                        await _root.DataBus.Write(message, token);

                        _logger.LogError(DriverConsts.LogId, "[{0}] Failed to update person. Person link not found. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
                        return DataError.DataProcessingFault;
                    }

                    // The old person is removed first so the new one can be created under the same
                    // employee number, link.OuterId. That keeps the device identity of the person
                    // unchanged.
                    var deleteResult = await _personApi.DeleteWithLinkedData([oldPerson], token);

                    if (!deleteResult.IsSuccess)
                    {
                        var message = EventExtension.CreateErrorEvent(_root, _localizer, _localizer["failed_to_update_person_fmt", person.Bio.ToString()]);

                        await _root.DataBus.Write(message, token);

                        _logger.LogError(DriverConsts.LogId, "[{0}] Failed to delete person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
                        return DataError.DataProcessingFault;
                    }

                    var createResult = await create(person, link.OuterId, token);

                    // Only a failed person record triggers the rollback. Timezone, card or face
                    // failures after the person was created still end in NoError.
                    if (createResult.People > 0)
                    {
                        // Tries to put the old person back under the same employee number. A
                        // failed restore is only logged, and the update is reported as a fault
                        // either way.
                        var restoreResult = await create(oldPerson, link.OuterId, token);

                        if (restoreResult.Any)
                        {
                            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to restore person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), oldPerson.Uid, _hikvisionApi.SerialNumber);
                        }

                        var message = EventExtension.CreateErrorEvent(_root, _localizer, _localizer["failed_to_update_person_fmt", person.Bio.ToString()]);

                        await _root.DataBus.Write(message, token);

                        return DataError.DataProcessingFault;
                    }

                    return DataError.NoError;
                }
                else
                {
                    var result = await _personApi.DeleteWithLinkedData([oldPerson], token);

                    if (!result.IsSuccess)
                    {
                        var errorMessage = string.IsNullOrEmpty(result.Error) ? _localizer["failed_to_update_person_fmt", person.Bio.ToString()] :
                                                string.Join(". ", _localizer["failed_to_update_person_fmt", person.Bio.ToString()], result.Error);

                        var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                        await _root.DataBus.Write(message, token);

                        _logger.LogError(DriverConsts.LogId, "[{0}] Failed to delete person. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), person.Uid, _hikvisionApi.SerialNumber);
                        return DataError.DataProcessingFault;
                    }

                    return DataError.NoError;
                }
            }
            else
            {
                if (isOwnPerson)
                {
                    var innerErrors = await create([person], token);

                    if (innerErrors.Any)
                    {
                        var message = EventExtension.CreateErrorEvent(_root, _localizer, _localizer["failed_to_update_person_fmt", person.Bio.ToString()]);

                        await _root.DataBus.Write(message, token);

                        return DataError.DataProcessingFault;
                    }
                }

                return DataError.NoError;
            }
        }

        if (oldObj is Timezone oldTimezone && newObj is Timezone timezone)
        {
            _logger.LogDebug(DriverConsts.LogId, "[{0}] Start: Update timezone. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
            using var _ = Defer.Make(() => _logger.LogDebug(DriverConsts.LogId, "[{0}] Done: Update timezone. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber));

            // A timezone with no link for this serial was never uploaded to this device, so there
            // is nothing to update.
            if (await _repository.GetLink<HikTimeZoneLink?>(c => c.TimeZoneLinks, _hikvisionApi.SerialNumber, tz => tz.InnerId == timezone.Uid, token) is null)
            {
                _logger.LogDebug(DriverConsts.LogId, "[{0}] Timezone update skipped. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
                return DataError.NoError;
            }

            var result = await _timezoneApi.Update(timezone, token);

            if (!result.IsSuccess)
            {
                var errorMessage = string.IsNullOrEmpty(result.Error) ? _localizer["failed_to_update_timezone_fmt", timezone.Name] :
                                        string.Join(". ", _localizer["failed_to_update_timezone_fmt", timezone.Name], result.Error);

                var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                await _root.DataBus.Write(message, token);

                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to update timezone. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
                return DataError.DataProcessingFault;
            }
        }

        if (oldObj is Level lvl && newObj is Level level)
        {
            _logger.LogDebug(DriverConsts.LogId, "[{0}] Start: Update level. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), level.Uid, _hikvisionApi.SerialNumber);
            using var _ = Defer.Make(() => _logger.LogDebug(DriverConsts.LogId, "[{0}] Done: Update level. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), level.Uid, _hikvisionApi.SerialNumber));

            // A level matters to this device when any of its access points has the Uid of one of
            // this device's door units. The old and new versions are both checked, so removing the
            // last such access point still triggers processing.
            bool hasApOld = lvl.AccessPoints.Any(this.hasAp<T>);
            bool hasApNew = level.AccessPoints.Any(this.hasAp<T>);

            if (hasApOld || hasApNew)
            {
                // Selects the people who hold the updated level, and each is re-evaluated against
                // this device below.
                var filter = new Person() { AccessData = new AccessData([FactoryExtension.CreateLevel(level.Uid, 0, string.Empty, [])], []) };

                await foreach (var response in _personProvider.FindAllPaged(filter, token))
                {
                    foreach (var levelPerson in response.Items)
                    {
                        // A linked owned person is updated in place with this device's access
                        // points, and a linked person no longer owned is deleted. An unlinked
                        // owned person is created. The first failure returns at once, leaving the
                        // remaining people of this and later pages unprocessed.
                        if (await _repository.GetLink<HikPersonLink?>(c => c.PeopleLinks, _hikvisionApi.SerialNumber, p => p.InnerId == levelPerson.Uid, token) is not null)
                        {
                            if (isOwnPerson(levelPerson, _accessPoints))
                            {
                                var result = await _personApi.Update(levelPerson, _accessPoints, token);

                                if (!result.IsSuccess)
                                {
                                    var errorMessage = string.IsNullOrEmpty(result.Error) ? _localizer["failed_to_update_level_fmt", level.Name] :
                                                            string.Join(". ", _localizer["failed_to_update_level_fmt", level.Name], result.Error);

                                    var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                                    // Uses CancellationToken.None so the error event is still
                                    // written when the operation's token has been cancelled.
                                    await _root.DataBus.Write(message, CancellationToken.None);

                                    _logger.LogError(DriverConsts.LogId, "[{0}] Person update result was not successful. Uid: {personUid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), levelPerson.Uid, _hikvisionApi.SerialNumber);
                                    return DataError.DataProcessingFault;
                                }
                            }
                            else
                            {
                                var result = await _personApi.DeleteWithLinkedData([levelPerson], token);

                                if (!result.IsSuccess)
                                {
                                    var errorMessage = string.IsNullOrEmpty(result.Error) ? _localizer["failed_to_update_level_fmt", level.Name] :
                                                            string.Join(". ", _localizer["failed_to_update_level_fmt", level.Name], result.Error);

                                    var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                                    await _root.DataBus.Write(message, CancellationToken.None);

                                    _logger.LogError(DriverConsts.LogId, "[{0}] Person deletion result was not successful. Uid: {personUid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), levelPerson.Uid, _hikvisionApi.SerialNumber);
                                    return DataError.DataProcessingFault;
                                }
                            }
                        }
                        else if (isOwnPerson(levelPerson, _accessPoints))
                        {
                            var innerErrors = await create([levelPerson], token);

                            if (innerErrors.Any)
                            {
                                var message = EventExtension.CreateErrorEvent(_root, _localizer, _localizer["failed_to_update_level_fmt", level.Name]);

                                await _root.DataBus.Write(message, CancellationToken.None);

                                return DataError.DataProcessingFault;
                            }
                        }
                    }
                }
            }
        }

        return DataError.NoError;
    }

    /// <summary>
    /// Creates one person under a caller-given employee number and is used by the update path to
    /// keep that number. Unlike the list overload, timezone failures here are only counted and
    /// logged, with no event. A failed person returns at once with People set to 1, so no cards or
    /// faces are uploaded.
    /// </summary>
    private async Task<UploadErrors> create(Person person, string employeeNo, CancellationToken token)
    {
        var errors = new UploadErrors();
        var faceLibrary = await _repository.GetFacePictureLib(_hikvisionApi.SerialNumber, l => l.Type == HikSDKWrapper.isapi.models.FaceLibType.BlackFD, token);

        // Throws NotFound when the device supports faces but no BlackFD library is recorded for
        // this serial, which is the state before Upload has created one.
        if (_hikvisionApi.DeviceAbilities.FaceSupported && faceLibrary is null)
        {
            throw new CoreException("Face picture library not found", CoreError.NotFound);
        }

        if (_hikvisionApi.DeviceAbilities.SchedulesSupported)
        {
            var accessPointsUids = _accessPoints.Select(ap => ap.Uid).ToArray();
            // Collects the timezones of the person's access points that belong to this device, one
            // per timezone Uid. Example: two levels that both grant door A with timezone T and
            // door B with timezone T yield T once.
            var timezones = person.AccessData.Levels.SelectMany(l => l.AccessPoints)
                                                .Where(ap => accessPointsUids.Contains(ap.Uid))
                                                .Select(ap => ap.Timezone)
                                                .DistinctBy(ap => ap.Uid);

            foreach (var timezone in timezones)
            {
                // Skips timezones that already have a link for this serial. Only unlinked ones are
                // sent to the device.
                if (await _repository.GetLink<HikTimeZoneLink?>(c => c.TimeZoneLinks, _hikvisionApi.SerialNumber, tz => tz.InnerId == timezone.Uid, token) is null)
                {
                    var result = await _timezoneApi.Create(timezone, token);

                    if (!result.IsSuccess)
                    {
                        _logger.LogError(DriverConsts.LogId, "[{0}] Timezone upload result was not successful. Uid: {timezoneUid} Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
                        errors.Timezones++;
                    }
                }
            }
        }

        // Creates the person record on the device with this device's door units. Cards and faces
        // are uploaded only after this succeeds.
        var personResult = await _personApi.Create(person, employeeNo, _accessPoints, token);

        if (!personResult.IsSuccess)
        {
            errors.People++;
            return errors;
        }

        errors += await uploadPersonLinkedData(person, faceLibrary, token);

        return errors;
    }

    /// <summary>
    /// Bulk variant used by Upload, ProcessCreate and level updates. For every person it first
    /// ensures that timezone on this device's access points exists, then streams the person
    /// creations, posting a localized event for each failure. Failed people are counted and
    /// skipped, while successful ones get their cards and face uploaded.
    /// </summary>
    private async Task<UploadErrors> create(IEnumerable<Person> people, CancellationToken token)
    {
        var errors = new UploadErrors();
        var cardConverter = _root.GetCardConverter();

        var faceLibrary = await _repository.GetFacePictureLib(_hikvisionApi.SerialNumber, l => l.Type == HikSDKWrapper.isapi.models.FaceLibType.BlackFD, token);

        if (_hikvisionApi.DeviceAbilities.FaceSupported && faceLibrary is null)
        {
            throw new CoreException("Face picture library not found", CoreError.NotFound);
        }

        if (_hikvisionApi.DeviceAbilities.SchedulesSupported)
        {
            var accessPointsUids = _accessPoints.Select(ap => ap.Uid).ToArray();
            foreach (var person in people)
            {
                var timezones = person.AccessData.Levels.SelectMany(l => l.AccessPoints)
                                                .Where(ap => accessPointsUids.Contains(ap.Uid))
                                                .Select(ap => ap.Timezone)
                                                .DistinctBy(ap => ap.Uid);

                foreach (var timezone in timezones)
                {
                    if (await _repository.GetLink<HikTimeZoneLink?>(c => c.TimeZoneLinks, _hikvisionApi.SerialNumber, tz => tz.InnerId == timezone.Uid, token) is null)
                    {
                        var result = await _timezoneApi.Create(timezone, token);

                        if (!result.IsSuccess)
                        {
                            var errorMessage = string.IsNullOrEmpty(result.Error) ? _localizer["failed_to_create_timezone_fmt", timezone.Name] :
                                                    $"{_localizer["failed_to_create_timezone_fmt", timezone.Name]}. {result.Error}";

                            var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                            await _root.DataBus.Write(message, token);

                            _logger.LogError(DriverConsts.LogId, "[{0}] Timezone upload result was not successful. Uid: {timezoneUid} Serial: {serial}", nameof(HikvisionAcsDataConsumer), timezone.Uid, _hikvisionApi.SerialNumber);
                            errors.Timezones++;
                        }
                    }
                }
            }
        }

        // Each streamed result carries the person in Data even on failure, which is how the error
        // text can name them.
        await foreach (var result in _personApi.Create(people, _accessPoints, token))
        {
            if (!result.IsSuccess)
            {
                var errorMessage = string.IsNullOrEmpty(result.Error) ? _localizer["failed_to_create_person_fmt", result.Data.Bio.ToString()] :
                                        $"{_localizer["failed_to_create_person_fmt", result.Data.Bio.ToString()]}. {result.Error}";

                var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                await _root.DataBus.Write(message, token);

                errors.People++;

                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to upload Person. Serial: {serial}", nameof(HikvisionAcsDataConsumer), _hikvisionApi.SerialNumber);

                continue;
            }

            errors += await uploadPersonLinkedData(result.Data, faceLibrary, token);
        }

        return errors;
    }

    /// <summary>
    /// Uploads each convertible identifier as a card, and at most one face picture when the device
    /// supports faces. A failure posts an event, increments the matching counter and moves on, so
    /// one bad card does not stop the rest. faceLibrary can be null when faces are unsupported, and
    /// it is only used inside the face-supported branch.
    /// </summary>
    async private Task<UploadErrors> uploadPersonLinkedData(Person person, HikFacePictureLibrary faceLibrary, CancellationToken token)
    {
        var errors = new UploadErrors();
        var cardConverter = _root.GetCardConverter();
        var cards = person.AccessData.Identifiers.Where(cardConverter.CanConvert);

        foreach (var card in cards)
        {
            var result = await _cardApi.Create(person.Uid, card, token);

            if (!result.IsSuccess)
            {
                var errorMessage = string.IsNullOrEmpty(result.Error) ? $"{person.Bio}. {_localizer["failed_to_create_card"]}" :
                                        $"{person.Bio}. {_localizer["failed_to_create_card"]}. {result.Error}";

                var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                await _root.DataBus.Write(message, token);

                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to upload card. Person uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), card.Uid, _hikvisionApi.SerialNumber);
                errors.Cards++;
            }
        }

        if (_hikvisionApi.DeviceAbilities.FaceSupported)
        {
            // Only the first picture identifier is uploaded; any further pictures are ignored.
            var face = person.AccessData.Identifiers.OfType<Identifier<Picture>>().FirstOrDefault();

            // A person without a picture identifier gets no face upload, and this is not counted
            // as an error.
            if (face != default)
            {
                var result = await _faceApi.Create(face, faceLibrary, person, token);

                if (!result.IsSuccess)
                {
                    var errorMessage = string.IsNullOrEmpty(result.Error) ? $"{person.Bio}. {_localizer["failed_to_create_face"]}" :
                                            $"{person.Bio}. {_localizer["failed_to_create_face"]}. {result.Error}";

                    var message = EventExtension.CreateErrorEvent(_root, _localizer, errorMessage);

                    await _root.DataBus.Write(message, token);

                    _logger.LogError(DriverConsts.LogId, "[{0}] Failed to upload face. Uid: {uid}. Serial: {serial}", nameof(HikvisionAcsDataConsumer), face.Uid, _hikvisionApi.SerialNumber);
                    errors.Photos++;
                }
            }
        }

        return errors;
    }

    /// <summary>
    /// A person counts as this device's when any of their levels is IsEverywhere, or when IsOwner
    /// holds for the Uid of any of the given door units. A person with no levels and no matching
    /// ownership is not the device's.
    /// </summary>
    private bool isOwnPerson(Person person, IEnumerable<IDoorUnit> apUnits)
    {
        return person.AccessData.Levels.Any(l => l.IsEverywhere())
            || apUnits.Any(ap => person.IsOwner(ap.Uid));
    }

    /// <summary>
    /// Compares only Uid values against this device's door units. The type parameter plays no part
    /// in the result.
    /// </summary>
    private bool hasAp<T>(AccessPoint ap)
    {
        return _accessPoints.Any(r => r.Uid == ap.Uid);
    }
}
