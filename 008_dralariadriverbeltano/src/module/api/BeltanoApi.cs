/*
 * Wraps a gRPC client for an access-control server behind IBeltanoApi. It connects and logs in,
 * streams the server's object tree as parent/child pairs, and writes employees, keys, photos,
 * schedules and access levels, recording the server ids in a local repository. Background loops
 * poll driver states per server and new log events, pushing BeltanoState, BeltanoEvent and caught
 * Exception objects into one bounded channel that ReadServerStream drains. Each start method stops
 * earlier loops before launching new ones. InitEmployeeGroup or RemoveAllEmployees sets the group
 * id that WriteEmployee uses, and WriteSchedules must record a timezone before WriteAccessLevel
 * can find it.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.dataservicecore;
using dralaria.driver.beltano.grpc.networkservicecore;
using dralaria.driver.beltano.module.client;
using dralaria.driver.beltano.module.consts;
using dralaria.driver.beltano.module.extensions;
using dralaria.driver.beltano.module.repository;
using dralaria.driver.beltano.module.types;
using dralaria.driver.beltano.models;
using dralaria.lib.draw.service;
using dralaria.lib.driver.abstraction;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using C = dralaria.driver.beltano.module.consts.BeltanoConsts;

namespace dralaria.driver.beltano.module.api;

/// <summary>
/// State kept between calls is the employee group id, the running events loop and the per-server
/// state loops; every server operation goes through _client.
/// </summary>
public class BeltanoApi : IBeltanoApi, IDisposable
    {
        private readonly ILogger<BeltanoApi> _logger;
        private readonly IBeltanoClient _client;
        private readonly IBeltanoRepository _repository;
        private readonly IOptions<BeltanoOptions> _options;
        private readonly IImageConverter<BeltanoApi> _converter;

        /// <summary>
        /// Handle for the single events loop and the source that cancels it. It starts as a default
        /// tuple whose task is null, which StopReadEvents treats as nothing running.
        /// </summary>
        private (Task task, CancellationTokenSource cts) _readEventsTask = new();
        /// <summary>
        /// One polling loop per device server, keyed by server id. A repeated id in StartReadStates
        /// overwrites the earlier entry, and StopReadStates empties the map after waiting on all
        /// entries.
        /// </summary>
        private readonly Dictionary<BeltanoId, (Task task, CancellationTokenSource cts)> _listenServersTaskMap = new();

        /// <summary>
        /// Group name that InitEmployeeGroup looks up or creates and that RemoveAllEmployees
        /// recreates; new employees go into this group.
        /// </summary>
        private const string _groupName = "dralaria_group";

        /// <summary>
        /// Holds the default Uuid until InitEmployeeGroup or RemoveAllEmployees assigns it;
        /// WriteEmployee passes it to AddAcsEmployee.
        /// </summary>
        private Uuid _employeeGroupId;
        private Uuid _everywhereLevelUuid;
        private Uuid _alwaysScheduleUuid;

        /// <summary>
        /// Bounded at 600 items with Wait mode, so writers pause when the consumer of
        /// ReadServerStream falls behind instead of growing memory. The channel carries
        /// BeltanoState, BeltanoEvent and Exception objects, and readers must switch on the
        /// runtime type. SingleWriter is declared true even though the events task and every
        /// per-server state task write to it concurrently.
        /// </summary>
        private readonly Channel<object> _channel = Channel.CreateBounded<object>(new BoundedChannelOptions(600)
        {
            FullMode = BoundedChannelFullMode.Wait,
            AllowSynchronousContinuations = false,
            SingleReader = true,
            SingleWriter = true
        });

        public BeltanoApi(
            ILogger<BeltanoApi> logger,
            IBeltanoClient client,
            IBeltanoRepository repository,
            IOptions<BeltanoOptions> options,
            IImageConverter<BeltanoApi> converter)
        {
            _logger = logger;
            _client = client;
            _repository = repository;
            _options = options;
            _converter = converter;
        }

        /// <summary>
        /// Each step is awaited before the next: gRPC setup, then login, then the version query. An
        /// exception from any step propagates, and the later steps are not attempted. The server's
        /// version string is returned.
        /// </summary>
        public async Task<string> SetEstablishConnectionWithServer(
            BeltanoConnection beltanoConnection, 
            CancellationToken token)
        {
            _logger.LogInformation(C.LogId, $"({nameof(SetEstablishConnectionWithServer)}). Try to establish a connection with server. IP = {beltanoConnection.Ip}");
            await _client.InitializeGrpc(beltanoConnection.Ip, beltanoConnection.Port, beltanoConnection.CheckCertificate, 10000, token);
            _logger.LogInformation(C.LogId, $"({nameof(SetEstablishConnectionWithServer)}). Initialized grpc with server. IP = {beltanoConnection.Ip}");
            await _client.ConnectToServer(beltanoConnection.Login, beltanoConnection.Password, token);
            _logger.LogInformation(C.LogId, $"({nameof(SetEstablishConnectionWithServer)}). Connection established. IP = {beltanoConnection.Ip}");
            var version = await _client.GetVersionOfServer(token);
            _logger.LogInformation(C.LogId, $"({nameof(SetEstablishConnectionWithServer)}). Version of server = {version}. IP = {beltanoConnection.Ip}");

            return version;
        }

        /// <summary>
        /// Yields nodes parent-first, so a consumer can always attach a node to a parent it has
        /// already received. Each network comes first with a null parent, then each of its device
        /// servers. After each server come its non-empty driver groups in a fixed order: virtual
        /// controllers, LAN controllers, converters, face terminals, keys. Each group is followed
        /// by its drivers.
        /// </summary>
        public async IAsyncEnumerable<(BeltanoId? parentId, BeltanoObjectBase beltanoObjectBase)> GetBeltanoObjects([EnumeratorCancellation] CancellationToken token)
        {
            // Building beltano object tree.
            var networks = await _client.GetNets(token);

            foreach (var network in networks)
            {
                var beltanoObjectNet = BeltanoObjectBase.CreateNet(network);
                _logger.LogInformation(C.LogId, $"Created BeltanoNet with id = {network.Id}");
                // A network has no parent and is yielded before any network call for its servers,
                // so a consumer sees it even if the server query later fails.
                yield return (null, beltanoObjectNet);

                var servers = await _client.GetServers(network.Id, token);
                // Only servers of type DeviceServer become tree nodes; other servers and their
                // drivers are left out of the tree.
                var beltanoServers = servers.Where(s => s.ServerType == ServerType.DeviceServer)
                    .Select(BeltanoObjectBase.CreateServer).ToArray();

                foreach (var beltanoServer in beltanoServers)
                {
                    _logger.LogInformation(C.LogId, $"Created BeltanoServer with id = {beltanoServer.Id}");
                    yield return (beltanoObjectNet.Id, beltanoServer);

                    // Drivers are fetched once per server and the same array serves all five
                    // groups; createGroup does the filtering.
                    var drivers = await _client.GetServerDrivers(beltanoServer.Id.ToUuid(), token);
                    foreach (var (parentId, beltanoObject) in createGroup(beltanoServer, drivers, GroupId.VIRTUAL_CONTROLLERS_GROUP))
                    {
                        yield return (parentId, beltanoObject);
                    }
                    _logger.LogInformation(C.LogId, $"Created virtual controllers group");

                    foreach (var (parentId, beltanoObject) in createGroup(beltanoServer, drivers, GroupId.LAN_CONTROLLERS_GROUP))
                    {
                        yield return (parentId, beltanoObject);
                    }
                    _logger.LogInformation(C.LogId, $"Created lan controllers group");

                    foreach (var (parentId, beltanoObject) in createGroup(beltanoServer, drivers, GroupId.CONVERTERS_GROUP))
                    {
                        yield return (parentId, beltanoObject);
                    }
                    _logger.LogInformation(C.LogId, $"Created converters group");

                    foreach (var (parentId, beltanoObject) in createGroup(beltanoServer, drivers, GroupId.FACETERMINALS_GROUP))
                    {
                        yield return (parentId, beltanoObject);
                    }
                    _logger.LogInformation(C.LogId, $"Created faceterminals group");

                    foreach (var (parentId, beltanoObject) in createGroup(beltanoServer, drivers, GroupId.KEYS_GROUP))
                    {
                        yield return (parentId, beltanoObject);
                    }
                    _logger.LogInformation(C.LogId, $"Created keys group");
                }
            }
        }

        /// <summary>
        /// Yields nothing when no driver belongs to driverGroup, so empty group nodes never appear.
        /// Otherwise it yields the group node under the server. Then, for each driver of the group,
        /// it yields the pairs produced by TopologySort. Each converted driver is parented to the
        /// driver it was paired with, or to the group node when that pair member is null.
        /// </summary>
        private IEnumerable<(BeltanoId, BeltanoObjectBase)> createGroup(
            BeltanoObjectServer beltanoObjectServer,
            LDriverFullInfo[] drivers,
            GroupId driverGroup)
        {
            var groupDrivers = drivers.Where(d => d.GetGroup() == driverGroup).ToArray();
            if (groupDrivers.Length == 0)
                yield break;

            // The throwing arm can only be reached after the filter has found drivers, because the
            // empty check returns first.
            BeltanoObjectBase group = driverGroup switch
            {
                GroupId.VIRTUAL_CONTROLLERS_GROUP => new BeltanoObjectVirtualControllersGroup(),
                GroupId.LAN_CONTROLLERS_GROUP => new BeltanoObjectLanControllersGroup(),
                GroupId.CONVERTERS_GROUP => new BeltanoObjectLanConvertersGroup(),
                GroupId.FACETERMINALS_GROUP => new BeltanoObjectFaceTerminalsGroup(),
                GroupId.KEYS_GROUP => new BeltanoObjectKeysGroup(),
                _ => throw new ArgumentException($"Failed creation group object. Incorrect driver group = {driverGroup}")
            };

            yield return (beltanoObjectServer.Id, group);

            foreach (var driver in groupDrivers)
            {
                // TopologySort receives the full driver list, not only this group's drivers, with
                // the current driver as its starting point.
                var orderedDrivers = drivers.TopologySort(driver);

                foreach (var (parentDriver, beltanoDriver) in orderedDrivers)
                {
                    var beltanoDriverObj = BeltanoObjectBase.Create(beltanoDriver);
                    // Drivers whose type cannot be resolved are logged and skipped rather than
                    // ending the whole enumeration.
                    if (beltanoDriverObj is BeltanoObjectUnresolved)
                    {
                        _logger.LogError(C.LogId, "(createGroup). Unresolved driverType: " + beltanoDriver.GetDriverType());
                        continue;
                    }
                    var parentId = parentDriver != null ? new BeltanoId(parentDriver.Id) : group.Id;
                    _logger.LogInformation(C.LogId, "(createGroup). Resolved driverType: " + beltanoDriver.GetDriverType());

                    yield return (parentId, beltanoDriverObj);
                }
            }
        }

        /// <summary>
        /// This is the channel's only reader. The loop ends when the channel is completed, or when
        /// token is cancelled, in which case WaitToReadAsync throws OperationCanceledException.
        /// Items come out as plain objects in write order, mixing states, events and exceptions.
        /// </summary>
        public async IAsyncEnumerable<object> ReadServerStream([EnumeratorCancellation] CancellationToken token)
        {
            while (await _channel.Reader.WaitToReadAsync(token))
            {
                if (_channel.Reader.TryRead(out var item))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// The new source is linked to token, so cancelling the caller's token also stops the loop.
        /// The previous loop is cancelled and awaited before the new one is stored, so at most one
        /// events loop runs through this method.
        /// </summary>
        public async Task StartReadEvents(CancellationToken token)
        {
            var cts = CancellationTokenSource.CreateLinkedTokenSource(token);

            await StopReadEvents(token);
            // readEventsTask runs synchronously up to its first await and then returns the task
            // stored here alongside its source.
            _readEventsTask = (readEventsTask(cts.Token), cts);
        }

        /// <summary>
        /// Returns at once if no loop was ever started, because the default tuple holds a null
        /// task. Otherwise it cancels the loop and awaits it, and a TaskCanceledException from that
        /// await is logged as a normal stop.
        /// </summary>
        public async Task StopReadEvents(CancellationToken token)
        {
            var (task, cts) = _readEventsTask;

            if (task == null)
                return;
            if (cts == null)
                throw new InvalidOperationException("Failed to stop task. Cts can not be null or zero");

            cts.Cancel();

            try
            {
                await task;
            }
            catch (TaskCanceledException)
            {
                _logger.LogInformation(C.LogId, $"({nameof(StopReadEvents)}). Stopped");
            }
        }

        /// <summary>
        /// Stops every existing state loop first, then starts one loop per server, each with its
        /// own source. These sources are not linked to token, so the loops stop only through
        /// StopReadStates.
        /// </summary>
        public async Task StartReadStates(BeltanoObjectServer[] servers, CancellationToken token)
        {
            await StopReadStates(token);
            foreach (var server in servers)
            {
                var cts = new CancellationTokenSource();
                _listenServersTaskMap[server.Id] = (readStatesTask(server, cts.Token), cts);
            }
        }

        /// <summary>
        /// Cancels all loops and waits on them in parallel, each limited to 5000 ms. A loop still
        /// running after that is logged and left behind, yet the map is cleared anyway. Timeouts
        /// and cancellations are absorbed per loop, while any other exception surfaces through
        /// Task.WhenAll.
        /// </summary>
        public async Task StopReadStates(CancellationToken token)
        {
            await Task.WhenAll(_listenServersTaskMap.Select(async kvp =>
            {
                var serverId = kvp.Key;
                var (task, cts) = kvp.Value;

                cts.Cancel();

                try
                {
                    _logger.LogInformation(C.LogId, $"Start stoping server with id = {serverId}");
                    await task.WaitAsync(TimeSpan.FromMilliseconds(5000));
                    _logger.LogInformation(C.LogId, $"Stopped server with id = {serverId}");
                }
                catch (TimeoutException)
                {
                    _logger.LogWarning($"Server {serverId} didn't stop in {5000}ms");
                }
                catch (OperationCanceledException)
                {
                    _logger.LogInformation($"Server {serverId} cancelled");
                }
                return;
            }));
            _listenServersTaskMap.Clear();
        }

        /// <summary>
        /// Polls one server in a cycle: fetch all its drivers, turn each into a BeltanoState, write
        /// them in order, log the channel size, then sleep ReadStateTimeoutMs. Any exception ends
        /// the loop, and the catch tries to pass it to the reader through the channel, using the
        /// same token.
        /// </summary>
        private async Task readStatesTask(BeltanoObjectServer beltanoObjectServer, CancellationToken token)
        {
            try
            {
                while (!token.IsCancellationRequested)
                {
                    var drivers = await _client.GetServerDrivers(beltanoObjectServer.Id.ToUuid(), token);

                    foreach (var driver in drivers)
                    {
                        var state = BeltanoState.Create(driver);
                        await _channel.Writer.WriteAsync(state, token);
                    }

                    _logger.LogTrace(C.LogId, $"({nameof(readStatesTask)}). Read states. Channel lenght = {_channel.Reader.Count}");

                    await Task.Delay(_options.Value.ReadStateTimeoutMs, token);
                }
            }
            catch (Exception e)
            {
                await _channel.Writer.WriteAsync(e, token);
            }
        }

        /// <summary>
        /// Starts at the newest log message, if there is one: it is emitted and its id becomes the
        /// cursor, otherwise the cursor stays 0. Each poll requests messages from the cursor,
        /// forwards them in order and moves the cursor to each id as it goes. Only an empty batch
        /// causes a sleep, so bursts are drained back to back. For example, cursor 100 and a batch
        /// with ids 101, 102, 103 leave the cursor at 103 and poll again immediately.
        /// </summary>
        private async Task readEventsTask(CancellationToken token)
        {
            _logger.LogInformation(C.LogId, $"({nameof(readEventsTask)}). Start read events");

            try
            {
                long fromMessageId = 0;
                LogMessage? first = (await _client.GetLastEvent(LogSubjectType.None, token)).Messages.FirstOrDefault();

                if (first is not null)
                {
                    var lastEvent = new BeltanoEvent(first);
                    fromMessageId = lastEvent.Id;
                    _logger.LogInformation(C.LogId, $"({nameof(readEventsTask)}). Readed event with ID = {lastEvent.Id}");
                    await _channel.Writer.WriteAsync(lastEvent, token);
                }

                while (!token.IsCancellationRequested)
                {
                    var logData = await _client.GetEvents(fromMessageId, token);
                    if (logData.Messages.Count > 0) // When more new events, we have to read all
                    {
                        foreach (var logMessage in logData.Messages)
                        {
                            var @event = new BeltanoEvent(logMessage);
                            _logger.LogInformation(C.LogId, $"({nameof(readEventsTask)}). Readed event with ID = {@event.Id}");
                            await _channel.Writer.WriteAsync(@event, token);
                            fromMessageId = @event.Id;
                        }
                    }
                    else
                    {
                        await Task.Delay(_options.Value.ReadEventTimeoutMs, token);
                    }
                }
            }
            catch (Exception e)
            {
                await _channel.Writer.WriteAsync(e, token);
            }
        }

        public async Task InitEmployeeGroup(CancellationToken token)
        {
            // When several groups share the name, the first one returned is reused.
            var group = (await _client.GetAcsEmployeeGroups(token)).FirstOrDefault(g => g.Name == _groupName);
            if (group == null)
            {
                group = await _client.AddAcsEmployeeGroup(_groupName, token);
            }

            _employeeGroupId = group.Id;
        }

        /// <summary>
        /// Removes every employee group on the server, not only the fixed one, then recreates the
        /// fixed group and stores its new id. Last it clears the local person mapping, so
        /// WriteEmployee adds people again instead of skipping them as already known.
        /// </summary>
        public async Task RemoveAllEmployees(CancellationToken token)
        {
            var groups = await _client.GetAcsEmployeeGroups(token);

            foreach (var group in groups)
            {
                await _client.RemoveAcsEmployeeGroup(group.Id, token);
            }

            var employeeGroup = await _client.AddAcsEmployeeGroup(_groupName, token);
            _employeeGroupId = employeeGroup.Id;
            await _repository.PersonsRepository.DeleteAll(token);
        }

        /// <summary>
        /// For each access level, the level is first detached from every employee who holds it. The
        /// level is then removed together with the ids of its access points. The local repository
        /// is not touched here.
        /// </summary>
        public async Task RemoveAllAccessLevels(CancellationToken token)
        {
            var levels = await _client.GetAllAccessLevels(token);
            foreach (var level in levels)
            {
                var employees = await _client.GetEmployeesByAccessLevelId(level.Id, token);
                foreach (var employee in employees)
                {
                    await _client.RemoveAccessLevelsFromEmployee(employee.ID, new[] { level.Id }, token);
                }

                var points = await _client.GetAcsAccessPoints(level.Id, token);
                var ids = points.Select(p => p.Id).ToArray();

                await _client.RemoveAcsAccessLevel(level.Id, ids, token);
            }
        }

        /// <summary>
        /// Removes week schedules first, then day schedules, then multi-day schedules. The local
        /// timezone-to-schedule mapping is cleared at the end so that WriteSchedules rebuilds it.
        /// </summary>
        public async Task RemoveAllSchedules(CancellationToken token)
        {
            var weeks = await _client.GetAcsWeekFullSchedules(token);
            foreach (var week in weeks)
            {
                await _client.RemoveAcsSchedule(week.Base.ID, token);
            }

            var daySchedules = await _client.GetAcsDaySchedules(token);
            foreach (var day in daySchedules)
            {
                // Built-in day schedules are kept; WriteSchedules later maps Always and Never
                // timezones onto them.
                if (day.Base.BuiltInType != AcsScheduleBuiltInType.Custom)
                    continue;

                await _client.RemoveAcsSchedule(day.Base.ID, token);
            }

            var multiDaySchedules = await _client.GetAcsMultiDaySchedules(token);
            foreach (var multiDay in multiDaySchedules)
            {
                await _client.RemoveAcsSchedule(multiDay.Base.ID, token);
            }

            await _repository.SchedulesRepository.DeleteAll(token);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Creates the level, then adds one access point for each entry in level.AccessPoints. Each
        /// entry needs its unit node in root, matched by Uid, and a schedule that WriteSchedules
        /// has already recorded for its timezone. If either is missing, the call throws after the
        /// level and any earlier points already exist on the server.
        /// </summary>
        public async Task WriteAccessLevel(RootNode<IBeltanoApi> root, Level level, CancellationToken token)
        {
            var levelUuid = await _client.AddAcsAccessLevel(level.Name, token);
            
            foreach (var ap in level.AccessPoints)
            {
                var unit = root.GetNode(n => n.Uid == ap.Uid);
                if (unit == null)
                    throw new InvalidOperationException("Not found unit with uid = " + ap.Uid);

                var scheduleId = await _repository.SchedulesRepository.FindBeltanoScheduleId(ap.Timezone.Uid, token);
                if (scheduleId == null)
                    throw new InvalidOperationException("Not found schedule for timezone with uid = " + ap.Timezone.Uid);

                // Converting the tree node to a server object yields the unit's server-side id,
                // which addresses the access point.
                var beltanoUnit = BeltanoObjectBase.Create(unit);

                // Every access point is saved with an empty description and with holidays,
                // two-person rule, guard, long-open, antipassback and lock modes all off.
                var accessPointData = new AcsAccessPointSaveData
                {
                    ScheduleId = scheduleId.ToUuid(),
                    Base = new AcsAccessPointBase
                    {
                        Description = new NullableString { Val = string.Empty },
                        UseHolidaysAndTransfers = new NullableBool { Value = false },
                        PassageByRuleOfTwoPersonsMode = PassageByRuleOfTwoPersonsMode.Off,
                        IsGuardOnModeOn = new NullableBool { Value = false },
                        IsGuardOffModeOn = new NullableBool { Value = false },
                        IsOpenForALongTimeModeOn = new NullableBool { Value = false },
                        Antipassback = new NullableBool { Value = false },
                        IsLockModeOn = new NullableBool { Value = false }
                    }
                };

                await _client.AddAcsAccessPoint(levelUuid, beltanoUnit.Id.ToUuid(), accessPointData, token);
            }
        }

        /// <summary>
        /// Does nothing when a schedule is already recorded for the timezone, so repeated calls
        /// create nothing. Always and Never timezones map onto the server's matching built-in day
        /// schedules, and First throws if none exists.
        /// </summary>
        public async Task WriteSchedules(Timezone timezone, CancellationToken token)
        {
            var scheduleId = await _repository.SchedulesRepository.FindBeltanoScheduleId(timezone.Uid, token);
            if (scheduleId != null)
                return;

            if (timezone.IsAlways())
            {
                var daySchedules = await _client.GetAcsDaySchedules(token);
                var alwaysDay = daySchedules.First(d => d.Base.BuiltInType == AcsScheduleBuiltInType.Always);
                await _repository.SchedulesRepository.AddBeltanoSchedule(new BeltanoId(alwaysDay.Base.ID), timezone.Uid, token);
            }
            else if (timezone.IsNever())
            {
                var daySchedules = await _client.GetAcsDaySchedules(token);
                var neverDay = daySchedules.First(d => d.Base.BuiltInType == AcsScheduleBuiltInType.Never);
                await _repository.SchedulesRepository.AddBeltanoSchedule(new BeltanoId(neverDay.Base.ID), timezone.Uid, token);
            }
            else
            {
                // Any other timezone becomes a new day schedule built from its Monday intervals.
                // The schedule is named after the day plus a fresh Guid to keep names distinct,
                // and its returned id is recorded.
                var dateTimeIntervals = timezone.Intervals.GetRGTimeIntervalsForDay(DayOfWeek.Monday);
                var dayIntervals = dateTimeIntervals.ToDayIntervals();

                var name = $"{DayOfWeek.Monday}_{Guid.NewGuid()}";
                var uuid = await _client.AddAcsDaySchedule(name, dayIntervals, token);
                await _repository.SchedulesRepository.AddBeltanoSchedule(new BeltanoId(uuid), timezone.Uid, token);
            }
        }

        /// <summary>
        /// Skips people who are already mapped locally. Otherwise it creates the employee in the
        /// stored group, attaches the first Wiegand identifier as a key and a picture as photo slot
        /// 1. The local mapping is recorded only after all these server calls have succeeded.
        /// </summary>
        public async Task WriteEmployee(Person person, CancellationToken token)
        {
            var employeeId = await _repository.PersonsRepository.GetBeltanoPersonIdByPersonUid(person.Uid, token);
            if (employeeId != null)
                return;

            var acsEmployee = person.ToAcsEmployee();
            var employeeUuid = await _client.AddAcsEmployee(_employeeGroupId, acsEmployee, token);

            // Casting to the nullable type lets FirstOrDefault return null when there is no
            // Wiegand identifier, so HasValue tells the two cases apart.
            var wiegandIdentifier = person.AccessData.Identifiers.OfType<Identifier<Wiegand>>().Select(i => (Identifier<Wiegand>?)i).FirstOrDefault();
            if (wiegandIdentifier.HasValue)
            {
                var id = wiegandIdentifier.Value.Id;
                // Packs the low 16 bits of the facility above the low 16 bits of the card. For
                // example, facility 12 and card 345 give 12 * 65536 + 345 = 786777.
                var cardNumber = ((id.Facility & 0xFFFF) << 16) | (id.Card & 0xFFFF);

                // A missing begin date or expiry date becomes DateTime.MinValue or
                // DateTime.MaxValue in UTC, which leaves that side of the key's validity open.
                var keyData = new AcsKeySaveData
                {
                    KeyNumber = cardNumber,
                    StartDate = new NullableDateTime() { Date = person.Properties.Begin?.ToUniversalTime().ToTimestamp() ?? DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc).ToTimestamp() },
                    EndDate = new NullableDateTime() { Date = person.Properties.Expired?.ToUniversalTime().ToTimestamp() ?? DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc).ToTimestamp() }
                };

                await _client.AssignAcsKeyForEmployee(employeeUuid, keyData, token);
            }

            Identifier<Picture>? pictureIdentifier = person.AccessData.Identifiers.OfType<Identifier<Picture>>().FirstOrDefault();
            // The photo is sent only when the identifier carries an IResource; the converter
            // resizes it before upload to slot 1.
            if (pictureIdentifier.HasValue && pictureIdentifier.Value.Id.Resource is IResource resource)
            {
                var resizedBin = await _converter.ResizeBin(resource, token);
                await _client.SetAcsEmployeePhoto(employeeUuid, 1, resizedBin, token);
            }

            employeeId = new BeltanoId(employeeUuid);
            await _repository.PersonsRepository.AddPerson(employeeId, person, token);
        }

        /// <summary>
        /// Fetches one driver on demand and converts it the same way the polling loop does, but
        /// returns the result directly instead of writing it to the channel.
        /// </summary>
        public async Task<BeltanoState> UpdateState(Uuid driverId, CancellationToken token)
        {
            var driverInfo = await _client.GetDriver(driverId, token);
            return BeltanoState.Create(driverInfo);
        }
        
        /// <summary>
        /// Walks every employee group, not only the fixed one. It makes two calls per employee, for
        /// keys and for photo slot 1, plus one listing call per group. Results are yielded as each
        /// one is built.
        /// </summary>
        public async IAsyncEnumerable<BeltanoEmployee> GetAllEmployees([EnumeratorCancellation] CancellationToken token)
        {
            var groups = await _client.GetAcsEmployeeGroups(token);

            foreach (var group in groups)
            {
                var employees = await _client.GetAcsEmployeesByGroup(group.Id, token);

                foreach (var emp in employees)
                {
                    var keys = await _client.GetAcsKeysForEmployee(emp.Id, token);

                    var photo = await _client.GetAcsEmployeePhoto(emp.Id, 1, token);

                    yield return new BeltanoEmployee(emp, keys, photo);
                }
            }
        }

        public async IAsyncEnumerable<Timezone> GetAllTimezones([EnumeratorCancellation] CancellationToken token)
        {
            var weeks = await _client.GetAcsWeekFullSchedules(token);

            foreach (var week in weeks)
            {
                // Only the first week of each week schedule becomes a timezone, and week schedules
                // with no weeks are skipped.
                var aWeek = week.Weeks.FirstOrDefault();
                if (aWeek != null)
                    yield return aWeek.ToTimezone();
            }
        }

        public IAsyncEnumerable<Level> GetAllLevels(CancellationToken token)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Door, controller and face-terminal commands all go through CallCommand, with the enum
        /// member's name as the command string and an empty argument list.
        /// </summary>
        public Task CallDoorCommand(Uuid deviceId, BeltanoDoorCommands commandName, CancellationToken token)
        {
            _logger.LogInformation("(CallDoorCommand). Called");
            return _client.CallCommand(deviceId, commandName.ToString(), Array.Empty<string>(), token);
        }

        public Task CallControllerCommand(Uuid deviceId, BeltanoControllerCommands commandName, CancellationToken token)
        {
            _logger.LogInformation("(CallControllerCommand). Called");
            return _client.CallCommand(deviceId, commandName.ToString(), Array.Empty<string>(), token);
        }

        public Task CallFaceTerminalCommand(Uuid deviceId, BeltanoFaceTerminalCommands commandName, CancellationToken token)
        {
            _logger.LogInformation("(CallFaceTerminalCommand). Called");
            return _client.CallCommand(deviceId, commandName.ToString(), Array.Empty<string>(), token);
        }
    }
