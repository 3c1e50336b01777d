/*
 * Adapts a push-protocol access-control server service to a driver API. It turns device
 * configuration into door units, sends door, alarm, time, person, timezone and reader-format
 * commands, and exposes the server's event stream as API events. Most commands follow the same
 * pattern: reserve a command id per serial, push a model, and await twice. The first await queues
 * the command and the second waits for the device's ResultCode, where negative means failure. The
 * repository holds persons, timezones and biodata. Person writes that time out are kept per serial
 * and replayed the next time that controller sends a ControllerRequest through Serve.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using dralaria.boilerplate.common;
using dralaria.driver.zkteco.module.extensions;
using dralaria.driver.zkteco.module.services.api.extensions;
using dralaria.driver.zkteco.module.services.api.factories;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.repository;
using dralaria.driver.zkteco.module.services.repository.models;
using dralaria.driver.zkteco.module.services.server;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.driver.zkteco.module.services.server.models.requests;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Options = dralaria.driver.zkteco.module.services.server.models.Options;

namespace dralaria.driver.zkteco.module.services.api;

/// <summary>
/// API for connecting device.
/// </summary>
internal sealed class ZKtecoApi : IZkApi
{
    private readonly ILogger _logger;
    private readonly IServerService _serverService;
    private readonly IStringLocalizer _stringLocalizer;
    private readonly IZkTecoRepository _repository;
    /// <summary>
    /// Events keyed by Guid with the time they were stored. Serve hands this dictionary to the
    /// EventRequest conversion, and getExpiredEvents removes and emits each entry once it is more
    /// than 7 seconds old.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, (DateTime time, ApiEvent apiEvent)>
        _unfinishedEvents = new();

    /// <summary>
    /// Per controller serial, a stack of person writes (isCreate true for update, false for
    /// removal) waiting to be replayed, plus the time of the last push. Entries older than 10
    /// minutes are dropped by cleanCommandsIfTimeLimit.
    /// </summary>
    private ConcurrentDictionary<string,
            (ConcurrentStack<(ApiPerson person, bool isCreate)> persons, DateTime time)
        > _timeoutPersons = new();

    /// <summary>
    /// Builds the per-person ApiEvent from the ResultCommands of a replayed person write.
    /// </summary>
    private ConsumeResults _resultsHelper;
    /// <summary>
    /// Name cache passed unchanged to the EventRequest conversion in Serve.
    /// </summary>
    private readonly ConcurrentDictionary<string, string> _cachedNames = new();
    /// <summary>
    /// Supplies TimeoutInSeconds, which bounds the wait on each replayed person write.
    /// </summary>
    private ZkTecoOptions _options;

    public ZKtecoApi(
        ILogger<ZKtecoApi> logger,
        IServerService serverService,
        IStringLocalizer<ZKtecoApi> stringLocalizer,
        IZkTecoRepository repository,
        IOptions<ZkTecoOptions> options)
    {
        _logger = logger;
        _serverService = serverService;
        _stringLocalizer = stringLocalizer;
        _repository = repository;
        _options = options.Value;
        // The results helper shares the logger, localizer and options taken by this constructor.
        _resultsHelper = new(_logger, _stringLocalizer, _options);
        _unfinishedEvents = [];
        _cachedNames = [];
    }

    /// <inheritdoc />
    public void Dispose()
    {
    }

    public async IAsyncEnumerable<ConfigurationResult> DownloadConfiguration([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Api downloading configuration");
        // Keyed by serial, so a device reported by both sources produces only one result.
        var tasks = new Dictionary<string, ValueTask<ConfigurationResult>>();
        
        // Unregistered devices are added first, so when a serial appears in both lists the
        // unregistered entry's configuration is the one used.
        foreach (var device in _serverService.GetUnregistredDevices())
        {
            if (!tasks.ContainsKey(device.Key))
            {
                // The call starts each device's work right away. Task.Yield inside getConfigResult
                // lets the loop continue before that work finishes.
                tasks[device.Key] = getConfigResult(device);
            }
        }

        // Registered serials are paired with their stored configuration so both sources share the
        // KeyValuePair<string, ZKtecoConfiguration> shape.
        foreach (var device in _serverService.GetDevices().Select(x => KeyValuePair.Create(x, _serverService.GetConfiguration(x))))
        {
            if (!tasks.ContainsKey(device.Key))
            {
                tasks[device.Key] = getConfigResult(device);
            }
        }

        // The tasks run concurrently and are awaited one at a time. Each result is yielded as soon
        // as its own task completes in this enumeration.
        foreach (var task in tasks.Values)
        {
            var configurationResult = await task;
            yield return configurationResult;
        }
    }

    /// <summary>
    /// Generates configuration for controller and its doors
    /// </summary>
    /// <param name="device">registred or currently connected device</param>
    private async ValueTask<ConfigurationResult> getConfigResult(KeyValuePair<string, ZKtecoConfiguration> device)
    {
        // Forces the rest of the method to run asynchronously, so the caller's loop can queue
        // every device before any result is built.
        await Task.Yield();

        if (_logger.IsEnabled(LogLevel.Information))
        {
            _logger.LogInformation(Consts.LOG_ID, "Api found controller. Serial number: {0}. LockCount: {1}",
                device.Key, device.Value.LockCount);
        }
        
        IEnumerable<ConfigurationUnit> doors = [];
        // Builds one AX_ZK_PUSH_DOOR unit per lock with a 1-based "address" setting. For example,
        // LockCount 2 gives doors with addresses 1 and 2, and LockCount 0 gives no doors.
        for (int i = 0; i < device.Value.LockCount; i++)
        {
            Setting[] doorSettings = [new() { Id = "address", Value = i + 1 }];
            doors = doors.Append(
                new ("AX_ZK_PUSH_DOOR", doorSettings, []));
        }

        // The display name is the configuration's "DeviceName" value, a space, then the serial.
        var result = new ConfigurationResult(device.Key,
            device.Value.Configuration["DeviceName"] + " " + device.Key,
            Array.Empty<Setting>(), doors.ToArray());

        return result;
    }

    /// <inheritdoc />
    public async ValueTask<ApiResult> OpenDoor(string serial, int address, int time, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Controller {0}. Open door {1} for {2} sec.", serial, address, time);

        // Each pushed command gets a fresh id from the server service for this serial.
        var commandId = _serverService.GetCommandId(serial);

        var openDocCommand = new OpenDoorModel(commandId, address, time);
        // The outer await queues the command and yields the pending result task. The inner await
        // waits for the device's answer.
        var result = await await _serverService.PushCommand(serial, openDocCommand, token);
        return new (result.ResultCode, result.Command);
    }

    /// <inheritdoc />
    public async ValueTask<ApiResult> NormalOpenDoor(string serial, int address, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Controller {0}. Door {1}. Normal open.", serial, address);

        // Normal-open mode is enabled on the door before the open command. A negative Error from
        // that step is returned without sending the open.
        var enableNormalResult = await enableNormalOpen(serial, address, token);
        if (enableNormalResult.Error < 0)
        {
            return enableNormalResult;
        }

        var commandId = _serverService.GetCommandId(serial);
        // Same open command as OpenDoor, but with 0xFF as the time argument.
        var openDocCommand = new OpenDoorModel(commandId, address, 0xFF);
        var result = await await _serverService.PushCommand(serial, openDocCommand, token);
        return new (result.ResultCode, result.Command);
    }
    
    private async ValueTask<ApiResult> enableNormalOpen(string serial, int address, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Controller {0}. Door {1}. Enable normal open.", serial, address);
        
        var commandId = _serverService.GetCommandId(serial);
        
        var normOpenCommand = new EnableNormalOpenModel(commandId, address);
        var result = await await _serverService.PushCommand(serial, normOpenCommand, token);
        return new(result.ResultCode, result.Command);
    }

    /// <inheritdoc />
    public async ValueTask<ApiResult> CloseDoor(string serial, int address, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Controller {0}. Close door {address}", serial, address);
        
        // Normal-open mode is cancelled first. If that fails with a negative code, the close
        // command is never sent and the failure is returned.
        var disableResult = await disableNormalOpen(serial, address, token);
        if (disableResult.Error < 0)
        {
            return disableResult;
        }

        var commandId = _serverService.GetCommandId(serial);
        
        var closeDoorCommand = new CloseDoorModel(commandId, address);
        var result = await await _serverService.PushCommand(serial, closeDoorCommand, token);
        return new(result.ResultCode, result.Command);
    }
    
    private async ValueTask<ApiResult> disableNormalOpen(string serial, int address, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Controller {0}. Door {1}. Disable normal open.", serial, address);

        var commandId = _serverService.GetCommandId(serial);

        var cancelNormOpenCommand = new DisableNormalOpenModel(commandId, address);
        var result = await await _serverService.PushCommand(serial, cancelNormOpenCommand, token);
        return new(result.ResultCode, result.Command);
    }

    /// <inheritdoc />
    public async ValueTask<ApiResult> HandleDoorAlarm(string serial, int address, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Controller {serial} handle alarm door {address}", serial, address);

        var commandId = _serverService.GetCommandId(serial);
        var cancelAlarmCommand = new HandleDoorAlarmModel(commandId, address);
        var result = await await _serverService.PushCommand(serial, cancelAlarmCommand, token);
        return new(result.ResultCode, result.Command);
    }

    /// <inheritdoc />
    public async ValueTask<ApiResult> HandleAlarms(string serial, int[] addresses, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Controller {serial} handle alarms", serial);

        // Alarms are cleared one door at a time, in array order. The first negative ResultCode
        // stops the loop, so later doors are left untouched.
        foreach (var address in addresses)
        {
            var commandId = _serverService.GetCommandId(serial);
            var cancelAlarmCommand = new HandleDoorAlarmModel(commandId, address);
            var result = await await _serverService.PushCommand(serial, cancelAlarmCommand, token);

            if (result.ResultCode < 0)
            {
                return new(result.ResultCode, result.Command);
            }
        }

        // Reached when every command succeeded or the address array was empty.
        return new(0, "");
    }

    /// <inheritdoc />
    public async ValueTask<ApiResult> SetDateTime(string serial, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Setting the date and time on the {serial}", serial);

        // The timezone command is sent before the clock. Its result is not inspected, and only the
        // date-time command's result is returned.
        await SetTimeZone(serial, token);
        
        var commandId = _serverService.GetCommandId(serial);
        
        // Sends the server's local clock value at the moment the command is built.
        var dtCommand = new IndexedTimeModel(commandId, DateTime.Now);
        var result = await await _serverService.PushCommand(serial, dtCommand, token);
        return new(result.ResultCode, result.Command);
    }
    
    private async ValueTask<ApiResult> SetTimeZone(string serial, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Setting the time zone on the {serial}", serial);
        
        var commandId = _serverService.GetCommandId(serial);

        var tzCommand = new MachineTzModel(commandId);
        var result = await await _serverService.PushCommand(serial, tzCommand, token);
        return new(result.ResultCode, result.Command);
    }

    /// <inheritdoc />
    public async ValueTask<ApiResult> SynchronizeTime(CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Synchronize time across devices");
        
        var devices = _serverService.GetDevices();
        // One SetDateTime per connected device, all started together.
        var tasks = devices.Select(device => SetDateTime(device, token)).ToList();
        await Task.WhenAll(tasks.Select(t => t.AsTask()));
        // Looks for a device whose command returned a negative Error. If one is found its result
        // is returned; otherwise a zero-code success is returned.
        var error = tasks.FirstOrDefault(t => t.Result.Error < 0);
        
        return error != default ? error.Result : new(0, "");
    }

    /// <inheritdoc />
    public async ValueTask<object> GetIpAddress(string serial, ZkTecoOptions driverOptions, CancellationToken token)
    {
        var commandId = _serverService.GetCommandId(serial);
        var getIpAddressModel = new GetIpAddressModel(commandId);
        
        // Only a response whose IP option holds a non-blank value counts as an answer to the
        // query.
        Predicate<Options> predicate = options =>
            options.Properties.TryGetValue(getIpAddressModel.Option, out string? ip) && ip is not null &&
            !string.IsNullOrWhiteSpace(ip);
        
        // Linked to the caller's token so either the caller or the configured timeout can stop the
        // query.
        var timeout = CancellationTokenSource.CreateLinkedTokenSource(token);
        timeout.CancelAfter(TimeSpan.FromSeconds(driverOptions.TimeoutInSeconds));

        try
        {
            var (data, result) = await await _serverService.PushQueryCommand(
                serial,
                getIpAddressModel,
                predicate, timeout.Token);

            // An empty data array means no matching response arrived, and the raw command result
            // is returned instead of an event.
            if (data.Length != 0)
            {
                // Falls back to the text "Unhandled error." when the first response lacks the
                // option. The localized description embeds the address through the
                // "evt_ip_address" format string.
                var ip = data[0].Properties.TryGetValue(getIpAddressModel.Option, out string? address)
                    ? address
                    : "Unhandled error.";
                return new GetIpEvent
                {
                    EventCode = "SYS_INFO",
                    InternalType = "AX_ZK_PUSH_CONTROLLER",
                    Serial = serial,
                    LocalizedDescription = string.Format(_stringLocalizer["evt_ip_address"], ip ?? ""),
                    LocalizedCode = _stringLocalizer["SYS_INFO".ToLower()]
                };
            }
            else
            {
                return new ApiResult(result.ResultCode, result.Command);
            }
        }
        catch (OperationCanceledException) when (!token.IsCancellationRequested && timeout.IsCancellationRequested)
        {
            return new ApiResult((int)CommandErrors.TimeoutNetworkError, "");
        }
    }

    public async ValueTask<(ApiResult Result, UserInfo UserInfo)> GetUserNameById(string serial, int userId, CancellationToken token)
    {
        var commandId = _serverService.GetCommandId(serial);

        // Filters the all-users query so only responses for the requested user id are returned.
        Predicate<UpdateUserModel> predicate = user => user.UserId == userId;

        var (usersData, resultCommand) = await await _serverService.PushQueryCommand(
            serial,
            new QueryAllUsersModel(commandId),
            predicate,
            token);

        // The first matching user supplies the name and card. Without a match, UserInfo.Empty is
        // returned with the command's result code and an empty command text.
        if (usersData.Length != 0)
        {
            return (new ApiResult(resultCommand.ResultCode, resultCommand.Command),
                new UserInfo(string.Empty, usersData[0].Name, string.Empty, usersData[0].Card));
        }

        return (new ApiResult(resultCommand.ResultCode, ""), UserInfo.Empty);
    }

    public ZKtecoConfiguration? GetControllerConfiguration(string serial)
    {
        return _serverService.GetConfiguration(serial);
    }

    /// <inheritdoc />
    public async ValueTask AddSubscription(string serial, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Add subscription {serial}", serial);
        // The device is saved in the repository before the server service starts tracking it.
        await _repository.UpdateDevice(new ZkTecoDevice { Serial = serial }, token);
        _serverService.AddDevice(serial);
    }

    /// <inheritdoc />
    public async ValueTask RemoveSubscription(string serial, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Remove subscription {serial}", serial);
        // The device is deleted from the repository before the server service stops tracking it.
        await _repository.DeleteDevice(serial, token);
        _serverService.RemoveDevice(serial);
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<object> Serve(ServerServiceOptions options,
                                                [EnumeratorCancellation] CancellationToken token)
    {
        // The enumerator gets the default token, while the service's Serve call itself receives
        // the caller's token.
        await using var events = _serverService.Serve(options, token).GetAsyncEnumerator(default);
        while (await events.MoveNextAsync())
        {
            // Maps each server message to its API form. Unrecognized message types become null and
            // are dropped. ControllerRequest passes through unchanged, only to trigger the replay
            // below.
            object? apiEvent = events.Current switch
            {
                EventRequest eventRequest => await eventRequest.ToApiEvent(this, _unfinishedEvents, _cachedNames,
                    _stringLocalizer,
                    _repository, token),
                DeviceUpdateRequest devUpdate => devUpdate.ToApiEvent(_stringLocalizer),
                ErrorRequest error => await error.ToApiEvent(_stringLocalizer, _repository, token),
                StateRequest state => state.ToApiState(),
                Connected connected => new ApiConnectionState { Serial = connected.Serial, IsConnected = true },
                Disconnected disconnected => new ApiConnectionState
                    { Serial = disconnected.Serial, IsConnected = false },
                BiodataCompose bio => await handleBioDataCompose(bio, token),
                ControllerRequest controllerRequest => controllerRequest,
                _ => null
            };

            // A ControllerRequest is never yielded itself. If person writes are pending, stale
            // entries are purged first, then this controller's queued writes are replayed and
            // their result events yielded.
            if (apiEvent is ControllerRequest controller)
            {
                if (!_timeoutPersons.IsEmpty)
                {
                    cleanCommandsIfTimeLimit();
                    var errors = await sentTimeoutCommandsIfExist(controller.Serial, token);
                    foreach (var error in errors)
                    {
                        yield return error;
                    }
                }
            }
            else if(apiEvent is not null)
            {
                // After each forwarded event, any unfinished events older than the limit are
                // flushed behind it.
                yield return apiEvent;

                foreach (var expiredEvent in getExpiredEvents(token))
                {
                    yield return expiredEvent;
                }
            }
        }
    }

    private IEnumerable<ApiEvent> getExpiredEvents(CancellationToken token)
    {
        DateTime now = DateTime.Now;
        // For example, an event stored at t=0 s and checked at t=8 s has waited 8 s, which exceeds
        // 7 s, so it is emitted.
        TimeSpan timeout = TimeSpan.FromSeconds(7);

        foreach (var kv in _unfinishedEvents)
        {
            token.ThrowIfCancellationRequested();
            if (now - kv.Value.time > timeout)
            {
                // TryRemove ensures an entry is yielded only by whichever caller removes it, even
                // if another enumeration sees it too.
                if (_unfinishedEvents.TryRemove(kv.Key, out var pair))
                {
                    yield return pair.apiEvent;
                }
            }
        }
    }

    private async ValueTask<ApiEvent?> handleBioDataCompose(BiodataCompose biodataCompose, CancellationToken token)
    {
        var biodataList = await biodataCompose.ToRepoModels(_repository, token);
        // Returning null makes Serve skip the message, so no EVT_BIO_ADDED event appears when
        // there is nothing to store.
        if (biodataList.Count == 0)
        {
            return null;
        }
        
        foreach (var biodata in biodataList)
        {
            // Every biodata record is stored before the single EVT_BIO_ADDED event for the
            // controller is returned.
            await _repository.UpdateBioData(biodata, token);
        }

        return new ApiEvent
        {
            Serial = biodataCompose.SerialNumber,
            InternalType = "AX_ZK_PUSH_CONTROLLER",
            EventCode = "EVT_BIO_ADDED",
            LocalizedCode = _stringLocalizer["EVT_BIO_ADDED".ToLower()]
        };
    }


    /// <inheritdoc />
    public async ValueTask CleanData(string serial, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "{0} : Clean data", serial);
        
        // Nothing is sent to a disconnected controller. The call just logs and returns.
        if (_serverService.GetConnectionState(serial) is false)
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Clean data is failed, connection is not established", serial);
            return;
        }
        
        IEnumerable<IPushIndexedMessage> commands = PacketFactory.GetCleanFactories(_serverService, serial);
        // Face-capable controllers get three extra commands: one sets multi-access card to false,
        // one removes multi-card data and one removes bio photos.
        if (_serverService.GetConfiguration(serial).IsFaceSupported())
        {
            commands = commands.Append(new SetMultiAccessCard(_serverService.GetCommandId(serial), false));
            commands = commands.Append(new RemoveMultiCardModel(_serverService.GetCommandId(serial)));
            commands = commands.Append(new RemoveBioPhotoModel(_serverService.GetCommandId(serial)));
        }
        
        IEnumerable<Task> tasks = [];
        // Each command is queued in order. The awaited value is its pending result task, collected
        // so all results can be awaited together.
        foreach (var task in commands)
        {
            tasks = tasks.Append(await _serverService.PushCommand(serial, task, token));
        }
        
        await Task.WhenAll(tasks);
        // The collected tasks are Task<ResultCommand>, which makes the cast valid. Only failures
        // are logged, and no result is returned to the caller.
        await logResults(tasks.Cast<Task<ResultCommand>>());
        tasks = [];
    }

    /// <inheritdoc />
    public async Task<IEnumerable<Task<ResultCommand>>> UpdatePerson(string serial, ApiPerson person, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "{0} : {1} will be updated", serial, person.Uid);

        // A disconnected controller or a missing configuration returns an empty task list, not a
        // failure result.
        if (_serverService.GetConnectionState(serial) is false)
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Update {1} is failed, connection is not established",
                serial, person.Uid);
            return [];
        }

        var config = _serverService.GetConfiguration(serial);
        if (config is null)
        {
            return [];
        }
        
        var timezone = await _repository.GetTimeZone(serial, person.LinkedTzId, token);
        // The repository timezone id becomes the device's timezone index, or "0" when the linked
        // timezone is not stored for this serial.
        var tzIndex = timezone?.Id.ToString() ?? "0";
        IEnumerable<Task<ResultCommand>> tasks = [];

        var zkPerson = new ZkTecoPerson
        {
            Uid = person.Uid,
            Serial = serial
        };

        // The repository assigns the person's index on the device. That index is used for the
        // stored info and for every generated message.
        var index = await _repository.UpdatePerson(serial, zkPerson, token);
        var personInfo = new ZkTecoPersonInfo
        {
            Id = index,
            Name = person.Name,
            Surname = person.Surname,
            Card = person.Card.Card.ToString()
        };

        await _repository.UpdatePersonInfo(personInfo, token);

        // The person is copied with Id set to the device index, leaving the caller's instance
        // unchanged.
        var messages = _serverService.CreateUserMessages(config, serial, person with { Id = index }, tzIndex);

        foreach (var message in messages)
        {
            // The commands are queued here, but their results are not awaited. The caller awaits
            // the returned tasks, and the success log below is written once queuing is done.
            tasks = tasks.Append(await _serverService.PushCommand(serial, message, token));
        }

        _logger.LogInformation(Consts.LOG_ID, "{0} : Update user {1} is succeeded", serial, person.Uid);
        return tasks;
    }

    public async Task<IEnumerable<Task<ResultCommand>>> UpdateBiodataPerson(string serial, ApiPerson person,
        CancellationToken token)
    {
        // The person must already exist in the repository, because its stored Id is the device
        // index. Callers writing a new person run UpdatePerson first, as the replay path does.
        var personModel = await _repository.GetPerson(serial, person.Uid, token);

        if (personModel is null)
        {
            return [];
        }

        var config = _serverService.GetConfiguration(serial);

        if (config is null)
        {
            return [];
        }

        var resultTasks = Enumerable.Empty<Task<ResultCommand>>();
        // The person's stored biodata is wrapped in the person copy so the server service can
        // build the biometric messages.
        var biodatas = _repository.GetPersonBioData(person.Uid);

        var messages = _serverService.CreateBiometricMessages(config, serial, person with
        {
            Id = personModel.Id,
            MultiBioData = new ZkMultiBioData(biodatas)
        });

        foreach (var message in messages)
        {
            resultTasks = resultTasks.Append(await _serverService.PushCommand(serial, message, token));
        }
        
        _logger.LogInformation(Consts.LOG_ID, "{0} : Update biodata user {1} is succeeded", serial, person.Uid);
        return resultTasks;
    }

    /// <inheritdoc />
    public async ValueTask<IEnumerable<Task<ResultCommand>>> RemovePerson(string serial, string personUid, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "{0} will be removed", personUid);

        // The repository lookup happens before the connection check. Each failure is returned as a
        // single completed task carrying DesyncError or NetWorkError, so callers handle it like
        // any other command result.
        var personModel = await _repository.GetPerson(serial, personUid, token);
        if (personModel == null)
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Remove {1} is failed, user not found", serial, personUid);
            return [Task.FromResult(new ResultCommand { ResultCode = (int)CommandErrors.DesyncError, SerialNumber = serial })];
        }

        if (_serverService.GetConnectionState(serial) is false)
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Remove user {1} is failed, connection is not established",
                serial, personModel.Id);
            return [Task.FromResult(new ResultCommand { ResultCode = (int)CommandErrors.NetWorkError, SerialNumber = serial })];
        }

        List<Task<ResultCommand>> tasks = [];

        // Removal messages address the device index stored for the person. The repository record
        // itself is only deleted by DeletePerson.
        var commands = _serverService.CreateRemoveUserMessages(serial, personModel.Id);

        foreach (var command in commands)
        {
            var del = await _serverService.PushCommand(serial, command, token);
            tasks.Add(del);
        }

        return tasks;
    }

    /// <inheritdoc />
    public async ValueTask DeletePerson(string serial, string personUid, CancellationToken token)
    {
        await _repository.DeletePerson(serial, personUid, token);
    }

    /// <inheritdoc />
    public async ValueTask<IEnumerable<Task<ResultCommand>>> UpdateTimezone(string serial, ApiTimeZone timeZone, CancellationToken token)
    {
        _logger.LogInformation(Consts.LOG_ID, "Timezone {0} will be updated", timeZone.Id);

        // The repository is updated before the connection check, so the stored id exists even when
        // the push is refused.
        var tzId = await _repository.UpdateTimeZone(serial, timeZone.Id, token);

        if (!_serverService.GetConnectionState(serial))
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Update timezone {1} is failed, connection is not established", 
                serial, timeZone.Id);
            return [Task.FromResult(new ResultCommand { ResultCode = (int)CommandErrors.NetWorkError, SerialNumber = serial })];
        }
        
        var commandId = _serverService.GetCommandId(serial);

        // The repository-assigned id becomes the timezone index on the device. The single pending
        // result task is returned unawaited.
        return [(await _serverService.PushCommand(serial, timeZone.ToProtocolModel(tzId, commandId), token))];
    }

    /// <inheritdoc />
    public async ValueTask<IEnumerable<Task<ResultCommand>>> RemoveTimezone(string serial, string timeZoneId, CancellationToken token)
    {
        var timeZone = await _repository.GetTimeZone(serial, timeZoneId, token);
        // A timezone unknown to the repository produces no commands and an empty task list.
        if (timeZone == null) return Array.Empty<Task<ResultCommand>>();
        
        var commandId = _serverService.GetCommandId(serial);
        
        var removeTimeZoneCommand = ApiConverter.GetRemoveTimeZoneCommand(commandId, timeZone.Id.ToString());
        
        return [(await _serverService.PushCommand(serial, removeTimeZoneCommand, token))];
    }

    private async ValueTask logResults(IEnumerable<Task<ResultCommand>> resultCommands)
    {
        // Results are awaited in sequence. Only negative codes are logged as warnings, and
        // successes produce no output.
        foreach (var resTask in resultCommands)
        {
            var res = await resTask;
            if (res.ResultCode < 0)
            {
                _logger.LogWarning(Consts.LOG_ID, "{0} : Command {1} is failed. Result code = {2}",
                    res.SerialNumber, res.Id, res.ResultCode);
            }
        }
    }
    
    /// <inheritdoc />
    public async IAsyncEnumerable<ConfigurationProgress> WriteConfiguration(ApiConfiguration configuration,
        [EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        
        float progress = 0f;
        // Deconstructs the configuration into the controller serial and its door configurations.
        var (serial, doorConfigs) = configuration;

        if (serial is null)
        {
            throw new CoreException("Serial is empty", CoreError.BadArguments);
        }

        if (_serverService.GetConnectionState(serial) is false)
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Write configuration is failed, connection is not established", serial);
            yield return new ConfigurationProgress(100f, serial, "Controller disconnected");
            yield break;
        }
        
        // Reader formats and door settings are written only when the configuration reports
        // IsFormatsSupported as true. Otherwise the method goes straight to the final 100% report.
        if (_serverService.GetConfiguration(serial).IsFormatsSupported is true)
        {
            var tasks = new List<Task>();
            var messages = _serverService.GetBaseReaderConfiguration(serial);
            foreach (var message in messages)
            {
                tasks.Add(await _serverService.PushCommand(serial, message, token));
            }

            // The base reader configuration must finish before the default formats are sent. Each
            // batch is awaited as a whole before the next is queued.
            await Task.WhenAll(tasks);
            await logResults(tasks.Cast<Task<ResultCommand>>());
            tasks.Clear();
            
            // Default formats are numbered from 1 in list order, each with its bit length and
            // name.
            foreach (var (index, bits, name) in ApiConverter.CreateDefaultFormats().Select((x, i) => (i + 1, x.BitsLength, x.Name)))
            {
                var format = PacketFactory.CreateDefWFormat(_serverService, serial, bits, index, name);
                tasks.Add(await _serverService.PushCommand(serial, format, token));
            }
            
            await Task.WhenAll(tasks);
            await logResults(tasks.Cast<Task<ResultCommand>>());
            tasks.Clear();
            
            foreach (var (index, bits, name) in ApiConverter.CreateFormats().Select((x, i) => (i + 1, x.BitsLength, x.Name)))
            {
                var format = _serverService.CreateWFormat(serial, bits, index, name);
                tasks.Add(await _serverService.PushCommand(serial, format, token));
            }
            
            // logResults awaits each format task in turn, so this batch also completes before
            // progress is reported.
            await logResults(tasks.Cast<Task<ResultCommand>>());
            tasks.Clear();

            progress += 50;
            yield return new ConfigurationProgress(progress, serial, "");

            // The remaining 50% is split across the doors plus one final step. For example, with 3
            // doors the coefficient is 50/4 = 12.5, giving 62.5, 75 and 87.5 before the closing
            // 100.
            var doorCoefficient = (100f - progress) / (doorConfigs.Length + 1);

            foreach (var zkDoorConfig in doorConfigs)
            {
                progress += doorCoefficient;
                var writeDoorConfig = WriteConfiguration(serial, zkDoorConfig, token);

                await using (var enumerator = writeDoorConfig.GetAsyncEnumerator())
                {
                    while (await enumerator.MoveNextAsync())
                    {
                        var result = enumerator.Current;
                
                        // Only door results that carry an error are forwarded, labelled with the
                        // result's node name. A progress report with an empty message follows each
                        // door.
                        if (!string.IsNullOrEmpty(result.Error))
                        {
                            yield return new ConfigurationProgress(progress, result.NodeName, result.Error);
                        }
                    }
                }

                yield return new ConfigurationProgress(progress, serial, "");
            }
        }

        yield return new ConfigurationProgress(100f, serial, "");
    }

    public async IAsyncEnumerable<ConfigurationProgress> WriteConfiguration(string serial, ApiDoorConfig doorConfig,
        [EnumeratorCancellation] CancellationToken token)
    {
        if (serial is null)
        {
            throw new CoreException("Serial is empty", CoreError.BadArguments);
        }

        if (_serverService.GetConnectionState(serial) is false)
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Write reader configuration is failed, connection is not established", serial);
            yield return new ConfigurationProgress(100f, serial, "Controller disconnected");
            yield break;
        }
        
        // The repository timezone with id "always" must exist. Its stored Id is written into the
        // caller's doorConfig as the active timezone before the packet is built.
        var timezone = await _repository.GetTimeZone(serial, "always", token);
        if (timezone is null)
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Write reader configuration is failed. Always tz not found", serial);
            yield return new ConfigurationProgress(100f, serial, "Always tz not found");
            yield break;
        }
        doorConfig.ActiveTz = timezone.Id;
        
        var message = PacketFactory.CreateDoorConfigurationModel(_serverService, serial, doorConfig);
        var command = await _serverService.PushCommand(serial, message, token);
        // Waits for the device's answer. A negative ResultCode is reported as the error text of
        // the single 100% progress item.
        var result = await command;
        
        if (result.ResultCode >= 0)
        {
            yield return new ConfigurationProgress(100f, serial, "");
        }
        else
        {
            _logger.LogError(Consts.LOG_ID, "{0} : Write reader configuration is failed. Status code: {1}", serial,
                result.ResultCode);
            yield return new ConfigurationProgress(100f, serial, result.ResultCode.ToString());
        }
    }

    public bool IsConnected(string serial) => _serverService.GetConnectionState(serial);

    private void cleanCommandsIfTimeLimit()
    {
        // Checks each serial's last push time, which PushTimeoutPerson refreshes. Entries
        // untouched for more than 10 minutes are discarded along with all their queued persons.
        foreach (var (serial, (persons, dateTime)) in _timeoutPersons)
        {
            if (dateTime + TimeSpan.FromMinutes(10) < DateTime.Now)
            {
                // Removes the entry only if it still holds the same stack reference and timestamp.
                // An entry refreshed by PushTimeoutPerson in the meantime is kept, and the error
                // branch is logged instead.
                if (_timeoutPersons.TryRemove(KeyValuePair.Create(serial, (persons, dateTime))))
                {
                    _logger.LogInformation(Consts.LOG_ID,
                        $"Clean timeout commands for serial {serial}. Operations amount: {persons.Count}.");
                }
                else
                {
                    _logger.LogError(Consts.LOG_ID,
                        $"Something wrong. A given key {serial} was read, but was't removed.");
                }
            }
        }
    }

    /// <summary>
    /// Checks if timeout commands for serial exists
    /// </summary>
    /// <returns>
    /// List of <see cref="ApiEvent"/> for each command retry.
    /// </returns>
    private async Task<List<ApiEvent>> sentTimeoutCommandsIfExist(string serial, CancellationToken token)
    {
        List<ApiEvent> eventResults = [];
        if (_timeoutPersons.TryGetValue(serial, out var pair))
        {
            ResultCommand[] resultCommands = [];
            var (persons, _) = pair;
            bool isCompleted = true;
            List<(ApiPerson person, bool isCreate)> retryPersons = [];

            // Drains the stack, so persons are replayed newest first. Persons that time out again
            // are re-pushed only after the loop, which keeps this loop from popping them a second
            // time.
            while (persons.TryPop(out var personPair))
            {
                token.ThrowIfCancellationRequested();
                
                var (apiPerson, isCreate) = personPair;
                ApiEvent apiEvent = default;
                
                _logger.LogInformation($"Person rewrite has started. Serial: {serial} ID:{apiPerson.Id}");
                
                var timeout = CancellationTokenSource.CreateLinkedTokenSource(token);
                // Bounds only the wait for device results. The commands themselves are queued with
                // the caller's token.
                timeout.CancelAfter(TimeSpan.FromSeconds(_options.TimeoutInSeconds));

                try
                {
                    if (isCreate)
                    {
                        // A create replays the person data first, then the biodata, which needs
                        // the person's repository index. All resulting tasks are awaited together
                        // under the timeout.
                        var personTasks = await UpdatePerson(serial, apiPerson, token);
                        var bioTasks = await UpdateBiodataPerson(serial, apiPerson, token);
                        personTasks = personTasks.Concat(bioTasks);
                        resultCommands = await Task.WhenAll(personTasks).WaitAsync(timeout.Token);
                    }
                    else
                    {
                        var deleteTasks = await RemovePerson(serial, apiPerson.Uid, token);
                        resultCommands = await Task.WhenAll(deleteTasks).WaitAsync(timeout.Token);
                    }
                }
                catch (OperationCanceledException) when (timeout.IsCancellationRequested && !token.IsCancellationRequested)
                {
                    resultCommands = [new ResultCommand { SerialNumber = serial, ResultCode = (int)CommandErrors.TimeoutNetworkError }];
                }
                catch (Exception e)
                {
                    resultCommands = [new ResultCommand { SerialNumber = serial, ResultCode = (int)CommandErrors.NetWorkError }];
                    _logger.LogError(Consts.LOG_ID, e.Message);
                }

                if (resultCommands.Any(cmd => cmd.ResultCode == (int)CommandErrors.TimeoutNetworkError))
                {
                    retryPersons.Add((apiPerson, isCreate));
                    isCompleted = false;
                }

                // Every popped person yields one result event, whether it succeeded, failed or
                // timed out.
                apiEvent = _resultsHelper.CreateApiPersonResult(apiPerson, resultCommands, isCreate);

                eventResults.Add(apiEvent);
                // Short pause between persons, spacing out the commands sent to the controller.
                await Task.Delay(50);
            }

            foreach (var (retryPerson, retryCreate) in retryPersons)
            {
                // Re-pushing also refreshes the serial's timestamp, restarting its 10-minute
                // window.
                PushTimeoutPerson(serial, retryPerson, retryCreate);
            }

            // The serial's entry is removed only when no person timed out during this pass.
            if (isCompleted)
            {
                _timeoutPersons.TryRemove(serial, out _);
            }
        }

        return eventResults;
    }

    public void PushTimeoutPerson(
        string serial,
        ApiPerson apiPerson,
        bool isCraete)
    {
        // Creates an empty stack stamped with the current time the first time a serial is seen.
        var timeoutEntry = _timeoutPersons.GetOrAdd(serial,
            new ValueTuple<ConcurrentStack<(ApiPerson person, bool isCreate)>, DateTime>(new(), DateTime.Now));
        timeoutEntry.persons.Push((apiPerson, isCraete));
        // Rewrites the timestamp after every push, so cleanCommandsIfTimeLimit measures from the
        // most recent push rather than the first.
        _timeoutPersons[serial] = (timeoutEntry.persons, DateTime.Now);
    }
}
