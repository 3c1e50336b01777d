/*
 * Pushes person and access-level data from the two providers into the device held by the injected
 * root node, and records the root's child terminals in the repository. Upload runs one fixed
 * sequence and yields a Progression after each stage: load card formats, sync device rows, clear
 * persons and levels, add the everywhere level, add all levels, then add eligible persons. The
 * sequence stops at the first stage that fails. For a single change, the two-argument Update
 * prepares the device the same way and then dispatches to Create, Delete or the root-taking
 * Update. CheckActualConfig rewrites repository rows only when they differ from the root's
 * children, then reconciles the everywhere access level.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using dralaria.boilerplate.data.service;
using dralaria.boilerplate.data.enumeration;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.boilerplate.data.model;
using dralaria.driver.ixdalin.module.devices;
using dralaria.driver.ixdalin.module.devices.interfaces;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.driver.ixdalin.module.models;
using dralaria.driver.ixdalin.module.utils;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.poco;
using dralaria.primitives;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.primitives.@extension;

namespace dralaria.driver.ixdalin.module.services;

/// <summary>
/// Main service class that can consume data from upstream DataBus
/// </summary>
internal class IxdalinDataConsumer : IDataConsumer
{
    /// <summary>
    /// Fields are assigned once in the constructor without null checks; Upload checks the two
    /// providers and the root's DeviceLogic itself before using them.
    /// </summary>
    private readonly ILogger _logger;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IDataProvider<Level> _levelsProvider;
    private readonly IIxdalinRepository _dbRepository;
    private readonly IStringLocalizer _localizer;
    /// <summary>
    /// Root node that supplies DeviceLogic, DataBus, children and Uid; the two-argument Update
    /// passes this same node into Create, Delete and the other Update.
    /// </summary>
    private readonly RootNode<IxdalinDevice> _root;

    public IxdalinDataConsumer(ILogger logger, IDataProvider<Person> personProvider, IDataProvider<Level> levelsProvider,
        IIxdalinRepository dbRepository, IStringLocalizer localizer, RootNode<IxdalinDevice> root)
    {
        _logger = logger;
        _personProvider = personProvider;
        _levelsProvider = levelsProvider;
        _dbRepository = dbRepository;
        _localizer = localizer;
        _root = root;
    }

    /// <summary>
    /// Upload configuration to device (check devices in db, clear and add access levels and persons)
    /// </summary>
    /// <returns>progression</returns>
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        var controller = _root.DeviceLogic;

        // These throws are not yielded, so the caller sees the exception on the first
        // MoveNextAsync instead of a failed Progression.
        if (controller == null || _personProvider == null || _levelsProvider == null)
        {
            throw new CoreException("Services isn't initialized", CoreError.Uninitialized);
        }

        // isError and error carry a failure out of each try block, because C# forbids yield return
        // inside a try that has a catch; each stage sets them, and the following if yields the
        // failure progression.
        var isError = false;
        var error = string.Empty;

        // Progress runs 1, 2, 3, 4, 5, 10, 15, 20, then 100; every failure path yields 100 with
        // false and a non-Ok error, and only the final success passes true.
        yield return new Progression(1, false, DataError.Ok);

        if (_root.DeviceLogic == null)
        {
            yield return new Progression(100, false, DataError.ConnectionTimeout);
            yield break;
        }

        var xorConfig = false;

        yield return new Progression(2, false, DataError.Ok);

        // Card formats must load before any write to the device; if this fails, the upload stops
        // with ConnectionTimeout before anything on the device is cleared.
        try
        {
            await _root.DeviceLogic.InitializeCardFmts(_logger, _localizer, token);
            xorConfig = true;
        }
        catch (Exception e)
        {
            _logger.LogError(IxdalinEventIds.Ixraren, e, "LogicDevice initialization cardformats error");
            xorConfig = false;
        }

        if (!xorConfig)
        {
            yield return new Progression(100, false, DataError.ConnectionTimeout);
            yield break;
        }

        yield return new Progression(3, false, DataError.Ok);

        // Brings the repository's device rows in line with the root's children before any persons
        // or levels are written through calls that receive the same repository.
        try
        {
            await CheckActualConfig(_root.DeviceLogic, _root, _dbRepository, _logger, token);
        }
        catch (Exception e)
        {
            isError = true;
            // The inner exception's message is preferred when there is one, so a wrapped failure
            // reports its cause.
            error = e.InnerException != null ? e.InnerException.Message : e.Message;
        }

        if (isError)
        {
            var errorString = $"Check actual config exception {error}";
            _logger.LogError(IxdalinEventIds.Ixraren, errorString);
            yield return new Progression(100, false, DataError.Unknown, errorString);
            yield break;
        }

        yield return new Progression(4, false, DataError.Ok);

        // Persons are cleared before access levels; after a failure in either step the upload
        // ends, and the device may be left partly cleared.
        try
        {
            var result = await _root.DeviceLogic.ClearPerson(_dbRepository, token);
            _logger.LogDebug(IxdalinEventIds.Ixraren, "ClearPerson result = {result}", result);
        }
        catch (Exception e)
        {
            isError = true;
            error = e.InnerException != null ? e.InnerException.Message : e.Message;
        }

        if (isError)
        {
            var errorString = $"ClearPerson exception {error}";
            _logger.LogError(IxdalinEventIds.Ixraren, errorString);
            yield return new Progression(100, false, DataError.Unknown, errorString);
            yield break;
        }

        yield return new Progression(5, false, DataError.Ok);

        try
        {
            var result = await _root.DeviceLogic.ClearAccessLevels(_dbRepository, token);
            _logger.LogDebug(IxdalinEventIds.Ixraren, "ClearAccessLevels result = {result}", result);
        }
        catch (Exception e)
        {
            isError = true;
            error = e.InnerException != null ? e.InnerException.Message : e.Message;
        }

        if (isError)
        {
            var errorString = $"ClearAccessLevels exception {error}";
            _logger.LogError(IxdalinEventIds.Ixraren, errorString);
            yield return new Progression(100, false, DataError.Unknown, errorString);
            yield break;
        }

        yield return new Progression(10, false, DataError.Ok);

        // A failure here only sets isError; there is no check before the level loop, so the loop
        // still runs and the check after it ends the upload, with the AddAccessLevel message
        // carrying the text of whichever stage failed last.
        try
        {
            var everywhereLevelInit = await _root.DeviceLogic.AddEverywhereAccessLevel(_dbRepository, token);
            _logger.LogDebug(IxdalinEventIds.Ixraren, "AddEverywhereAccessLevel result = {0}", everywhereLevelInit);
        }
        catch (Exception e)
        {
            isError = true;
            error = e.InnerException != null ? e.InnerException.Message : e.Message;
        }

        yield return new Progression(15, false, DataError.Ok);

        try
        {
            // Any exception from the provider or from one AddAccessLevel call ends the whole loop,
            // so levels after the failing one are not added.
            await foreach (var level in _levelsProvider.GetAll(token))
            {
                var result = await controller.AddAccessLevel(level, _dbRepository, token);
                _logger.LogDebug(IxdalinEventIds.Ixraren, "AddAccessLevel level={0} result = {1}", level.Uid, result);
            }   
        }
        catch (Exception e)
        {
            isError = true;
            error = e.InnerException != null ? e.InnerException.Message : e.Message;
        }

        if (isError)
        {
            var errorString = $"AddAccessLevel exception {error}";
            _logger.LogError(IxdalinEventIds.Ixraren, errorString);
            yield return new Progression(100, false, DataError.Unknown, errorString);
            yield break;
        }

        yield return new Progression(20, false, DataError.Ok);

        // errorCounter counts only persons that fail ValidateAccessData; persons skipped for
        // having no identifiers or a nowhere level are not counted.
        var errorCounter = 0;

        try
        {
            await foreach (var person in _personProvider.GetAll(token))
            {
                // Example: given A with no identifiers, B with a nowhere level, C invalid, D valid
                // but blocked and E valid, only E reaches AddPerson and errorCounter ends at 1.
                if (person.AccessData.Identifiers.Count == 0)
                {
                    _logger.LogDebug(IxdalinEventIds.Ixraren, "AddPerson person.Uid={0} Identifiers.Count=0 skipped", person.Uid);
                    continue;
                }

                if (person.AccessData.Levels.FirstOrDefault(c => c.IsNowhere()) != null)
                {
                    _logger.LogDebug(IxdalinEventIds.Ixraren, "AddPerson person.Uid={0} Levels.IsNowhere() skipped", person.Uid);
                    continue;
                }

                var result = false;
                // The inner try keeps one person's failure from stopping the loop, so the
                // remaining persons are still added; the set isError then ends the upload with
                // Unknown after the loop.
                try
                {
                    if (person.ValidateAccessData())
                    {
                        // Blocked is checked only after validation, so a blocked person without
                        // valid access data is still counted in errorCounter.
                        if (person.Properties.IsBlocked)
                            continue;

                        result = await controller.AddPerson(person, _dbRepository, _logger, token);
                        _logger.LogDebug(IxdalinEventIds.Ixraren, "AddPerson person.Uid={0} result = {1}",  person.Uid, result);
                    }
                    else
                    {
                        errorCounter++;
                        _logger.LogError(IxdalinEventIds.Ixraren, "{0}: person uid: {3}, bio: {1} {2}",
                            _localizer["event_ixdalin_dont_card"], person.Bio.Name, person.Bio.Surname, person.Uid);
                    }
                }
                catch (Exception e)
                {
                    isError = true;
                    error = e.Message;
                    _logger.LogError(IxdalinEventIds.Ixraren, "AddPerson person.Uid={0} exception {1}", person.Uid, error);
                }
                
            }
        }
        catch (Exception e)
        {
            isError = true;
            error = e.InnerException != null ? e.InnerException.Message : e.Message;
        }

        // The summary event is written whether or not isError is set, and with
        // CancellationToken.None so that a cancelled upload still reports it.
        if (errorCounter > 0)
            await _root.DataBus.Write(_root.CreateSysInfoEvent(_localizer,$"Persons count {errorCounter} don't have a card"), CancellationToken.None);

        if (isError)
        {
            _logger.LogError(IxdalinEventIds.Ixraren, "AddPerson exception {0}", error);
            // Unlike the earlier stages, this failure progression carries no error text; the text
            // is only logged.
            yield return new Progression(100, false, DataError.Unknown);
            yield break;
        }

        yield return new Progression(100, true, DataError.Ok);
    }

    /// <summary>
    /// Adds a single Person or Level to the device; any other T1, including null, does nothing and
    /// returns Ok. Every exception from the device call is returned as ConnectionTimeout, whatever
    /// its cause.
    /// </summary>
    public async Task<DataError> Create<T1>(RootNode<IxdalinDevice> root, T1 one, CancellationToken token)
    {
        if (root.DeviceLogic == null)
        {
            return DataError.Unknown;
        }

        if (one is Person person)
        {
            if(person.ValidateAccessData())
            {
                try
                {
                    // A valid but blocked person is not written, and the create still counts as
                    // successful.
                    if (person.Properties.IsBlocked)
                    {
                        return DataError.Ok;
                    }

                    var result = await root.DeviceLogic.AddPerson(person, _dbRepository, _logger, token);
                    _logger.LogDebug(IxdalinEventIds.Ixraren, "AddPerson person.Uid={0} result = {1}", person.Uid, result);
                }
                catch (Exception e)
                {
                    _logger.LogError(IxdalinEventIds.Ixraren, "AddPerson person.Uid={0} error {1}", person.Uid, e.Message);
                    return DataError.ConnectionTimeout;
                }
            }
            else
            {
                // Invalid access data is announced on the DataBus and logged, and the caller gets
                // EmptyIdentifiers without the device being touched.
                await root.DataBus.Write(root.CreateSysInfoEvent(_localizer, _localizer["event_ixdalin_dont_card"]), 
                    CancellationToken.None);
                
                _logger.LogError(IxdalinEventIds.Ixraren, _localizer["event_ixdalin_dont_card"]);
                
                return DataError.EmptyIdentifiers;
            }

        }
        else if (one is Level level)
        {
            try
            {
                var result = await root.DeviceLogic.AddAccessLevel(level, _dbRepository, token);
                _logger.LogDebug(IxdalinEventIds.Ixraren, "AddAccessLevel level.Uid={0} result = {1}", level.Uid, result);
            }
            catch (Exception e)
            {
                _logger.LogError(IxdalinEventIds.Ixraren, "AddAccessLevel level.Uid={0} exceprion {1}", level.Uid, e.Message);
                return DataError.ConnectionTimeout;
            }
        }

        return DataError.Ok;
    }

    /// <summary>
    /// Removes a Person or Level from the device; other types return Ok without a device call, and
    /// device exceptions become ConnectionTimeout.
    /// </summary>
    public async Task<DataError> Delete<T1>(RootNode<IxdalinDevice> root, T1 one, CancellationToken token)
    {
        if (root.DeviceLogic == null)
        {
            return DataError.Unknown;
        }

        if (one is Person person)
        {
            try
            {
                var result = await root.DeviceLogic.DeletePerson(person, _dbRepository, token);
                _logger.LogDebug(IxdalinEventIds.Ixraren, "DeletePerson person.Uid={0} result = {1}", person.Uid, result);
            }
            catch (Exception e)
            {
                _logger.LogError(IxdalinEventIds.Ixraren, "DeletePerson person.Uid={0} exception {1}", person.Uid, e.Message);
                return DataError.ConnectionTimeout;
            }
        }
        else if (one is Level level)
        {
            try
            {
                var result = await root.DeviceLogic.DeleteAccessLevel(level, _dbRepository, token);
                _logger.LogDebug(IxdalinEventIds.Ixraren, "DeleteAccessLevel level.Uid={0} result = {1}", level.Uid, result);
            }
            catch (Exception e)
            {
                _logger.LogError(IxdalinEventIds.Ixraren, "DeleteAccessLevel level.Uid={0} exceprion {1}", level.Uid, e.Message);
                return DataError.ConnectionTimeout;
            }
        }

        return DataError.Ok;
    }

    /// <summary>
    /// Replaces oldOne with newOne on the device, branching on oldOne's type; newOne must be the
    /// same kind, and any other pair of types returns Ok.
    /// </summary>
    public async Task<DataError> Update<T1>(RootNode<IxdalinDevice> root, T1 oldOne, T1 newOne, CancellationToken token)
    {
        if (root.DeviceLogic == null)
        {
            return DataError.Unknown;
        }

        if (oldOne is Person person)
        {
            // This throw is outside any try, so a mismatched pair reaches the caller as
            // ArgumentNullException. The equivalent throw in the Level branch is caught instead
            // and returned as ConnectionTimeout.
            if (newOne is not Person model)
                throw new ArgumentNullException(nameof(newOne));

            if(model.ValidateAccessData())
            {
                try
                {
                    // A person who became blocked is removed from the device rather than updated;
                    // the ContainsUser check means DeletePerson runs only for a user the device
                    // holds.
                    if (!model.Properties.IsBlocked)
                    {
                        var result = await root.DeviceLogic.UpdatePerson(person, model, _dbRepository, token);
                        _logger.LogDebug(IxdalinEventIds.Ixraren, "UpdatePerson person.Uid={0} result = {1}", person.Uid, result);
                    }
                    else
                    {
                        var containsUser = await root.DeviceLogic.ContainsUser(person, _dbRepository, _logger, token);

                        if (containsUser)
                        {
                            var result = await root.DeviceLogic.DeletePerson(person, _dbRepository, token);
                            _logger.LogDebug(IxdalinEventIds.Ixraren, "DeletePerson person.Uid={0} result = {1}",  person.Uid, result);
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(IxdalinEventIds.Ixraren, "UpdatePerson person.Uid={0} exception {1}", person.Uid, e.Message);
                    return DataError.ConnectionTimeout;
                }
            }
            else
            {
                // ContainsUser and DeletePerson here sit outside a try, so their exceptions
                // propagate to the caller instead of becoming ConnectionTimeout.
                var containsUser = await root.DeviceLogic.ContainsUser(person, _dbRepository, _logger, token);

                if (containsUser)
                {
                    await root.DeviceLogic.DeletePerson(model, _dbRepository, token);
                }

                await root.DataBus.Write(root.CreateSysInfoEvent(_localizer, _localizer["event_ixdalin_dont_card"]), 
                    CancellationToken.None);
                
                _logger.LogError(IxdalinEventIds.Ixraren, _localizer["event_ixdalin_dont_card"]);
                
                return DataError.EmptyIdentifiers;
            }

        }
        else if (oldOne is Level level)
        {
            try
            {
                if ((newOne as Level) == null)
                    throw new ArgumentNullException(nameof(newOne));
                
                var result = await root.DeviceLogic.UpdateAccessLevel(level, (newOne as Level)!, root, _dbRepository, 
                    token);
                _logger.LogDebug(IxdalinEventIds.Ixraren, "UpdateAccessLevel level.Uid={0} result = {1}", level.Uid, result);
            }
            catch (Exception e)
            {
                _logger.LogError(IxdalinEventIds.Ixraren, "UpdateAccessLevel level.Uid={0} exception {1}", level.Uid, e.Message);
                return DataError.ConnectionTimeout;
            }
        }

        return DataError.Ok;
    }

    /// <summary>
    /// Handles one change: refreshes card formats and the DB device config as Upload does, then
    /// picks the operation by which side is null. Example: (null, level) goes to Create, (person,
    /// null) to Delete, and (old, new) to Update; (null, null) reaches Create, which returns Ok and
    /// does nothing.
    /// </summary>
    public async Task<DataError> Update<T1>(T1 oldOne, T1 newOne, CancellationToken token)
    {
        if (_root.DeviceLogic == null)
        {
            throw new CoreException("Service is not initialized", CoreError.Uninitialized,
                new ArgumentNullException("DeviceLogic"));
        }

        // A failure in either preparation step is logged and rethrown as CoreException with the
        // original as inner exception, so no change is attempted.
        try
        {
            await _root.DeviceLogic.InitializeCardFmts(_logger, _localizer, token);
        }
        catch (Exception e)
        {
            _logger.LogError(IxdalinEventIds.Ixraren, e, "Error initialize card formats");
            throw new CoreException("Error initialize card formats", CoreError.Unknown, e);
        }

        try
        {
            await CheckActualConfig(_root.DeviceLogic, _root, _dbRepository, _logger, token);
        }
        catch (Exception e)
        {
            _logger.LogError(IxdalinEventIds.Ixraren, e, "Update devices in DB error");
            throw new CoreException("Update devices in DB error", CoreError.Unknown, e);
        }

        return oldOne switch
        {
            null => await Create(_root, newOne, token),
            not null when newOne == null => await Delete(_root, oldOne, token),
            _ => await Update(root: _root, oldOne: oldOne, newOne: newOne, token: token)
        };
    }
    
    /// <summary>
    /// Compares the repository's device rows for root.Uid with the root's children and rewrites
    /// them only when the two sets differ.
    /// </summary>
    public static async ValueTask CheckActualConfig(IxdalinDevice device, RootNode<IxdalinDevice> root,
        IIxdalinRepository dbRepository, ILogger logger, CancellationToken token)
    {
        // Every child must be an IDBChild here, or Cast throws InvalidCastException during ToList,
        // and the comparisons below also cast each one to IxrarenUnit; UpdateDBChildren, by
        // contrast, skips children that are not IDBChild.
        var terminals = root.GetChildren().Cast<IDBChild>().ToList();
        var dbTerminals = await dbRepository.GetAllDevices(root.Uid, token);

        var mustUpdate = false;

        // Example: three children and three rows where one row's Id differs from its child's
        // DeviceID; the counts match, but that row finds no child with equal Uid, DeviceID and
        // Device, so mustUpdate becomes true.
        if (dbTerminals == null || terminals.Count != dbTerminals.Count)
        {
            mustUpdate = true;
        }
        else
        {
            foreach (var dbTerminal in dbTerminals)
            {
                if (terminals.Any(c =>
                        ((IxrarenUnit)c).Uid == dbTerminal.Uid && c.DeviceID == dbTerminal.Id && dbTerminal.Device == root.Uid))
                    continue;

                mustUpdate = true;
            }

            // The reverse pass catches a child with no matching row, which equal counts alone
            // would hide when another row is duplicated.
            foreach (var terminal in terminals)
            {
                if (dbTerminals.Any(c =>
                        c.Uid == ((IxrarenUnit)terminal).Uid && c.Id == terminal.DeviceID && c.Device == root.Uid))
                    continue;

                mustUpdate = true;
            }
        }

        if (mustUpdate)
        {
            await UpdateDBChildren(device, root, dbRepository, logger, token);
        }
    }

    /// <summary>
    /// Rewrites all device rows for the root, then makes sure the device has an everywhere access
    /// level.
    /// </summary>
    private static async ValueTask UpdateDBChildren(IxdalinDevice device, RootNode<IxdalinDevice> root,
        IIxdalinRepository dbRepository, ILogger logger, CancellationToken token)
    {
        // Rows are cleared first so that children removed from the root leave no stale rows; each
        // IDBChild is then written anew.
        await dbRepository.ClearDevices(root.Uid, token);

        foreach (var child in root.GetChildren())
        {
            if(child is not IDBChild dbChild)
                continue;
            
            // Enum.Parse ignores case but throws ArgumentException if InternalType names no
            // DeviceType member, stopping the rewrite after the rows already written. UniqID joins
            // root.Uid and the serial with a colon.
            await dbRepository.UpdateDevice(new IxdalinDBDevice
            {
                Uid = child.Uid,
                Id = dbChild.DeviceID,
                // The terminal's kind, read back as DeviceType when its personnel is cleared.
                Type = (int)Enum.Parse<api.enums.DeviceType>(child.InternalType, true),
                Device = root.Uid,
                Serial = dbChild.DeviceSN,
                UniqID = $"{root.Uid}:{dbChild.DeviceSN}"
            }, token);
        }

        // GetEverywhereAccessLevel yields a non-negative value for an existing level or a negative
        // code; an HttpRequestException is mapped to -3, so it is handled as a code rather than
        // propagated.
        var everywhereResult = 0;

        try
        {
            everywhereResult = await device.GetEverywhereAccessLevel(token);
        }
        catch (HttpRequestException e)
        {
            logger.LogError(IxdalinEventIds.Ixraren, e, "GetEveryWhereLevel exception, check message");
            everywhereResult = -3;
        }

        if (everywhereResult < 0)
        {
            logger.LogInformation(IxdalinEventIds.Ixraren, "GetEveryWhereLevel result {0}", everywhereResult);

            // Only -1 leads to a device change, adding the level; -2, -3 and any other negative
            // value are only logged, and the method then returns.
            switch (everywhereResult)
            {
                case -1:
                    logger.LogInformation(IxdalinEventIds.Ixraren,
                        "EverywhereAccessLevel not found, add Everywhere");

                    await device.AddEverywhereAccessLevel(dbRepository, token);
                    break;

                case -2:
                    logger.LogWarning(IxdalinEventIds.Ixraren, "GetEveryWhereLevel return null");
                    break;

                case -3:
                    logger.LogWarning(IxdalinEventIds.Ixraren, "GetEveryWhereLevel exception");
                    break;
            }

            return;
        }

        // A non-negative result is passed on as is; for example, 5 calls
        // UpdateEverywhereAccessLevel with 5.
        await device.UpdateEverywhereAccessLevel(everywhereResult, dbRepository, token);
    }
}
