/*
 * Drives one access-control device, reached by the address, port, login and password it holds, by
 * passing itself to the static AxisApi helpers. A repository keyed by this device's Uid keeps the
 * event cursor and the tokens the device hands back for persons, credentials and schedules. Event
 * polling reads the stored cursor, asks the device for its newest event and yields the gap between
 * them. Most write methods catch HttpRequestException, log it and return false or null. Repository
 * rows change only after the device reports success, and the Clear methods repeat list-then-delete
 * until nothing removable is left.
 */
using System.Net;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.axis.module.api;
using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData;
using dralaria.driver.axis.module.api.requests.EventLoggerService;
using dralaria.driver.axis.module.api.requests.ScheduleService;
using dralaria.driver.axis.module.api.requests.UserService;
using dralaria.driver.axis.module.consts;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.models;
using dralaria.driver.axis.module.utils;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.axis.module.devices;

public class AxisDevice : IDisposable
{
    /// <summary>
    /// Stores the mapping between driver objects and device tokens, plus the event cursor, in rows
    /// keyed by this device's Uid.
    /// </summary>
    private readonly IAxisRepository _repository;
    private readonly ILogger _logger;
    /// <summary>
    /// Read only by GetHttpClientFromPull, which resolves an HttpClient from it on each call.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;

    public AxisDevice(
        IPAddress address,
        int port,
        string login,
        string password,
        string uid,
        IAxisRepository repository,
        ILogger logger,
        IServiceProvider serviceProvider)
    {
        Address = address;
        Port = port;
        Login = login;
        Password = password;
        Uid = uid;
        _repository = repository;
        _logger = logger;
        _serviceProvider = serviceProvider;
    }

    public IPAddress Address { get; init; }

    public int Port { get; init; }

    public string Login { get; init; }

    public string Password { get; init; }

    public int LastEventID { get; set; }

    public int LastAlarmID { get; set; }

    /// <summary>
    /// Passed as the controller key in each repository call here, so every stored row belongs to
    /// one device.
    /// </summary>
    public string Uid { get; set; }

    /// <summary>
    /// Async iterator. EnumeratorCancellation lets a token given through WithCancellation reach the
    /// repository and device calls.
    /// </summary>
    public async IAsyncEnumerable<DriverEvent> GetEvents(
        IStringLocalizer localizer,
        [EnumeratorCancellation] CancellationToken token)
    {
        var searchType = SearchType.None;
        
        // The cursor row is read before any device call, so a device that cannot be reached still
        // gets a row created.
        var dbEvent = await _repository.GetEvent(Uid, token);
        
        // On the first poll a row with both ids at zero is written, so later UpdateEvent calls
        // always have a row to overwrite.
        if (dbEvent == null)
        {
            dbEvent = new AxisDBEvent
            {
                Uid = Uid,
                EventId = 0,
                AlarmId = 0
            };
            await _repository.UpdateEvent(dbEvent,  token);
        }
        
        var lastEvent = await GetLastEvent(token);
        
        // A null newest event yields nothing and leaves the cursor as it was.
        if(lastEvent == null)
            yield break;
        
        // A zero cursor means no events have been taken yet. A cursor above the device RowID means
        // the device counter restarted. In both cases the backlog is skipped: the cursor
        // jumps to the newest RowID and only that one event is yielded.
        if (dbEvent.EventId == 0 || lastEvent.RowID < dbEvent.EventId)
        {
            dbEvent.EventId = lastEvent.RowID;
            await _repository.UpdateEvent(dbEvent,  token);
            yield return await lastEvent.ConvertToDriverEventNew(this, localizer, _repository, _logger, token);
            yield break;
        }

        // Worked example: a stored cursor of 120 and a newest RowID of 125 give diff 5, so the
        // five most recent events are asked for.
        var diff = lastEvent.RowID - dbEvent.EventId;

        // Equal ids mean nothing new has arrived since the last poll.
        if (diff == 0)
            yield break;
        
        // A null list ends the poll without moving the cursor.
        var axisEvents = await GetLastEvents(diff, token);

        if (axisEvents == null)
            yield break;
        
        // Each event's RowID is saved before that event is converted and yielded. The cursor
        // therefore ends at the RowID of the last element, and a consumer that stops early resumes
        // after the last event it received.
        foreach (var axisEvent in axisEvents)
        {
            dbEvent.EventId = axisEvent.RowID;
            await _repository.UpdateEvent(dbEvent,  token);
            yield return await axisEvent.ConvertToDriverEventNew(this, localizer, _repository, _logger, token);
        }
    }

    /// <summary>
    /// Throws CoreException when no HttpClient is registered, rather than returning null.
    /// </summary>
    public HttpClient GetHttpClientFromPull()
    {
        var proxy = (HttpClient?)_serviceProvider.GetService(typeof(HttpClient));

        if (proxy == null)
            throw new CoreException("Create HttpClient core exception< service isn't initialized",  CoreError.Libs, null);

        return proxy;
    }

    /// <summary>
    /// Any exception, not only an HTTP one, is logged at trace level and turned into false. Callers
    /// get a plain reachability flag.
    /// </summary>
    public async ValueTask<bool> Ping(CancellationToken token)
    {
        try
        {
            return await AxisApi.Ping(this, token);
        }
        catch (Exception e)
        {
            _logger.LogTrace(PARAMS.LoggerID, "Ping exception: {0}", e.Message);
            return false;
        }
    }

    /// <summary>
    /// Unlike the person and schedule methods, exceptions from the device call are not caught here.
    /// </summary>
    public async ValueTask<DriverDoorState> UpdateDoorState(string doorToken, IMapper mapper, CancellationToken token)
    {
        return await AxisApi.UpdateDoorState(this, doorToken, mapper, token);
    }
    
    private async ValueTask<AxisEvent?> GetLastEvent(CancellationToken token)
    {
        return await AxisApi.GetLastEvent(this, token);
    }

    private async ValueTask<List<AxisEvent>?> GetLastEvents(int numEvents, CancellationToken token)
    {
        return await AxisApi.GetLastEvents(this, numEvents, token);
    }

    public async ValueTask<bool> AddPerson(Person person, CancellationToken token)
    {
        // Wraps the single person in a one-element list, so the single and batch paths share the
        // same device call.
        return await AddPersons([person], token);
    }

    /// <summary>
    /// A null list throws. An HTTP failure or a null token list from the device returns false.
    /// Other exceptions propagate to the caller.
    /// </summary>
    public async ValueTask<bool> AddPersons(List<Person>? persons, CancellationToken token)
    {
        if (persons == null)
            throw new ArgumentNullException(nameof(persons));

        List<string>? personTokens;
        try
        {
            personTokens = await AxisApi.AddPersons(this, persons, _repository, _logger, token);
        }
        catch (HttpRequestException e)
        {
            _logger.LogDebug(PARAMS.LoggerID, "AddPersons error: {0}\r\n{1}", e.Message, e.StackTrace);
            return false;
        }

        if (personTokens == null)
            return false;

        return true;
    }

    /// <summary>
    /// Returns the device's user token for the person, or null on an HTTP failure or when the
    /// device returns no token.
    /// </summary>
    public async ValueTask<string?> UpdatePerson(Person oldPerson, Person newPerson, CancellationToken token)
    {
        if (oldPerson == null)
            throw new ArgumentNullException(nameof(oldPerson));
        if (newPerson == null)
            throw new ArgumentNullException(nameof(newPerson));

        string? personToken;
        try
        {
            // The stored row is found by the old person's Uid. With no row, the new person is
            // added as a fresh user; otherwise the existing user id is updated in place.
            var dbPerson = await _repository.GetPerson(oldPerson.Uid, Uid, token);

            if (dbPerson == null)
                personToken = await AxisApi.AddPerson(this, newPerson, _repository, _logger, token);
            else
                personToken = await AxisApi.UpdatePerson(this, dbPerson.UserId, newPerson, _repository, _logger, token);
        }
        catch (HttpRequestException e)
        {
            _logger.LogDebug(PARAMS.LoggerID, "UpdatePerson error: {0}\r\n{1}", e.Message, e.StackTrace);
            return null;
        }

        if (personToken == null)
            return null;

        // The mapping row is written under the new person's Uid with the token the device just
        // returned.
        await _repository.UpdatePerson(new AxisDBPerson
            { Uid = newPerson.Uid, UserId = personToken, ControllerUid = Uid }, token);

        return personToken;
    }

    /// <summary>
    /// A person with no stored row returns false without any device call.
    /// </summary>
    public async ValueTask<bool> DeletePerson(Person person, CancellationToken token)
    {
        if (person == null)
            throw new ArgumentNullException(nameof(person));

        try
        {
            var dbPerson = await _repository.GetPerson(person.Uid, Uid, token);

            var result = false;
            if (dbPerson != null)
                result = await AxisApi.DeletePerson(this, dbPerson.UserId, _repository, _logger, token);
            
            // The repository row is removed only when the device reports the delete succeeded.
            if(result)
                await _repository.DeletePerson(person.Uid, Uid, token);

            return result;
        }
        catch (HttpRequestException e)
        {
            _logger.LogDebug(PARAMS.LoggerID, "DeletePerson error: {0}\r\n{1}", e.Message,
                e.StackTrace);
            return false;
        }
    }
    
    /// <summary>
    /// Collects the stored user and credential tokens for the given persons, then removes both sets
    /// on the device in one call each.
    /// </summary>
    public async ValueTask<bool> DeletePersons(List<Person> persons, CancellationToken token)
    {
        if (persons == null)
            throw new ArgumentNullException(nameof(persons));

        try
        {
            var tokens = new List<string>();
            var credentialTokens = new List<string>();
            
            var result = false;
            
            // Steps through the list in groups of 50. With 120 persons, i takes 0, 50 and 100, and
            // the last group covers j from 0 to 19. Every token goes into the same lists either
            // way.
            for (var i = 0; i < persons.Count; i += 50)
            {
                for (var j = 0; j < 50 && i + j < persons.Count; j++)
                {
                    // Persons with no stored row or credential add nothing, so the token lists can
                    // be shorter than the input.
                    var dbPerson = await _repository.GetPerson(persons[i + j].Uid, Uid, token);
                    if (dbPerson != null)
                        tokens.Add(dbPerson.UserId);
                    
                    var dbCredential = await _repository.GetCredential(persons[i + j].Uid, Uid, token);
                    if (dbCredential != null)
                        credentialTokens.Add(dbCredential.CredentialId);
                }
            }
            
            result = await AxisApi.DeletePersons(this, tokens, _repository, _logger, token);
            // Compound &= does not short-circuit, so credentials are still removed when the person
            // delete reports false. The result is true only if both calls succeed.
            result &= await AxisApi.RemoveCredentials(this, credentialTokens,  _logger, token);
            
            // On success, person and credential rows are removed for every input person, including
            // persons that had no stored token.
            if (result)
            {
                foreach (var person in persons)
                {
                    await _repository.DeletePerson(person.Uid, Uid, token);
                    await _repository.DeleteCredential(person.Uid, Uid, token);
                }
            }

            return result;
        }
        catch (HttpRequestException e)
        {
            _logger.LogDebug(PARAMS.LoggerID, "DeletePersons error: {0}\r\n{1}", e.Message,
                e.StackTrace);
            return false;
        }
    }

    /// <summary>
    /// Repeats list-then-delete until the device reports nothing left to remove or a delete fails, so entries a
    /// single list call did not return are picked up on later passes. The entry with this fixed
    /// token is never deleted. A list made of only that entry ends the loop.
    /// </summary>
    public async ValueTask<bool> ClearPersons(CancellationToken token)
    {
        // Combined with &= after each delete, so a single failed pass ends the loop and the
        // repository is left as it was.
        var deleteResult = true;
        
        List<UserInfo>? userInfoList;
        do
        {
            try
            {
                userInfoList = await AxisApi.GetUserInfoList(this, _logger, token);
            }
            catch (HttpRequestException)
            {
                _logger.LogError(PARAMS.LoggerID, "Error GetUserInfoList");
                return false;
            }

            // A null list is treated as a failed read and returns false before anything is
            // deleted.
            if (userInfoList == null)
                return false;
            
            // Compares against the same fixed token that is filtered out below.
            if (userInfoList.Count == 1 && userInfoList[0].token == "Axis-b8a44f2a1845:52544251.736312000")
                break;
            
            // An empty list from the device still reaches DeletePersons with an empty removeList,
            // and the loop condition then ends the loop.
            var removeList = new List<string>(userInfoList.Count);
            foreach (var user in userInfoList)
            {
                if (user.token != "Axis-b8a44f2a1845:52544251.736312000")
                    removeList.Add(user.token);
            }

            try
            {
                var res = await AxisApi.DeletePersons(this, removeList, _repository, _logger, token);
                deleteResult &= res;
            }
            catch (HttpRequestException e)
            {
                _logger.LogDebug(PARAMS.LoggerID, "DeletePersons error: {0}\r\n{1}", e.Message,
                    e.StackTrace);
                return false;
            }
        } while (deleteResult && userInfoList is { Count: > 0 });
        
        // The repository is cleared only when every delete pass reported success.
        if (deleteResult)
            await _repository.ClearPersons(Uid, token);

        return true;
    }

    public async ValueTask<bool> ClearCredentials(CancellationToken token)
    {
        // Mirrors ClearPersons for credentials, with its own fixed token that is never removed.
        var deleteResult = true;

        List<dralaria.driver.axis.module.api.requests.AccessControlService.GetCredentialListData.Credential>? credentialList;
        do
        {
            try
            {
                credentialList = await AxisApi.GetCredentials(this, _logger, token);
            }
            catch (HttpRequestException e)
            {
                _logger.LogError(PARAMS.LoggerID, "Error GetCredentials: {0}\r\n{1}", e.Message, e.StackTrace);
                return false;
            }

            if (credentialList == null)
                return false;

            // A list holding only the kept credential ends the loop without another remove call.
            if (credentialList.Count == 1 && credentialList[0].token == "Axis-b8a44f2a1845:52544252.003425000")
                break;
            
            var removeList = new List<string>(credentialList.Count);
            foreach (var credential in credentialList)
            {
                if (credential.token != "Axis-b8a44f2a1845:52544252.003425000")
                    removeList.Add(credential.token);
            }
            
            try
            {
                var res = await AxisApi.RemoveCredentials(this, removeList, _logger, token);
                deleteResult &= res;
            }
            catch (HttpRequestException e)
            {
                _logger.LogError(PARAMS.LoggerID, "Error RemoveCredentials: {0}\r\n{1}", e.Message, e.StackTrace);
                return false;
            }
        } while (deleteResult && credentialList is { Count: > 0 });

        // Stored credential rows for this device are cleared only if every remove pass succeeded.
        if (deleteResult)
            await _repository.ClearCredentials(Uid, token);

        return true;
    }

    /// <summary>
    /// Creates the schedule on the device, then stores the returned token under the time zone's Uid
    /// and this device's Uid.
    /// </summary>
    public async ValueTask<bool> AddTimeZone(Timezone timeZone, CancellationToken token)
    {
        if (timeZone == null)
            throw new ArgumentNullException(nameof(timeZone));

        string? newTimeZoneToken;
        try
        {
            newTimeZoneToken = await AxisApi.AddSchedule(this, timeZone, _logger, token);
        }
        catch (HttpRequestException e)
        {
            _logger.LogError(PARAMS.LoggerID, "AddTimezone error: {0}\r\n{1}", e.Message,
                e.StackTrace);
            return false;
        }

        // A null token means the device did not create the schedule, so nothing is stored.
        if (newTimeZoneToken == null)
            return false;

        await _repository.UpdateTimeZone(new AxisDBTimeZone
            { Uid = timeZone.Uid, Token = newTimeZoneToken, ControllerUid = Uid }, token);

        return true;
    }

    public async ValueTask<bool> AddTimeZones(List<Timezone> timeZones, CancellationToken token)
    {
        if (timeZones == null)
            throw new ArgumentNullException(nameof(timeZones));

        List<string>? newTimeZoneTokens;
        try
        {
            newTimeZoneTokens = await AxisApi.AddSchedules(this, timeZones, _logger, token);
        }
        catch (HttpRequestException e)
        {
            _logger.LogError(PARAMS.LoggerID, "AddTimezones error: {0}\r\n{1}", e.Message,
                e.StackTrace);
            return false;
        }

        if (newTimeZoneTokens == null)
            return false;

        // Tokens are paired with input time zones by position, and the loop runs over the returned
        // token count. With three zones and three tokens, zone 0 gets token 0, and so on.
        for (var i = 0; i < newTimeZoneTokens.Count; i++)
        {
            await _repository.UpdateTimeZone(new AxisDBTimeZone
            {
                Uid = timeZones[i].Uid,
                Token = newTimeZoneTokens[i],
                ControllerUid = Uid
            }, token);
        }

        return true;
    }

    /// <summary>
    /// Delete-then-add. If the delete returns false, including when no token is stored for the old
    /// zone, the add is skipped. If the add then fails, the old schedule has already been removed
    /// from both the device and the repository.
    /// </summary>
    public async ValueTask<bool> UpdateTimeZone(Timezone oldTimezone, Timezone newTimezone, CancellationToken token)
    {
        var result = await DeleteTimeZone(oldTimezone, token);
        
        if(result)
            result = await AddTimeZone(newTimezone, token);
        
        return result;
    }

    public async ValueTask<bool> DeleteTimeZone(Timezone timezone, CancellationToken token)
    {
        if (timezone == null)
            throw new ArgumentNullException(nameof(timezone));

        try
        {
            // A time zone with no stored token returns false without calling the device.
            var dbTimeZone = await _repository.GetTimeZone(timezone.Uid, Uid, token);

            if (dbTimeZone == null)
                return false;

            var result = await AxisApi.RemoveSchedule(this, dbTimeZone.Token, _logger, token);
            
            // The repository row is removed only after the device confirms the schedule was
            // removed.
            if(result)
                await _repository.DeleteTimeZone(timezone.Uid, Uid, token);

            return result;
        }
        catch (HttpRequestException e)
        {
            _logger.LogError(PARAMS.LoggerID, "Delete timezone error: {0}\r\n{1}", e.Message,
                e.StackTrace);
            return false;
        }
    }

    /// <summary>
    /// Same list-then-delete loop as ClearPersons, except that four schedules with fixed names are
    /// taken out of each list and never removed.
    /// </summary>
    public async ValueTask<bool> ClearTimeZones(CancellationToken token)
    {
        // Replaced by the device's list on every pass, so this initial empty list is never used
        // for deletion.
        var scheduleList = new List<Schedule>();
        var deleteResult = true;
        do
        {
            try
            {
                scheduleList = await AxisApi.GetScheduleList(this, _logger, token);
            }
            catch (HttpRequestException e)
            {
                _logger.LogError(PARAMS.LoggerID, "Error GetScheduleList: {0}\r\n{1}", e.Message, e.StackTrace);
                return false;
            }

            if (scheduleList == null)
                return false;
            
            // Removes at most one schedule per fixed name on each pass.
            if (scheduleList.Count > 0)
            {
                var existSchedule = scheduleList.FirstOrDefault(c => c.token == "standard_always");
                if (existSchedule != null)
                    scheduleList.Remove(existSchedule);
                
                existSchedule = scheduleList.FirstOrDefault(c => c.token == "standard_office_hours");
                if (existSchedule != null)
                    scheduleList.Remove(existSchedule);
                
                existSchedule = scheduleList.FirstOrDefault(c => c.token == "standard_weekends");
                if (existSchedule != null)
                    scheduleList.Remove(existSchedule);
                
                existSchedule = scheduleList.FirstOrDefault(c => c.token == "standard_after_hours");
                if (existSchedule != null)
                    scheduleList.Remove(existSchedule);
            }

            // When only the kept schedules remain, the loop ends before any remove call.
            if (scheduleList.Count == 0)
                break;

            var removeList = new List<string>();
            foreach (var schedule in scheduleList)
            {
                removeList.Add(schedule.token);
            }

            try
            {
                var res = await AxisApi.RemoveSchedules(this, removeList, _logger, token);
                deleteResult &= res;
            }
            catch (HttpRequestException e)
            {
                _logger.LogError(PARAMS.LoggerID, "Error RemoveSchedules: {0}\r\n{1}", e.Message, e.StackTrace);
                return false;
            }
        } while (deleteResult && scheduleList is { Count: > 0 });

        // Stored time zone rows are cleared only if every remove pass succeeded.
        if (deleteResult)
            await _repository.ClearTimeZones(Uid, token);

        return true;
    }

    /// <summary>
    /// Same loop for access profiles, keeping one profile with a fixed token. Success clears this
    /// device's stored access profiles.
    /// </summary>
    public async ValueTask<bool> ClearAccessLevels(CancellationToken token)
    {
        var accessProfileList = new List<dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessProfileListData.AccessProfile>();
        var deleteResult = true;
        do
        {
            try
            {
                accessProfileList = await AxisApi.GetAccessProfilesList(this, _logger, token);
            }
            catch (HttpRequestException e)
            {
                _logger.LogError(PARAMS.LoggerID, "Error GetAccessProfilesList: {0}\r\n{1}", e.Message, e.StackTrace);
                return false;
            }

            if (accessProfileList == null)
                return false;

            if (accessProfileList.Count > 0)
            {
                // Only the first profile with that token is excluded from removal.
                var existProfile = accessProfileList.FirstOrDefault(c=>c.token == "Axis-b8a44f2a1845:52544264.496758000");
                
                if (existProfile != null)
                    accessProfileList.Remove(existProfile);
            }

            if (accessProfileList.Count == 0)
                break;

            var removeList = new List<string>();
            foreach (var accessProfile in accessProfileList)
            {
                removeList.Add(accessProfile.token);
            }

            try
            {
                var res = await AxisApi.RemoveAccessProfiles(this, removeList, _logger, token);
                deleteResult &= res;
            }
            catch (HttpRequestException e)
            {
                _logger.LogError(PARAMS.LoggerID, "Error RemoveAccessProfiles: {0}\r\n{1}", e.Message, e.StackTrace);
                return false;
            }
        } while (deleteResult && accessProfileList is { Count: > 0 });

        if (deleteResult)
            await _repository.ClearAccessProfiles(Uid, token);

        return true;
    }

    /// <summary>
    /// Returns true when the device hands back a token. No row is written here; the repository goes
    /// to AxisApi along with the level.
    /// </summary>
    public async ValueTask<bool> AddAccessLevel(Level accessLevel, CancellationToken token)
    {
        if (accessLevel == null)
            throw new ArgumentNullException(nameof(accessLevel));

        string? newAccessLevelToken;
        try
        {
            newAccessLevelToken = await AxisApi.AddAccessProfile(this, accessLevel, _repository, _logger, token);
        }
        catch (HttpRequestException e)
        {
            _logger.LogError(PARAMS.LoggerID, "AddAccessLevel error: {0}\r\n{1}", e.Message,
                e.StackTrace);
            return false;
        }

        if (newAccessLevelToken == null)
            return false;

        return true;
    }
    
    /// <summary>
    /// Same as AddAccessLevel for a batch; a null id list from the device returns false.
    /// </summary>
    public async ValueTask<bool> AddAccessLevels(List<Level> accessLevels, CancellationToken token)
    {
        if (accessLevels == null)
            throw new ArgumentNullException(nameof(accessLevels));

        List<string>? newAccessLevelIds;
        try
        {
            newAccessLevelIds = await AxisApi.AddAccessProfiles(this, accessLevels, _repository, _logger, token);
        }
        catch (HttpRequestException e)
        {
            _logger.LogError(PARAMS.LoggerID, "AddAccessLevel error: {0}\r\n{1}", e.Message,
                e.StackTrace);
            return false;
        }

        if (newAccessLevelIds == null)
            return false;

        return true;
    }

    /// <summary>
    /// Holds nothing to release, since each HttpClient comes from the service provider.
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// The door commands below forward the door token and logger to AxisApi and return its
    /// ApiResult. Exceptions are not caught here.
    /// </summary>
    public async ValueTask<ApiResult> AccessDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.AccessDoor(this, doorToken, _logger, token);
    }

    /// <summary>
    /// The three timing values are passed on unchanged, with no range checks in this method.
    /// </summary>
    public async ValueTask<ApiResult> AccessOnTimeDoor(string doorToken, uint accessTime, uint openTooLongTime, uint preAlarmTime, CancellationToken token)
    {
        return await AxisApi.AccessOnTimeDoor(this, doorToken, accessTime, openTooLongTime, preAlarmTime, _logger, token);
    }

    public async ValueTask<ApiResult> BlockDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.BlockDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> DoubleLockDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.DoubleLockDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> LockDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.LockDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> LockDownDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.LockDownDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> LockDownReleaseDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.LockDownReleaseDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> LockOpenDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.LockOpenDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> LockOpenReleaseDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.LockOpenReleaseDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> ReleaseDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.ReleaseDoor(this, doorToken, _logger, token);
    }

    public async ValueTask<ApiResult> UnlockDoor(string doorToken, CancellationToken token)
    {
        return await AxisApi.UnlockDoor(this, doorToken, _logger, token);
    }
}
