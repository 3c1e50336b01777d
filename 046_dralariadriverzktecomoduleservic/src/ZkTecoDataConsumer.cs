/*
 * Pushes person and timezone records to ZKTeco devices, either one record at a time or as a full
 * upload that wipes a device and rewrites it. The single-record paths (Update, Create, Delete)
 * send the record to every serial under the root node. Each record goes through one shared chunked
 * queue. Upload walks the person provider page by page and streams Progression values. When the
 * unit is the root itself, it uploads every child unit in parallel and merges their progress
 * through a channel. After an upload, events on the data bus report connection loss and device
 * limits that are exceeded.
 */
using dralaria.driver.zkteco.module.extensions;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.server.models;
namespace dralaria.driver.zkteco.module.services;
using dralaria.lib.draw.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.service;
internal class ZkTecoDataConsumer : IDataConsumer
{
    private readonly ILogger _logger;
    private readonly IImageConverter<ZKtecoDriver> _converter;
    private readonly IDataProvider<Timezone> _tzProvider;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IStringLocalizer _localizer;
    private readonly RootNode<IZkApi> _root;
    private readonly IUnit _unit;
    private ZkTecoOptions _options;
    private ConsumeResults _resultsHelper;
    private ZkConsumerChunkedQueue _chunkedQueue;

    private const int c_MIN_PROGRESS = 20;
    private const int c_MAX_PROGRESS = 90;

    public ZkTecoDataConsumer(IImageConverter<ZKtecoDriver> converter, ILogger logger, IDataProvider<Timezone> tzProvider, IDataProvider<Person> personProvider, IStringLocalizer localizer,
        RootNode<IZkApi> root, IUnit unit, ZkTecoOptions options)
    {
        _logger = logger;
        _converter = converter;
        _tzProvider = tzProvider;
        _personProvider = personProvider;
        _localizer = localizer;
        _root = root;
        _unit = unit;
        _options = options;

        // Built before the queue because the queue is given this same helper; processPerson also
        // uses it to build network-error events.
        _resultsHelper = new ConsumeResults(_root, _logger, _localizer, _options);
        _chunkedQueue = new ZkConsumerChunkedQueue(_logger, _root, _converter, _options, _resultsHelper);
    }

    public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        // A null old value means create, a null new value means delete, and two values mean a
        // replace.
        switch (oldOne)
        {
            case null:
                return await Create(_root, newOne, token);
            case not null when newOne == null:
                return await Delete(_root, oldOne, token);
            default:
                return await Update(_root, oldOne, newOne, token);
        }
    }

    public async Task<DataError> Update<T>(RootNode<IZkApi> root, T oldOne, T newOne, CancellationToken token)
    {
        // The delete is marked temporary and runs before the create. The method reports None once
        // both steps finish, whatever they return.
        await Delete(root, oldOne, token, true);
        await Create(root, newOne, token);
        return DataError.None;
    }

    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        // Because this is an async iterator, these exceptions surface on the first MoveNext, not
        // when Upload is called.
        if(_options.IsCvsEventEnabled) throw new CoreException("Data uploading isn't supported for ZK CVS Mode.", CoreError.NotSupported);
        if(_root.DeviceLogic == null) throw new CoreException("Services isn't initialized", CoreError.ServiceProviderNotSet);

        // For the root unit, each child runs its own uploadDevice on the thread pool. Each child's
        // output gets its name as a prefix and is written to an unbounded channel.
        if (_root.Uid == _unit.Uid)
        {
            var progression = Channel.CreateUnbounded<Progression>();

            var tasks = new List<Task>();
            foreach (var unit in _root.GetChildren())
            {
                // A start message is yielded for each child before its upload task is launched.
                var pr = Progression.Create($"{unit.Name} : {_localizer["personal_data_will_write"]}");
                yield return pr;
                var task = Task.Run(async () =>
                 {
                     await foreach (var t in uploadDevice(unit, token))
                     {
                         var pause = token.WaitHandle.WaitOne(1);
                         await progression.Writer.WriteAsync(t with { Description = $"{unit.Name} : {t.Description}" }, token);
                     }
                 });
                tasks.Add(task);
            }

            // Polls every 150 ms and yields at most one channel item per pass. Cancellation is
            // checked on each pass, and Task.Delay also throws on cancellation.
            while (true)
            {
                token.ThrowIfCancellationRequested();
                if (progression.Reader.TryRead(out var p))
                {
                    yield return p;
                }

                // Faulted or cancelled tasks count as completed here too, so the final done
                // message follows once every child task has ended in any state.
                if (tasks.All(x => x.IsCompleted))
                {
                    yield return Progression.CreateDone(string.Empty);
                    break;
                }

                await Task.Delay(150, token);
            }
        }
        else
        {
            await foreach (var p in uploadDevice(_unit, token))
            {
                yield return p;
            }
        }
    }

    private async IAsyncEnumerable<Progression> uploadDevice(IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        // An active ST_DISCONNECTED state makes this device report a single ConnectionLost
        // progression and stop before anything is erased.
        if (unit.ListCurrentStates.StatesCollection.Any(x => x is { State: "ST_DISCONNECTED", IsActive: true }))
        {
            yield return new Progression(0, true, DataError.ConnectionLost, (_localizer["disconnected"]));
            yield break;
        }
        
        var api = _root.DeviceLogic ?? throw new CoreException("Api cannot be null", CoreError.ServiceProviderNotSet);
        var serial = unit.GetSerial();
        
        var userCount = 0;
        var registeredUserCount = 0;
        // The device data is cleared first, so everything after this rebuilds it from the
        // providers.
        await api.CleanData(serial, token);

        // All timezones are queued and waited on before the range from GetAlwaysApiTimeZone is
        // written and before any person is sent. Progress is then reported at a fixed 15.
        await foreach (var timeZone in _tzProvider.GetAll(token))
        {
            await _chunkedQueue.AddAsync<Timezone>(timeZone, serial, true, token, true);
        }
        
        await _chunkedQueue.WaitAsync(token);
        
        var range = TimeZoneExt.GetAlwaysApiTimeZone();
        await api.UpdateTimezone(unit.GetSerial(), range, token);
        
        yield return Progression.Create(15, _localizer["timezone_will_write"]);
        
        // total is the 1-based index of the current page. It is fed to calculateProgress against
        // the page count derived from the provider's size and page size. For example, size 250
        // with page size 100 gives 3 pages.
        int total = 1;
        int registeredPhotoCount = 0;
        int registeredFingerCount = 0;
        // userCount counts persons queued since the last wait, while registeredUserCount counts
        // persons queued over the whole upload. The test is greater than, so the first wait comes
        // after the 101st person. The counter then resets to 0 and the next wait comes 101 persons
        // later.
        const int c_RECORD_SAVE_LIMIT = 100;
        await foreach (var paged in _personProvider.GetAllPaged(token))
        {
            var size = paged.PageToken.Size;
            var pageSize = paged.PageToken.PageSize;
            var totalPages = (int)Math.Ceiling((double)size / pageSize);
            var isAdded = false;
            foreach (var person in paged.Items)
            {
                //Filter person by ownership to eliminate person which doesn't belong to this unit
                //Filter person if blocked as true in Personal info --- can't be edit from zkteco view
                if (!unit.GetChildren().Any(x => person.IsOwner(x.Uid)) || person.Properties.IsBlocked) continue;

                // --- Biometric limit control will be done by the order of this code (First card number (always adding) then face) --------------------------------------- 
                if (person.AccessData.Identifiers.Any(x => x is Identifier<Picture>))
                {
                    // Photos are counted once per person that has any picture identifier, while
                    // fingers are counted once per finger identifier.
                    registeredPhotoCount++;
                }
                if (person.AccessData.Identifiers.Any(x => x is Identifier<Finger>)) 
                {
                    registeredFingerCount += person.AccessData.Identifiers.Where(x => x is Identifier<Finger>).Count();
                }
                
                userCount++;
                registeredUserCount++;
                isAdded = true;

                await _chunkedQueue.AddAsync(person, serial, true, token, _options.IsExtendedEventsEnabled);

                if (userCount > c_RECORD_SAVE_LIMIT)
                {
                    await _chunkedQueue.WaitAsync(token);
                    userCount = 0;
                }
            }

            var calculatedProgress = calculateProgress(total, totalPages, c_MIN_PROGRESS, c_MAX_PROGRESS);

            // A page in which every person was filtered out still advances the page index but
            // yields no progress.
            if(isAdded)
                yield return Progression.Create(calculatedProgress, _localizer["personal_data_has been_written"] + registeredUserCount);
            
            total++;
        }

        // This final wait covers the last partial batch before door configurations are written.
        await _chunkedQueue.WaitAsync(token);

        foreach (var door in unit.GetChildren())
        {
            // The configuration stream is drained for each child door without using its items.
            await foreach (var config in api.WriteConfiguration(unit.GetSerial(), door.GetDoorConfiguration(), token)) { }
        }
        
        //last progress
        
        await logBiometricsLimitExceedance(unit, registeredPhotoCount, registeredFingerCount, token);
        await logUserLimitExceedance(unit, registeredUserCount, token);

        yield return Progression.CreateDone(_localizer["personal_data_has been_written"] + registeredUserCount);
    }          

    /// <summary>
    /// Maps a 1-based page onto the range from min to max. With 5 pages, min 20 and max 90, page 1
    /// gives 20, page 3 gives 20 + 0.5 × 70 = 55, and page 5 gives 90. A count of 0 or 1 pages
    /// gives max directly.
    /// </summary>
    private int calculateProgress(int currentPage, int totalSize, int min, int max)
    {
        if(totalSize <= 1) return max;
        var percent = (currentPage - 1) / (double)(totalSize - 1);
        var progress = (int)(min + (percent * (max - min)));
        return Math.Clamp(progress, min, max);
    }
    
    /// <summary>
    /// This function writes warning event if registered user count in terminal is more than 
    /// specified user limit.
    /// </summary>
    /// <param name="registeredUserCount"></param>
    /// <param name="unit"></param>
    private async Task logUserLimitExceedance(IUnit unit, int registeredUserCount, CancellationToken token)
	{
		var zkApi = _root.DeviceLogic;
		if(zkApi == null) throw new CoreException("Api cannot be null", CoreError.ServiceProviderNotSet);

        var serial = unit.GetSerial();
		var controllerConfiguration = zkApi.GetControllerConfiguration(serial);
		// The count compared is the number of persons queued in this upload, not a figure read
		// back from the device.
		var maxUserCount =controllerConfiguration.GetMaxUserCount();

		if (registeredUserCount > maxUserCount)
		{
			var driverEvent = unit.CreateEvent("WARNING", _localizer["warning"], _localizer["user_limit_exceeded"]);
			await _root.DataBus.Write(driverEvent, token);
		}
	}
    
    /// <summary>
    /// This function writes warning event if biometrics user count in terminal is more than
    /// specified biometrics limit of that device's configuration.
    /// </summary>
    /// <param name="faceCount"></param>
    /// <param name="fingerCount"></param>
    private async Task logBiometricsLimitExceedance(IUnit unit, int faceCount, int fingerCount, CancellationToken token)
    {
        var zkApi = _root.DeviceLogic;
        if (zkApi == null) throw new CoreException("Api cannot be null", CoreError.ServiceProviderNotSet);

        var serial = unit.GetSerial();
        var controllerConfiguration = zkApi.GetControllerConfiguration(serial);
        // When the configuration provides no face or finger limit, the limit is taken as 0. Any
        // device that received at least one face or finger then gets a warning event.
        var maxFaceCount = controllerConfiguration.TryGetMaxFaceCount(out var value) ? value : 0;
        var maxFingerCount = controllerConfiguration.TryGetMaxFingerCount(out var valueF) ? valueF : 0;

        // Face and finger limits are checked on their own, so one upload can raise two warnings.
        if (faceCount > maxFaceCount)
        {
            var driverEvent = unit.CreateEvent("WARNING", _localizer["warning"], _localizer["face_limit_exceeded"]);
            await _root.DataBus.Write(driverEvent, token);
        }
        if (fingerCount > maxFingerCount)
        {
            var driverEvent = unit.CreateEvent("WARNING", _localizer["warning"], _localizer["finger_limit_exceeded"]);
            await _root.DataBus.Write(driverEvent, token);
        }
    }

    /// <summary>
    /// In CVS mode, Create logs a warning and returns NotSupported, while Upload throws in the same
    /// mode. Types other than Person and Timezone are ignored and still give None.
    /// </summary>
    public async Task<DataError> Create<T>(RootNode<IZkApi> root, T one, CancellationToken token)
    {
        //For now creating data for CVS mode is not defined.
        if (_options.IsCvsEventEnabled)
        {
            _logger.LogWarning("Data creating isn't suported for ZK CVS Mode.");
            return DataError.NotSupported;
        }
        switch (one)
        {
            case Person person:
                await processPerson(root, person, true, token);
                break;
            case Timezone tz:
                await processTimeZone(root, tz, true, token);

                break;
        }
        return DataError.None;
    }


    /// <summary>
    /// Unlike Create, Delete has no CVS check. isTemporary reaches only the person path.
    /// </summary>
    public async Task<DataError> Delete<T>(RootNode<IZkApi> root, T one, CancellationToken token, bool isTemporary = false)
    {
        switch (one)
        {
            case Person person:
                await processPerson(root, person, false, token, isTemporary);
                break;
            case Timezone tz:
                await processTimeZone(root, tz, false, token);

                break;
        }
        return DataError.None;
    }

    private async Task processPerson(RootNode<IZkApi> root, Person person, bool isCreate, CancellationToken token, bool isTemporary = false)
    {
        if (isCreate)
        {
            // Only creates are filtered: a blocked person, or one with no access levels, is not
            // sent. Deletes always go through.
            if(person.Properties.IsBlocked || person.AccessData.Levels.Count < 1) return;
        }
        
        var logic = root.DeviceLogic ?? throw new CoreException("Services isn't initialized.", CoreError.ServiceProviderNotSet);
        var units = root.GetAllSerials();

        foreach (var serial in units)
        {
            // Connected devices get the person through the chunked queue.
            if (logic.IsConnected(serial))
            {
                await _chunkedQueue.AddAsync(person, serial, isCreate, token, _options.IsExtendedEventsEnabled, isTemporary);
                continue;
            }
            
            var unit = _root.GetNode(n => n.Settings.Get("serial", "") == serial);
            // When no node has this serial in its settings, the whole method returns, so serials
            // later in the list are not processed.
            if (unit == null) return;

            //Create apiPerson and keep it until the device is reachable.
            var apiPerson = await person.ToApiPerson(unit, _converter!, _logger, token);
            logic.PushTimeoutPerson(serial, apiPerson, isCreate);

            var eventResult = _resultsHelper.CreateEventResult(new ResultCommand[] { new ResultCommand { SerialNumber = serial, ResultCode = (int)CommandErrors.NetWorkError } }, isCreate, "");
            var driverEvent = unit.CreateEvent(eventResult.eventId, eventResult.friendly, eventResult.desc);
            await _root.DataBus.Write(driverEvent, default);
        }
    }
        
    private async Task processTimeZone(RootNode<IZkApi> root, Timezone timeZone, bool isCreate, CancellationToken token)
    {
        // Timezones are queued for every serial without checking the connection, unlike persons.
        var units = root.GetAllSerials();
        foreach (var serial in units)
        {
            await _chunkedQueue.AddAsync(timeZone, serial, isCreate, token, true);
        }
    }
}
