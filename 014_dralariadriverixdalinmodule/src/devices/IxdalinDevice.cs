/*
 * Drives one access-control controller: it forwards people, access-level, event and device-list
 * operations to an IxdalinApi instance and mirrors their outcomes in a repository keyed by this
 * device's Uid. Each API call takes an HttpClient from the service provider. Most writes go to the
 * device first and reach the repository only when the device reports success, though the clear
 * operations wipe the repository whatever the device answered. InitializeCardFmts should run
 * before AddPerson or UpdatePerson so that the 32CSN card format id they pass along is resolved
 * rather than -1. Event polling keeps a per-Uid cursor in the repository and yields only events
 * newer than it.
 */
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.ixdalin.module.api;
using dralaria.driver.ixdalin.module.api.enums;
using dralaria.driver.ixdalin.module.api.requests.personnel;
using dralaria.driver.ixdalin.module.api.responses.card_format;
using dralaria.driver.ixdalin.module.api.responses.events;
using dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;
using dralaria.driver.ixdalin.module.api.responses.fingerprint_device;
using dralaria.driver.ixdalin.module.api.responses.personnel;
using dralaria.driver.ixdalin.module.devices.child_devices;
using dralaria.driver.ixdalin.module.devices.interfaces;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.driver.ixdalin.module.models;
using dralaria.driver.ixdalin.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.ixdalin.module.devices;

/// <summary>
/// Instance state is the api client, the card-format id and the Uid; everything persistent lives in
/// the repository, so two instances sharing a Uid share person, level and event rows.
/// </summary>
public class IxdalinDevice : IDisposable
{
    private readonly IMapper _mapper;
    private readonly IIxdalinRepository _repository;
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger _logger;
    /// <summary>
    /// Built once in the constructor from its arguments; setting Address, Port, Login or Password
    /// afterwards does not change the endpoint or credentials this client uses, although Address is
    /// still stamped onto events as ParentIP.
    /// </summary>
    private IxdalinApi api;
    /// <summary>
    /// -1 means the 32CSN card format id has not been resolved yet; InitializeCardFmts fills it and
    /// AddPerson and UpdatePerson pass it to the API as is.
    /// </summary>
    private int _32csnID = -1;

    public string Address { get; set; }
    public int Port { get; set; }
    public string Login { get; set; }
    public string Password { get; set; }
    public string Uid { get; private set; }

    public IxdalinDevice(string address, int port, string login, string password, string uid,
        IIxdalinRepository repository, IServiceProvider serviceProvider, IMapper mapper, ILogger logger)
    {
        this._mapper = mapper;
        this.api = new IxdalinApi(address, port, login, password);

        Address = address;
        Port = port;
        Login = login;
        Password = password;
        Uid = uid;
        _repository = repository;
        _logger = logger;
        _serviceProvider = serviceProvider;
    }

    /// <summary>
    /// Asks the service provider again on every call, and each API call below does the same; it
    /// throws CoreException when no HttpClient service is registered.
    /// </summary>
    public HttpClient GetHttpClientFromPull()
    {
        var httpClient = (HttpClient?)_serviceProvider.GetService(typeof(HttpClient));
        if (httpClient == null)
        {
            throw new CoreException("Create HttpClient core exception< service isn't initialized",
                CoreError.CoreError_Data_Model_Incorrect);
        }

        return httpClient;
    }

    /// <summary>
    /// Does nothing once the id is known. Otherwise it takes the first card format that
    /// CardFmtInfo.Is32CSN accepts, or creates one on the device and stores the id it returns. A
    /// null format list raises NullReferenceException from GetCardFormats.
    /// </summary>
    public async ValueTask InitializeCardFmts(ILogger logger, IStringLocalizer localizer, CancellationToken token)
    {
        if (_32csnID == -1)
        {
            var formats = await GetCardFormats(token);

            if (formats.Count > 0 && formats.Any(c => CardFmtInfo.Is32CSN(c)))
            {
                _32csnID = formats.First(c => CardFmtInfo.Is32CSN(c)).ID;
            }
            else
            {
                int id = await api.Add32CSNCardFormat(GetHttpClientFromPull(), token);
                _32csnID = id;
            }
        }
    }

    /// <summary>
    /// Later repository lookups and writes use the new Uid, so rows stored under the old Uid are no
    /// longer found by this instance.
    /// </summary>
    public void UpdateUid(string uid)
    {
        Uid = uid;
        return;
    }

    public async Task<bool> Authorize(CancellationToken token)
    {
        var result = await api.Authorize(GetHttpClientFromPull(), token);
        return result;
    }

    public async Task<bool> Heartbeat(CancellationToken token)
    {
        var result = await api.Heartbeat(GetHttpClientFromPull(), token);
        return result;
    }

    /// <summary>
    /// Uses a cursor of the last seen event id, stored per Uid. A missing cursor is first saved as
    /// 0. On that first run only the device's newest event is yielded and becomes the cursor, so
    /// older history is skipped. Example: cursor 100, device newest 104 gives a difference of 4, so
    /// 4 events are fetched without images because 4 &gt; 3; with newest 102 the 2 events get
    /// images. A device id below the cursor moves the cursor down and yields nothing.
    /// </summary>
    public async IAsyncEnumerable<DriverEvent> GetEvents(
        [EnumeratorCancellation] CancellationToken token)
    {
        var dbEvent = await _repository.GetEvent(Uid, token);

        if (dbEvent == null)
        {
            dbEvent = new IxdalinDBEvent() { Uid = Uid, EventId = 0 };
            await _repository.UpdateEvent(dbEvent, token);
        }

        // Downloads the newest event's image here even when that event is later fetched again with
        // the batch.
        var lastEvent = await GetLastEvent(token, true);
        if (lastEvent == null)
        {
            yield break;
        }

        if (dbEvent.EventId == 0)
        {
            dbEvent.EventId = lastEvent.ID;
            await _repository.UpdateEvent(dbEvent, token);
            yield return _mapper.Map<DriverEvent>(lastEvent);
            yield break;
        }

        var differenceBetweenEventsCount = lastEvent.ID - dbEvent.EventId;

        if (differenceBetweenEventsCount < 0)
        {
            // The with expression writes a copy holding the device's lower id, which resets the
            // cursor so the next poll counts from there.
            await _repository.UpdateEvent(dbEvent with { EventId = lastEvent.ID }, token);
            yield break;
        }

        if (differenceBetweenEventsCount == 0)
        {
            yield break;
        }

        //but difference to big, do differenceBetweenEventsCount req
        var events = await GetLastEvents(differenceBetweenEventsCount, token,
            differenceBetweenEventsCount <= 3);
        if (events is null || events.Count == 0)
        {
            yield break;
        }

        // The cursor takes the ID of the first element in the order the API returned the list; the
        // sort below comes after and does not change which ID is stored.
        dbEvent.EventId = events[0].ID;
        await _repository.UpdateEvent(dbEvent, token);

        // Yields in ascending ID order whatever order the API used.
        events = events.OrderBy(c => c.ID).ToList();

        foreach (var deviceEvent in events)
        {
            yield return _mapper.Map<DriverEvent>(deviceEvent);
        }
    }

    /// <summary>
    /// Returns null when the API has no event; otherwise stamps ParentIP with Address and, on
    /// request, fetches the image by event ID in a second request.
    /// </summary>
    private async Task<DeviceEvent?> GetLastEvent(CancellationToken token, bool needDownloadImage = false)
    {
        var deviceEvent = await api.GetLastEvent(GetHttpClientFromPull(), token);
        if (deviceEvent == null)
        {
            return null;
        }

        deviceEvent.ParentIP = Address;
        if (needDownloadImage)
        {
            deviceEvent.ImageData = await api.GetEventImage(deviceEvent.ID, GetHttpClientFromPull(), token);
        }

        return deviceEvent;
    }

    /// <summary>
    /// One extra image request per event, made one after another, so with images N events cost N+1
    /// requests.
    /// </summary>
    private async Task<List<DeviceEvent>?> GetLastEvents(int numEvents, CancellationToken token,
        bool needDownloadImage = false)
    {
        var events = await api.GetLastEvents(numEvents, GetHttpClientFromPull(), token);
        if (events == null)
        {
            return null;
        }

        foreach (var ev in events)
        {
            ev.ParentIP = Address;
            if (needDownloadImage)
            {
                ev.ImageData = await api.GetEventImage(ev.ID, GetHttpClientFromPull(), token);
            }
        }

        return events;
    }

    /// <summary>
    /// Starts from a RootDevice mapped from this instance and appends child devices. A mapped child
    /// is kept only if the mapper produced the matching concrete type, FRDevice or
    /// FingerprintDevice, and a null list from the API adds nothing without error.
    /// </summary>
    public async Task<RootDevice> GetDeviceList(bool getFRDevices, bool getFPDevices, CancellationToken token)
    {
        var deviceConfig = _mapper.Map<RootDevice>(this);

        if (getFRDevices)
        {
            var facialRecognitionDevice = await api.GetFRDevices(GetHttpClientFromPull(), token);
            if (facialRecognitionDevice != null)
            {
                foreach (var device in facialRecognitionDevice)
                {
                    var child = _mapper.Map<IChildDevice>(device);
                    if (child != null && child is FRDevice realDevice)
                    {
                        deviceConfig.Childs.Add(realDevice);
                    }
                }
            }
        }

        if (getFPDevices)
        {
            var fingerprintsDevice = await api.GetFingerprintDevices(GetHttpClientFromPull(), token);
            if (fingerprintsDevice != null)
            {
                foreach (var device in fingerprintsDevice)
                {
                    var child = _mapper.Map<IChildDevice>(device);
                    if (child != null && child is FingerprintDevice realChild)
                    {
                        deviceConfig.Childs.Add(realChild);
                    }
                }
            }
        }

        return deviceConfig;
    }

    /// <summary>
    /// Raises NullReferenceException on a null response instead of returning an empty list, so
    /// InitializeCardFmts cannot tell a failed read from a device with no formats.
    /// </summary>
    private async Task<List<CardFmtInfo>> GetCardFormats(CancellationToken token)
    {
        var response = await api.GetCardFormats(GetHttpClientFromPull(), token);

        if (response is null)
        {
            throw new NullReferenceException("Get card formats is null");
        }

        return response;
    }

    /// <summary>
    /// Answers from the repository mapping only; the device itself is not queried.
    /// </summary>
    public async ValueTask<bool> ContainsUser(Person person, IIxdalinRepository repository, ILogger logger,
        CancellationToken token)
    {
        if (person == null)
        {
            throw new ArgumentNullException(nameof(person));
        }

        var ixdalinDBPerson = await repository.GetPerson(person.Uid, Uid, token);
        return ixdalinDBPerson != null;
    }

    /// <summary>
    /// Passes the request type and data to the API unchanged and returns its answer, which may be
    /// null.
    /// </summary>
    public async ValueTask<PersonnelInfo?> GetPersonnelInfo(PersonnelInfoRequestType requestType, string requestData,
        ILogger logger, CancellationToken token)
    {
        var personnelInfo = await api.GetPersonnelInfo(GetHttpClientFromPull(), requestType, requestData, token);

        return personnelInfo;
    }

    public async ValueTask<bool> AddPerson(Person person, IIxdalinRepository repository, ILogger logger,
        CancellationToken token)
    {
        if (person == null)
        {
            throw new ArgumentNullException(nameof(person));
        }

        // Starts at -1 so the failure branch below is the default. The API wrapper rethrows
        // FormatException and OverflowException with fixed messages and any other exception as
        // HttpRequestException carrying its message, none of them wrapping the original.
        var result = (-1, "");
        try
        {
            result = await api.AddPerson(person, Uid, _32csnID, repository, logger, GetHttpClientFromPull(), token);
        }
        catch (FormatException)
        {
            throw new FormatException("Incorrect format in person data");
        }
        catch (OverflowException)
        {
            throw new OverflowException("Incorrect card number in person data");
        }
        catch (Exception e)
        {
            throw new HttpRequestException(e.Message);
        }

        if (result.Item1 == -1)
        {
            return false;
        }

        // Records the mapping from the person's Uid to the device-side id and card under this
        // device's Uid; a null card is stored as "".
        await repository.UpdatePerson(new IxdalinDBPerson()
        {
            Device = Uid,
            Uid = person.Uid,
            Id = result.Item1,
            Card = result.Item2 == null ? "" : result.Item2
        }, token);
        return true;
    }

    /// <summary>
    /// Needs the repository mapping to learn the device-side id and returns false for an unknown
    /// person. The mapping is removed only after the device confirms the delete.
    /// </summary>
    public async ValueTask<bool> DeletePerson(Person person, IIxdalinRepository repository, CancellationToken token)
    {
        if (person == null)
        {
            throw new ArgumentNullException(nameof(person));
        }

        var dbPerson = await repository.GetPerson(person.Uid, Uid, token);
        if (dbPerson == null)
        {
            return false;
        }

        var deleteResult = await api.DeletePerson(dbPerson.Id, GetHttpClientFromPull(), token);

        if (deleteResult)
        {
            await repository.DeletePerson(dbPerson.Uid, Uid, token);
        }

        return deleteResult;
    }

    /// <summary>
    /// Returns the device-side person id, or -1 when the device rejects the update. A person with
    /// no stored mapping under the old Uid is created from newPerson instead, and the new id is
    /// read back under newPerson's Uid; a failed create or readback throws KeyNotFoundException.
    /// </summary>
    public async ValueTask<int> UpdatePerson(Person oldPerson, Person newPerson, IIxdalinRepository repository,
        CancellationToken token)
    {
        if (oldPerson == null)
        {
            throw new ArgumentNullException(nameof(oldPerson));
        }

        if (newPerson == null)
        {
            throw new ArgumentNullException(nameof(newPerson));
        }

        var dbPerson = await repository.GetPerson(oldPerson.Uid, Uid, token);
        if (dbPerson == null)
        {
            var createResult = await AddPerson(newPerson, repository, _logger, token);
            if (!createResult)
            {
                throw new KeyNotFoundException("Person with Uid=" + newPerson.Uid + " can't create on update");
            }

            var newDbPerson = await repository.GetPerson(newPerson.Uid, Uid, token);
            if (newDbPerson == null)
            {
                throw new KeyNotFoundException("Person with Uid=" + oldPerson.Uid + " not found after create on update");
            }

            return newDbPerson.Id;
        }


        var updateResult =
            await api.UpdatePerson(dbPerson.Id, newPerson, Uid, _32csnID, _logger, repository, GetHttpClientFromPull(),
                token);

        // On success the stored id and card are replaced, since the device may return a different
        // id; a null card becomes "".
        if (updateResult.Item1 != -1)
        {
            dbPerson.Id = updateResult.Item1;
            dbPerson.Card = updateResult.Item2 == null ? "" : updateResult.Item2;
            await repository.UpdatePerson(dbPerson, token);
        }

        return updateResult.Item1;
    }

    /// <summary>
    /// Clears persons on every stored device of this root, passing each one's Uid and type, and
    /// ANDs the results. Example: results true, false, true give false. The repository's persons
    /// are cleared even when some device failed; only a null device list skips everything.
    /// </summary>
    public async ValueTask<bool> ClearPerson(IIxdalinRepository repository, CancellationToken token)
    {
        var dbDevices = await repository.GetAllDevices(Uid, token);
        if (dbDevices == null)
        {
            return false;
        }

        bool allClear = true;
        foreach (var d in dbDevices)
        {
            bool pres = await api.ClearPersons(repository, d.Uid, Uid, (DeviceType)d.Type,
                GetHttpClientFromPull(), token);
            allClear &= pres;
        }

        await repository.ClearPersons(Uid, token);
        return allClear;
    }

    /// <summary>
    /// Deletes every level the device reports, ignoring each delete's result, then clears the
    /// repository's levels; it returns true once the list could be read.
    /// </summary>
    public async ValueTask<bool> ClearAccessLevels(IIxdalinRepository repository, CancellationToken token)
    {
        var ixdalinAccessLevels = await api.GetAccessLevels(GetHttpClientFromPull(), token);
        if (ixdalinAccessLevels == null)
        {
            _logger.LogDebug((int)LogType.PasDriverError,
                "Add ClearAccessLevels ixdalinAccessLevels = null");
            return false;
        }

        foreach (var level in ixdalinAccessLevels)
        {
            await api.DeleteAccessLevel(level.AccessLevel.ID, GetHttpClientFromPull(), token);
        }

        await repository.ClearAccessLevels(Uid, token);
        return true;
    }

    /// <summary>
    /// Returns -2 when the level list could not be read and -1 when it was read but has no
    /// IXRAREN_everywhere level, otherwise the level id.
    /// </summary>
    public async ValueTask<int> GetEverywhereAccessLevel(CancellationToken token)
    {
        var ixdalinAccessLevels = await api.GetAccessLevels(GetHttpClientFromPull(), token);
        if (ixdalinAccessLevels == null)
        {
            _logger.LogDebug((int)LogType.PasDriverError,
                "GetEverywhereAccessLevel GetAccessLevels = null");
            return -2;
        }

        // The level name must match exactly; the first match wins.
        var everywhereLevel = ixdalinAccessLevels.FirstOrDefault(c => c.AccessLevel.LevelName == "IXRAREN_everywhere");
        if (everywhereLevel == null)
        {
            _logger.LogDebug((int)LogType.PasDriverError,
                "GetEverywhereAccessLevel everywhereLevel = null");
            return -1;
        }

        return everywhereLevel.AccessLevel.ID;
    }

    /// <summary>
    /// Grants the everywhere level every stored device id, even when there are none, and records it
    /// under the fixed Uid IXRAREN_everywhere; -1 from the API means failure.
    /// </summary>
    public async ValueTask<bool> AddEverywhereAccessLevel(IIxdalinRepository repository, CancellationToken token)
    {
        var dbDevices = await repository.GetAllDevices(Uid, token);
        if (dbDevices == null)
        {
            _logger.LogDebug((int)LogType.PasDriverError,
                "Add AccessLevel dbDevices = null");
            return false;
        }

        var dbIds = new int[dbDevices.Count];
        for (int i = 0; i < dbDevices.Count; i++)
        {
            dbIds[i] = dbDevices[i].Id;
        }

        var id = await api.AddEverywhereAccessLevel(dbIds, GetHttpClientFromPull(), token);
        if (id == -1)
        {
            return false;
        }

        await repository.UpdateAccessLevel(new IxdalinDBAccessLevel() { Uid = "IXRAREN_everywhere", Id = id, Device = Uid },
            token);

        return true;
    }

    /// <summary>
    /// Sends the current full device list for the existing level id and stores whatever id the API
    /// returns under the fixed Uid.
    /// </summary>
    public async ValueTask<bool> UpdateEverywhereAccessLevel(int everywhereAccessLevelID, IIxdalinRepository repository,
        CancellationToken token)
    {
        var dbDevices = await repository.GetAllDevices(Uid, token);
        if (dbDevices == null)
        {
            _logger.LogDebug((int)LogType.PasDriverError,
                "Update AccessLevel dbDevices = null");
            return false;
        }

        var dbIds = new int[dbDevices.Count];
        for (int i = 0; i < dbDevices.Count; i++)
        {
            dbIds[i] = dbDevices[i].Id;
        }

        var id = await api.UpdateEverywhereAccessLevel(everywhereAccessLevelID, dbIds, GetHttpClientFromPull(), token);
        if (id == -1)
        {
            return false;
        }

        await repository.UpdateAccessLevel(new IxdalinDBAccessLevel() { Uid = "IXRAREN_everywhere", Id = id, Device = Uid },
            token);

        return true;
    }

    /// <summary>
    /// Finds the level id in the repository, not on the device, so a level the repository lacks
    /// returns false without an API call. The repository row is removed only after the device
    /// confirms.
    /// </summary>
    public async ValueTask<bool> DeleteEverywhereAccessLevel(IIxdalinRepository repository, CancellationToken token)
    {
        var everyWhereLevel = await repository.GetAccessLevel("IXRAREN_everywhere", Uid, token);
        if (everyWhereLevel == null)
        {
            _logger.LogDebug((int)LogType.PasDriverError, "IXRAREN_everywhere doesn't exists in db, root Uid {0}",
                Uid);
            return false;
        }

        var everywherePresult = await api.DeleteAccessLevel(everyWhereLevel.Id, GetHttpClientFromPull(), token);
        if (!everywherePresult)
        {
            return false;
        }

        await repository.DeleteAccessLevel(everyWhereLevel, token);
        return true;
    }

    /// <summary>
    /// Translates the level's access points into device-side ids by matching each stored device's
    /// Uid. Example: stored devices A (id 3) and B (id 7) with an access point for B only give
    /// Devices [7]. An everywhere level takes all ids.
    /// </summary>
    public async ValueTask<bool> AddAccessLevel(Level level, IIxdalinRepository repository, CancellationToken token)
    {
        if (level == null)
        {
            throw new ArgumentNullException(nameof(level));
        }

        var dbDevices = await repository.GetAllDevices(Uid, token);
        if (dbDevices == null)
        {
            _logger.LogDebug((int)LogType.PasDriverError,
                "Add AccessLevel dbDevices = null");
            return false;
        }

        var accessLevel = new IxdalinInternalAccessLevel();
        accessLevel.Uid = level.Uid;
        if (level.IsEverywhere())
        {
            foreach (var dev in dbDevices)
            {
                accessLevel.Devices.Add(dev.Id);
            }
        }
        else
        {
            foreach (var dbDev in dbDevices)
            {
                var ok = level.AccessPoints.FirstOrDefault(c => c.Uid == dbDev.Uid);
                if (ok != null)
                {
                    accessLevel.Devices.Add(dbDev.Id);
                }
            }
        }

        var levelId = -1;
        // With no matching devices the API is not called, levelId stays -1 and the method returns
        // false.
        if (accessLevel.Devices.Count > 0)
        {
            levelId = await api.AddAccessLevel(accessLevel, GetHttpClientFromPull(), token);
        }
        else
        {
            _logger.LogDebug((int)LogType.PasDriverError,
                "Add AccessLevel accessLevel.Devices.Count = {0}",
                accessLevel.Devices.Count);
        }

        if (levelId == -1)
        {
            return false;
        }

        await repository.UpdateAccessLevel(new IxdalinDBAccessLevel()
        {
            Uid = level.Uid,
            Id = levelId,
            Device = Uid
        }, token);
        return true;
    }

    /// <summary>
    /// Unlike DeleteEverywhereAccessLevel, a level missing from the repository throws
    /// KeyNotFoundException instead of returning false.
    /// </summary>
    public async ValueTask<bool> DeleteAccessLevel(Level level, IIxdalinRepository repository, CancellationToken token)
    {
        if (level == null)
        {
            throw new ArgumentNullException(nameof(level));
        }

        var dbAccessLevel = await repository.GetAccessLevel(level.Uid, Uid, token);
        if (dbAccessLevel == null)
        {
            throw new KeyNotFoundException("Access level with Uid=" + level.Uid + " not found");
        }

        var deleteResult = await api.DeleteAccessLevel(dbAccessLevel.Id, GetHttpClientFromPull(), token);

        if (deleteResult)
        {
            await repository.DeleteAccessLevel(dbAccessLevel, token);
        }

        return deleteResult;
    }

    /// <summary>
    /// When newLevel belongs to this root it is updated in place, or added if the old Uid has no
    /// stored row. Otherwise the old level is deleted, which throws KeyNotFoundException if it was
    /// never stored. A null device list returns false first.
    /// </summary>
    public async ValueTask<bool> UpdateAccessLevel(Level oldLevel, Level newLevel, RootNode<IxdalinDevice> root,
        IIxdalinRepository repository, CancellationToken token)
    {
        if (oldLevel == null)
        {
            throw new ArgumentNullException(nameof(oldLevel));
        }

        if (newLevel == null)
        {
            throw new ArgumentNullException(nameof(newLevel));
        }

        var dbDevices = await repository.GetAllDevices(Uid, token);
        if (dbDevices == null)
        {
            return false;
        }

        if (newLevel.IsOwner(root))
        {
            var dbAccessLevel = await repository.GetAccessLevel(oldLevel.Uid, Uid, token);
            if (dbAccessLevel == null)
            {
                return await AddAccessLevel(newLevel, repository, token);
            }

            var accessLevel = new IxdalinInternalAccessLevel();
            accessLevel.Uid = newLevel.Uid;
            if (newLevel.IsEverywhere())
            {
                foreach (var dev in dbDevices)
                {
                    accessLevel.Devices.Add(dev.Id);
                }
            }
            else
            {
                foreach (var dbDev in dbDevices)
                {
                    var ok = newLevel.AccessPoints.FirstOrDefault(c => c.Uid == dbDev.Uid);
                    if (ok != null)
                    {
                        accessLevel.Devices.Add(dbDev.Id);
                    }
                }
            }

            var levelId = -1;

            // An empty device set skips the API call and returns false with no log, leaving the
            // old level unchanged on the device.
            if (accessLevel.Devices.Count > 0)
            {
                levelId = await api.UpdateAccessLevel(dbAccessLevel.Id, accessLevel, GetHttpClientFromPull(), token);
            }

            if (levelId == -1)
            {
                return false;
            }

            // Saved under newLevel's Uid with the id returned by the update.
            await repository.UpdateAccessLevel(new IxdalinDBAccessLevel()
            {
                Uid = newLevel.Uid,
                Id = levelId,
                Device = Uid
            }, token);
            return true;
        }

        return await DeleteAccessLevel(oldLevel, repository, token);
    }

    /// <summary>
    /// Nothing is released here: HttpClient instances come from the service provider per call and
    /// are not kept.
    /// </summary>
    public void Dispose()
    {
    }
}
