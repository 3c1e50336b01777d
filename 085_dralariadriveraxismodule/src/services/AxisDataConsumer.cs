/*
 * Pushes access-control data from the injected providers to the device logic of an Axis root node,
 * either as a staged full upload or as single-item create, update and delete calls. Upload reads
 * time zones, access levels and persons, filters levels and persons by whether they belong to this
 * controller, and streams progress while sending batches. The two-argument Update is the
 * single-item entry point: it routes to Create, Delete or the rooted Update depending on which
 * side is null. Ownership is judged in two ways: levels by repository lookups of their access
 * points, persons by IsOwner against the root's AccessPointUnit child nodes.
 */
using dralaria.boilerplate.common.interfaces;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.axis.module.consts;
using dralaria.driver.axis.module.devices;
using dralaria.driver.axis.module.devices.childs;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.models;
using dralaria.driver.axis.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.@extension;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.axis.module.services;

/// <summary>
/// Axis consumer service
/// </summary>
public class AxisDataConsumer:
    IDataConsumer
{
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;

    private readonly IDataProvider<Person> _personProvider;
    private readonly IDataProvider<Timezone> _tzProvider;
    private readonly IDataProvider<Level> _accessLevelProvider;
    /// <summary>
    /// Used for ownership lookups: access points during Upload, and stored persons of this device
    /// when an updated person no longer belongs here.
    /// </summary>
    private readonly IAxisRepository _repository;

    /// <summary>
    /// Supplies the device logic and child nodes for Upload and the two-argument Update; the other
    /// public methods take their root as a parameter instead.
    /// </summary>
    private readonly RootNode<AxisDevice> _root;

    public string Brand => "Axis";

    public string Model => "Entry Manager";

    /// <summary>
    /// Dependencies are stored as given with no null checks here; Upload checks the device logic
    /// and the three providers itself and throws if any is missing.
    /// </summary>
    public AxisDataConsumer(
        ILogger logger,
        RootNode<AxisDevice> root,
        IStringLocalizer stringLocalizer,
        IAxisRepository repository,
        IDataProvider<Person> dataProvider,
        IDataProvider<Timezone> ttimezoneProvider,
        IDataProvider<Level> levelProvider)
    {
        _logger = logger;
        _localizer = stringLocalizer;
        _personProvider = dataProvider;
        _tzProvider = ttimezoneProvider;
        _accessLevelProvider = levelProvider;
        _repository = repository;
        _root = root;
    }

    /// <summary>
    /// Full upload in a fixed order: time zones, then access levels, then credentials and persons
    /// are cleared and persons are re-sent. Each stage first clears the controller's data, then
    /// adds in batches of 100. Any failed device call yields Progression(100, false, RealisationFailed)
    /// and ends the stream. Cancellation ends it without a final progress item, so the consumer
    /// sees no failure report.
    /// </summary>
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        var root = _root.DeviceLogic;

        // This guard throws before any progress is yielded, so a missing dependency surfaces as an
        // exception to the enumerating caller rather than as a failed Progression.
        if(root == null
           || _tzProvider == null
           || _personProvider == null
           || _accessLevelProvider == null)
            throw new CoreException("Services isn't initialized", CoreError.Unknown);

        // clean all timezones
        var resultClearTimezones = await root.ClearTimeZones(token);
        if (!resultClearTimezones)
        {
            yield return new Progression(100, false, DataError.RealisationFailed);
            yield break;
        }
        yield return new Progression(10, false, DataError.Success);
        if (token.IsCancellationRequested)
            yield break;

        // The buffer is sized to the batch limit so it never grows; it is reused after each send
        // by clearing it.
        List<Timezone> timeZones = new(PARAMS.OneTimeLimitForSend);
        await foreach (var timeZone in _tzProvider.GetAll(token))
        {
            if (timeZones.Count < PARAMS.OneTimeLimitForSend)
                timeZones.Add(timeZone);

            // A batch is sent only when the buffer is exactly full; for example, with a limit of
            // 100 and 250 time zones, two sends of 100 happen inside the loop and the remaining 50
            // go in the tail send below.
            if(timeZones.Count == PARAMS.OneTimeLimitForSend)
            {
                var timeZoneResult = await root.AddTimeZones(timeZones, token);
                if (!timeZoneResult)
                {
                    yield return new Progression(100, false, DataError.RealisationFailed);
                    yield break;
                }

                timeZones.Clear();
            }
        }
        // Cancellation is checked after the provider loop and before the tail send, so a cancelled
        // run never sends a partial last batch.
        if (token.IsCancellationRequested)
            yield break;
        // Sends whatever is left after the loop; an empty provider sends nothing here and goes
        // straight to the 20% step.
        if (timeZones.Count > 0)
        {
            var timeZoneResult = await root.AddTimeZones(timeZones, token);
            if (!timeZoneResult)
            {
                yield return new Progression(100, false, DataError.RealisationFailed);
                yield break;
            }

            timeZones.Clear();
        }

        // send progress 20%
        yield return new Progression(20, false, DataError.Success);
        if (token.IsCancellationRequested)
            yield break;

        // clean all access levels
        var resultClearLevels = await root.ClearAccessLevels(token);
        if (!resultClearLevels)
        {
            yield return new Progression(100, false, DataError.RealisationFailed);
            yield break;
        }

        // send progress 30%
        yield return new Progression(30, false, DataError.Success);

        List<Level> levels = new(PARAMS.OneTimeLimitForSend);
        await foreach (var level in _accessLevelProvider.GetAll(token))
        {
            bool isOwner = false;
            // A level counts as ours if the repository knows any one of its access points; lookups
            // stop at the first hit, and a level with no access points is skipped.
            foreach (var ap in level.AccessPoints)
            {
                var info = await _repository.GetAccessPoint(ap.Uid, token);
                if (info is not null)
                {
                    isOwner = true;
                    break;
                }
            }

            if (!isOwner)
                continue;

            // Cancellation is checked only for levels that passed the ownership filter.
            if (token.IsCancellationRequested)
                yield break;

            if (levels.Count < PARAMS.OneTimeLimitForSend)
                levels.Add(level);

            if (levels.Count == PARAMS.OneTimeLimitForSend)
            {
                var levelResult = await root.AddAccessLevels(levels, token);
                if (!levelResult)
                {
                    yield return new Progression(100, false, DataError.RealisationFailed);
                    yield break;
                }

                levels.Clear();
            }
        }
        if (token.IsCancellationRequested)
            yield break;
        // Tail send for the last partial batch of owned levels, mirroring the time-zone stage.
        if (levels.Count > 0)
        {
            var levelResult = await root.AddAccessLevels(levels, token);
            if (!levelResult)
            {
                yield return new Progression(100, false, DataError.RealisationFailed);
                yield break;
            }

            levels.Clear();
        }

        // send progress 40%
        yield return new Progression(40, false, DataError.Success);
        if (token.IsCancellationRequested)
            yield break;

        // clean all credentials
        var resultClearCred = await root.ClearCredentials(token);
        if (!resultClearCred)
        {
            yield return new Progression(100, false, DataError.RealisationFailed);
            yield break;
        }

        // send progress 50%
        yield return new Progression(50, false, DataError.Success);

        // clean all persons
        var resultClearPers = await root.ClearPersons(token);
        if (!resultClearPers)
        {
            yield return new Progression(100, false, DataError.RealisationFailed);
            yield break;
        }

        // send progress 60%
        yield return new Progression(60, false, DataError.Success);
        if (token.IsCancellationRequested)
            yield break;

        List<Person> persons = new(PARAMS.OneTimeLimitForSend);
        // The Where query is deferred, so the exact-type filter is re-run over the node list for
        // every person; subclasses of AccessPointUnit do not match the GetType comparison.
        var aps = _root.GetNodes().Where(c => c.GetType() == typeof(AccessPointUnit));
        await foreach (var person in _personProvider.GetAll(token))
        {
            _logger.LogTrace(PARAMS.LoggerID, "Person {0} handling", person.Uid);
            bool isOwner = false;

            // The |= checks every access point with no early exit, so a person owned by any one of
            // them is kept.
            foreach (var ap in aps)
                isOwner |= person.IsOwner(ap.Uid);

            if (token.IsCancellationRequested)
                yield break;

            _logger.LogTrace(PARAMS.LoggerID, "Person {0} isOwner {1}", person.Uid, isOwner);
            // Persons that are not owned or fail ValidateAccessData are skipped with only a trace
            // log, unlike Create and Update, which write an error event for invalid access data.
            if (isOwner && person.ValidateAccessData() && persons.Count < PARAMS.OneTimeLimitForSend)
            {
                persons.Add(person);
                _logger.LogTrace(PARAMS.LoggerID, "Person {0} added to list", person.Uid);
            }

            // The batch flush runs even for a skipped person, but only fires when the buffer has
            // just reached the limit.
            if(persons.Count == PARAMS.OneTimeLimitForSend)
            {
                var personResult = await root.AddPersons(persons, token);
                if (!personResult)
                {
                    _logger.LogError(PARAMS.LoggerID, "Persons {0} added error", persons.Count);
                    yield return new Progression(100, false, DataError.RealisationFailed);
                    yield break;
                }
                _logger.LogError(PARAMS.LoggerID, "Persons {0} added success", persons.Count);

                persons.Clear();
            }
        }
        if (token.IsCancellationRequested)
            yield break;
        // Sends the final partial batch of persons; with no qualifying persons nothing is sent and
        // the run still ends in success.
        if (persons.Count > 0)
        {
            var personResult = await root.AddPersons(persons, token);
            if (!personResult)
            {
                _logger.LogError(PARAMS.LoggerID, "Persons {0} added error", persons.Count);
                yield return new Progression(100, false, DataError.RealisationFailed);
                yield break;
            }
            _logger.LogError(PARAMS.LoggerID, "Persons {0} added success", persons.Count);

            persons.Clear();
        }


        // This completion item is yielded only when every stage succeeded and no cancellation
        // ended the stream earlier.
        yield return new Progression(100, true, DataError.Success);
    }

    /// <summary>
    /// Returns RealisationFailed rather than throwing when device logic is missing, unlike Update and
    /// Delete, which throw CoreException.
    /// </summary>
    public async Task<DataError> Create<T>(RootNode<AxisDevice> root, T one, CancellationToken token)
    {
        if (root.DeviceLogic == null)
            return DataError.RealisationFailed;

        if(one is Person _one)
        {
            // If validation fails, an error event is written to the data bus and DataProcessingFault is
            // returned, so the server sees the person as refused.
            if(_one.ValidateAccessData())
            {
                try
                {
                    // check if it isn't my own object
                    bool isOwner = false;
                    // Same exact-type filter as Upload: the person is sent only if it is owned by
                    // at least one AccessPointUnit node of this root.
                    foreach (var ap in root.GetNodes().Where(c => c.GetType() == typeof(AccessPointUnit)))
                        isOwner |= _one.IsOwner(ap.Uid);

                    // When the person is not owned, no device call is made and control falls
                    // through to the Success return below, so the person is quietly accepted and
                    // not stored.
                    if(isOwner)
                    {
                        var result = await root.DeviceLogic.AddPerson(_one, token);
                        _logger.LogDebug(PARAMS.LoggerID, "AddPerson person.Uid={0} result = {1}", _one.Uid, result);

                        // The device's boolean result becomes Success or RealisationFailed.
                        return result
                       ? DataError.Success
                       : DataError.RealisationFailed;
                    } 
                }
                catch (Exception ex)
                {
                    _logger.LogError(PARAMS.LoggerID, "AddPerson person.Uid={0} error {1}", _one.Uid, ex.Message);
                    // Exceptions from the ownership scan or the device call become
                    // DataProcessingFault; ValidateAccessData itself runs outside the try, so an
                    // exception there propagates.
                    return DataError.DataProcessingFault;
                }
            }
            else
            {
                string errorDescription = _localizer["event_axis_dont_card"];
                await root.DataBus.Write(EventExtension.CreateErrorEvent(root, _localizer, errorDescription), token);
                _logger.LogError(PARAMS.LoggerID, errorDescription);
                return DataError.DataProcessingFault; // nothing todo - we have't anything
            }

            return DataError.Success;
        }
        else if(one is Timezone _timezone)
        {
            if (_timezone == null)
                throw new ArgumentNullException(nameof(one));

            try
            {
                // Time zones are added without any ownership check.
                var result = await root.DeviceLogic.AddTimeZone(_timezone, token);
                return result
               ? DataError.Success
               : DataError.RealisationFailed;
            }
            catch (Exception ex)
            {
                _logger.LogError(PARAMS.LoggerID, "UpdatePerson timezone.Uid={0} exception {1}", _timezone.Uid, ex.Message);
                return DataError.DataProcessingFault;
            }
        }
        // Values that are neither Person nor Timezone are ignored and reported as Success.
        return DataError.Success; // nothing
    }

    public async Task<DataError> Update<T>(RootNode<AxisDevice> root, T oldOne, T newOne, CancellationToken token)
    {
        // Unlike Create, a missing device logic throws here.
        if (root.DeviceLogic == null)
            throw new CoreException("Services isn't initialized", CoreError.Unknown);

        if (oldOne is Person oldPerson)
        {
            // Any newOne that is not a Person, including a non-null value of another type, raises
            // ArgumentNullException.
            if (newOne is not Person newPerson) throw new ArgumentNullException(nameof(newOne));

            // Access-data validation is done on the old person, while ownership below is judged on
            // the new person.
            if(oldPerson.ValidateAccessData())
            {
                try
                {
                    // check if it isn't my own object
                    bool isOwner = false;
                    foreach (var ap in root.GetNodes().Where(c => c.GetType() == typeof(AccessPointUnit)))
                        isOwner |= newPerson.IsOwner(ap.Uid);

                    if(isOwner)
                    {
                        var result = await root.DeviceLogic.UpdatePerson(oldPerson, newPerson, token);
                        _logger.LogDebug(PARAMS.LoggerID, "UpdatePerson person.Uid={0} result={1}", oldPerson.Uid, result);

                        // The device returns an object here rather than a bool; any non-null
                        // result counts as success.
                        return result is not null
                       ? DataError.Success
                       : DataError.RealisationFailed;
                    }

                    // delete if the object is not mine
                    var p = await _repository.GetPerson(oldPerson.Uid, root.DeviceLogic.Uid, token);
                    if(p != null)
                    {
                        var result = await root.DeviceLogic.DeletePerson(oldPerson, token);
                        _logger.LogDebug(PARAMS.LoggerID, "DeletePerson on updating person.Uid={0} result={1}", oldPerson.Uid, result);

                        return result
                            ? DataError.Success
                            : DataError.RealisationFailed;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(PARAMS.LoggerID, "UpdatePerson person.Uid={0} exception {1}", oldPerson.Uid, ex.Message);
                    return DataError.DataProcessingFault;
                }
            }
            else
            {
                string errorDescription = _localizer["event_axis_dont_card"];
                await root.DataBus.Write(EventExtension.CreateErrorEvent(root, _localizer, errorDescription), token);
                _logger.LogError(PARAMS.LoggerID, errorDescription);
                return DataError.DataProcessingFault; // nothing todo - we have't anything
            }
        }
        else if(oldOne is Timezone oldTimezone)
        {
            // As with persons, a type mismatch on the new value throws ArgumentNullException.
            if (newOne is not Timezone newTimezone) throw new ArgumentNullException(nameof(newOne));

            try
            {
                // Time-zone updates go straight to the device with no ownership or validation
                // step.
                var result = await root.DeviceLogic.UpdateTimeZone(oldTimezone, newTimezone, token);
                return result
                    ? DataError.Success
                    : DataError.RealisationFailed;
            }
            catch (Exception ex)
            {
                _logger.LogError(PARAMS.LoggerID, "UpdateTimeZone timezone.Uid={0} exception {1}", oldTimezone.Uid, ex.Message);
                return DataError.DataProcessingFault;
            }
        }
        // Reached for unrecognised types and for a person that is neither owned nor stored for
        // this device.
        return DataError.Success; // nothing todo - we have't anything
    }

    /// <summary>
    /// The device result is discarded, so a false return still yields Success. Only an exception
    /// gives DataProcessingFault. Unlike Create, ownership is not checked before deleting.
    /// </summary>
    public async Task<DataError> Delete<T>(RootNode<AxisDevice> root, T one, CancellationToken token)
    { 
        if (root.DeviceLogic == null)
            throw new CoreException("Services isn't initialized", CoreError.Unknown);

        if (one is Person person)
        {
            try
            {
                // The result is assigned but never inspected, so only an exception changes the
                // outcome.
                var result = await root.DeviceLogic.DeletePerson(person, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(PARAMS.LoggerID, "DeletePerson person.Uid="+person.Uid+" exception " + ex.Message);
                return DataError.DataProcessingFault;
            }
        }
        else if(one is Timezone timezone)
        {   
            try
            {
                // Same as the person branch: a false device result still ends in Success.
                var result = await root.DeviceLogic.DeleteTimeZone(timezone, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(PARAMS.LoggerID, "DeleteTimeZone timezone.Uid="+timezone.Uid+" exception " + ex.Message);
                return DataError.DataProcessingFault;
            }
        }
        return DataError.Success;
    }

    /// <summary>
    /// Dispatches on nullness: a null old value means creation, a null new value means deletion,
    /// and both present means update. If both are null, Create receives null, matches neither
    /// Person nor Timezone, and returns Success.
    /// </summary>
    public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        DataError result;
        if(oldOne == null)
        {
            // Uses the injected root; the device-logic null check therefore happens inside Create,
            // which returns RealisationFailed instead of throwing.
            result = await Create(_root, newOne, token);
        }
        else if (newOne == null)
        {
            // Delete throws CoreException when the root has no device logic, so this branch can
            // throw, whereas the Create branch cannot.
            result = await Delete(_root, oldOne, token);
        }
        else
        {
            result = await Update(_root, oldOne, newOne, token);
        }

        return result;
    }
}
