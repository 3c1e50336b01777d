/*
 * Keeps a door controller's database in step with the access-control server: it pushes time-zone
 * rules and users to the controller over a Transport and reacts to live changes of time zones,
 * levels, users and modes. Rule and user writes send one packet and read the controller's record
 * ID from a reply of at least eight bytes, then send follow-up binding packets. _userBinding maps
 * each server user ID to its controller record and is filled by full writes, controller reads or
 * MySQL queries. The live-change handlers read that map to find which controller records to remove
 * before rewriting. The class also compares core access points so level edits can be diffed.
 */
using Microsoft.Extensions.Logging;
using MySql.Data.MySqlClient;
using RunModule.BitUtils;
using RunModule.Connection;
using SharpUtils.Extensions;
using System.Collections.Concurrent;
using System.Data.Common;
using dralaria.brivirio.module;
using dralaria.brivirio.module.services;
using CoreAccessPoint = dralaria.brivirio.module.services.AccessPoint;
using Properties = RunModule.norrinix_run.Properties;

namespace RunModule.DeviceProtocol
{
    /// <summary>
    /// Also serves as the equality comparer for Except calls in LevelDynamicAsync, where access
    /// points match on Id, TimeZone and Type.
    /// </summary>
    internal sealed class DbWorker : IEqualityComparer<CoreAccessPoint>
    {
        /// <summary>
        /// Composite-format template filled, in order, with host, port, login and password by both
        /// connection helpers.
        /// </summary>
        private const string DB_CONNECTION = "Persist Security Info=False;database=TC-DB-MAIN;" +
                                             "server={0};port={1};user id={2};pwd={3};CharSet=utf8;";

        /// <summary>
        /// Status word that checkOnError expects at offset 0 of a controller reply.
        /// </summary>
        private const int NO_ERROR = 0;

        private readonly SphinxServer _mainServer;

        private readonly SprParser _spr;

        /// <summary>
        /// Keyed by the server's user ID and holding the controller-side Employee with its
        /// DataBaseID. Cleared and refilled by writeUsers, UpdateUsersByDB and UpdateUsersByServer,
        /// and edited entry by entry by the dynamic handlers.
        /// </summary>
        private readonly ConcurrentDictionary<string, Employee> _userBinding;
        private readonly ILogger _logger;

        /// <summary>
        /// Set after successful dynamic writes; nothing shown here reads it.
        /// </summary>
        private bool _needSync;

        /// <summary>
        /// Must be assigned before any method that opens a MySQL connection, because
        /// getDbConnectionAsync reads it without a null check.
        /// </summary>
        internal LoginData LoginData { get; set; }

        /// <summary>
        /// Read from the server parameters on every access, so a changed parameter takes effect on
        /// the next write without rebuilding this object.
        /// </summary>
        internal byte CardType { get { return _mainServer.DrarerexParams.GetParamAsByte("card_type"); } }

        internal bool IncludeDay { get { return _mainServer.DrarerexParams.GetParamAsBool("include_day"); } }

        internal bool Bidirection { get { return SphinxUtils.IsBidirectionalMode(); } }

        internal DbWorker(SphinxServer server, SprParser spr, ILogger logger)
        {
            if (server == null)
            {
                throw new ArgumentNullException(nameof(server));
            }

            if (spr == null)
            {
                throw new ArgumentNullException(nameof(spr));
            }

            _mainServer = server;
            _spr = spr;
            _userBinding = new ConcurrentDictionary<string, Employee>();
            _logger = logger;
        }

        /// <summary>
        /// Sends an insert packet with no arguments and returns the reply task unchanged, so the
        /// caller awaits it and sees its result or failure.
        /// </summary>
        internal Task ClearAsync(Transport transport)
        {
            return transport.RequestAsync(new PktDbInsert());
        }

        /// <summary>
        /// Full upload: every rule first, then every user, so user rule bindings can point at the
        /// rule IDs the controller has just returned. A failure in either stage throws before the
        /// sync request is sent.
        /// </summary>
        internal async Task WriteAsync(Transport transport, byte wiegandType, bool includeDay)
        {
            if ((!await writeRules(transport)) ||
                (!await writeUsers(transport, wiegandType, includeDay)))
            {
                throw new Exception();
            }

            await transport.RequestAsync(new PktSyncRequest());

            _logger.LogInformation(Consts.LOG_ID, ToString());
        }

        /// <summary>
        /// Applies a mode change to the controller. Every handled case except TZAdded ends with a
        /// PktSyncDb request, and the success message depends only on that sync reply.
        /// </summary>
        internal async Task ChangeModeAsync(Transport transport, ModeChangeArgs e, CancellationToken token)
        {
            // A disposed mode is reported as a write error and nothing is sent.
            if (e.TypeChanges == ChangesType.Disposed)
            {
                _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DBErrorWrite);
                return;
            }
            if (string.IsNullOrEmpty(e.OldIDChangedObj) || e.Mode == null)
            {
                return;
            }

            List<PktDb> changesList = new();

            switch (e.TypeChanges)
            {
                case ChangesType.TZBindChanged:
                    {
                        changesList = e.Mode.GetDevBinds(_mainServer.AccessPoints);
                        break;
                    }
                case ChangesType.TZRemoved:
                    {
                        // The old object ID is parsed as the time zone number, so a non-numeric ID
                        // throws FormatException here.
                        changesList.Add(new PktDbRemove(e.TypeChanges, e.Mode, int.Parse(e.OldIDChangedObj)));
                        break;
                    }
                case ChangesType.APRemoved:
                    {
                        // Looks up the removed point by its core ID to get the controller's ApId.
                        // First throws if the point is no longer in _mainServer.AccessPoints.
                        SphinxAp ap = _mainServer.AccessPoints.First(x => x.CoreId == e.OldIDChangedObj);
                        changesList.Add(new PktDbRemove(e.TypeChanges, e.Mode, (int)ap.ApId));
                        break;
                    }
                case ChangesType.APAdded:
                    {
                        changesList = e.Mode.GetDevBinds(_mainServer.AccessPoints);
                        break;
                    }
                case ChangesType.TZAdded:
                    {
                        // The empty continuation discards writeRule's result and any fault. The
                        // method returns before the sync packet, so this case never reports
                        // success.
                        await writeRule(transport, e.Mode).ContinueWith(t => { });
                        return;
                    }
                case ChangesType.DRA:
                    {
                        break;
                    }
                default:
                    {
                        return;
                    }
            }

            // Batch write happens only on a live connection. Any reply with a non-zero status, or
            // a null reply set, counts as a failure.
            if ((changesList.Count > 0 && transport.State == TransportState.Connected) &&
                !checkOnError(await transport.RequestManyAsync(changesList)))
            {
                _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DBErrorWrite);
            }
            if (transport.State == TransportState.Connected &&
                checkOnError(await transport.RequestAsync(new PktSyncDb())))
            {
                _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DBRulesWritten);
            }
        }

        /// <summary>
        /// Returns true when the controller accepted the request: a reply exists and its first int
        /// is NO_ERROR.
        /// </summary>
        private bool checkOnError(SphinxPacket receivedPacket)
        {
            return receivedPacket != null && receivedPacket.UserData.ToInt(0, true) == NO_ERROR;
        }

        /// <summary>
        /// True only when the set exists and every reply passes. An empty set passes because All is
        /// vacuously true.
        /// </summary>
        private bool checkOnError(IEnumerable<SphinxPacket> receivedPackets)
        {
            return receivedPackets != null && receivedPackets.All(checkOnError);
        }

        /// <summary>
        /// Writes the modes in Mode.Mods order and stops at the first failure, leaving any later
        /// modes unwritten.
        /// </summary>
        private async Task<bool> writeRules(Transport transport)
        {
            foreach (Mode mode in Mode.Mods)
            {
                if (!await writeRule(transport, mode))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reverse lookup from a controller record ID to a server user, done as a linear scan of
        /// the binding map. When the employee has no cached link, it falls back to the user table
        /// by IntellectID. Returns null when no employee or user matches.
        /// </summary>
        internal User? GetUserBySphinxId(int shpinxUserId)
        {
            var employee = _userBinding.Values.FirstOrDefault(emp => emp.DataBaseID == shpinxUserId);

            if (employee != null)
            {
                var user = employee.IntellectLink;
                if (user == null)
                {
                    _spr.IntellectUsers.TryGetValue(employee.IntellectID, out user);
                }
                return user;
            }

            return null;
        }

        /// <summary>
        /// Writes one rule, then its per-day time slots from ruleModify and its access-point
        /// bindings. These need the record ID taken from the reply, so they must follow the first
        /// request. Any exception is logged and turned into false.
        /// </summary>
        private async Task<bool> writeRule(Transport transport, Mode mode)
        {
            try
            {
                PktDb packet = mode.GetRuleConfig();
                SphinxPacket answer = await transport.RequestAsync(packet);

                // The controller's ID for the rule is read at offset 4, so a reply shorter than
                // eight bytes skips the follow-up packets and still counts as success.
                if (mode != null && answer.UserData.Count >= 8)
                {
                    //Обработка тайм зон и точек доступа
                    mode.DataBaseID = answer.UserData.ToInt(4, true);
                    // Sent only after DataBaseID is set, because ruleModify builds every packet
                    // from mode.DataBaseID.
                    List<PktDb> modifyPacket = ruleModify(mode);
                    if (modifyPacket.Count > 0 && !checkOnError(await transport.RequestManyAsync(modifyPacket)))
                    {
                        _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DBErrorWrite);
                        return false;
                    }

                    //Обработка приязки точек доступа
                    List<PktDb> apPackets = mode.GetDevBinds(_mainServer.AccessPoints);
                    if (apPackets.Count > 0 && !checkOnError(await transport.RequestManyAsync(apPackets)))
                    {
                        _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DBErrorWrite);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception exp)
            {
                _logger.LogError(Consts.LOG_ID, exp, "sphinxdbg: writeRule - {0}", exp.Message);
                return false;
            }
        }

        //writes all users, except dynamic changes
        private async Task<bool> writeUsers(Transport transport, byte wiegandType, bool includeDay)
        {
            try
            {
                // Cleared first so the map ends up holding only the users written in this pass.
                _userBinding.Clear();

                List<User> writingUsers = _spr.IntellectUsers.Values
                                              .Where(x => SphinxUtils.IsNeedWrite(_logger, x, _mainServer.AccessPoints))
                                              .ToList();

                // Progress is reported about ten times per pass. With 25 users the step is 25/10 =
                // 2, so every second user. With 7 users the division gives 0 and the step falls
                // back to 1, so every user.
                int grade = writingUsers.Count / 10 == 0 ? 1 : writingUsers.Count / 10;
                int writeCount = 0;

                foreach (User user in writingUsers)
                {
                    if (!await writeUser(transport, user, wiegandType, includeDay))
                    {
                        _mainServer.SendMessage("SYSTEM_MESSAGE",
                                                $"{Properties.Resources.UserError} {user.Id} {user.Name}");
                    }

                    if (++writeCount % grade == 0)
                    {
                        _mainServer.SendMessage("SYSTEM_MESSAGE",
                                                string.Format(Properties.Resources.CountUserWritten,
                                                              writeCount, writingUsers.Count));
                    }
                }

                return true;
            }
            catch (Exception exp)
            {
                _logger.LogError(Consts.LOG_ID, exp, "sphinxdbg: writeUsers - {0}", exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Opens a new MySQL connection on each call; the caller owns it and must dispose it. The
        /// host falls back to the main server address when LoginData.Host is null.
        /// </summary>
        private async Task<DbConnection> getDbConnectionAsync(CancellationToken token)
        {
            MySqlConnection connection = new(string.Format(DB_CONNECTION,
                                                           LoginData.Host ?? _mainServer.Address,
                                                           LoginData.Port,
                                                           LoginData.DBLogin,
                                                           LoginData.DBPass));
            await connection.OpenAsync(token);
            return connection;
        }

        /// <summary>
        /// Probes the credentials by opening and disposing one connection. Any exception,
        /// cancellation included, yields false rather than propagating.
        /// </summary>
        internal static async Task<bool> CheckLoginDataAsync(string server, LoginData loginData, CancellationToken token)
        {
            try
            {
                using (MySqlConnection connection = new(string.Format(DB_CONNECTION,
                                                                      loginData.Host ?? server,
                                                                      loginData.Port,
                                                                      loginData.DBLogin,
                                                                      loginData.DBPass)))
                {
                    await connection.OpenAsync(token);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The name value is passed on unchanged to Employee.FindByName over a connection that
        /// lives only for this call.
        /// </summary>
        internal async Task<Employee?> FindEmployeeByName(string autoNumber, CancellationToken token)
        {
            using (DbConnection connection = await getDbConnectionAsync(token))
            {
                return await Employee.FindByName(connection, autoNumber, token);
            }
        }

        internal async Task<Employee?> FindEmployeeBySideParam(string sideParamName, string sideParamValue, CancellationToken token)
        {
            using (DbConnection connection = await getDbConnectionAsync(token))
            {
                return await Employee.FindBySideParam(connection, sideParamName, sideParamValue, token);
            }
        }

        /// <summary>
        /// Deletes a changed user's current controller records so the user can be written again.
        /// When the user has no binding, a placeholder Employee with ID -1 is used. Refreshing it
        /// from MySQL and then removing its DataBaseID is the normal path. A duplicate error
        /// removes each listed duplicate ID instead. Any other error sends a partial-sync message
        /// and removes the current ID only when it is non-zero.
        /// </summary>
        private async Task<Employee> syncUserByDB(Transport transport, DynamicArgs<User> e, CancellationToken token)
        {
            // The old object is preferred so that a deletion, where ObjNew is null, still finds
            // the user.
            User user = e.ObjOld ?? e.ObjNew;
            if (!_userBinding.TryGetValue(user.Id, out Employee emp))
            {
                emp = new("empty", -1, user);
            }

            List<PktDb> removePackets = [];

            using (DbConnection connection = await getDbConnectionAsync(token))
            {
                try
                {
                    await emp.UpdateUser(connection, token);
                    removePackets.Add(new PktDbRemove(emp.DataBaseID));
                }
                catch (EmpException ee)
                {
                    if (ee.ProblemType == DBError.Duplicate) // on duplicate - remove problems items
                    {
                        removePackets.AddRange(ee.DuplicatesIDS.Select(new Func<int, PktDbRemove>(id => new(id))));
                    }
                }
                catch
                {
                    _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.UserSyncPartly);
                    if (emp.DataBaseID != 0)
                    {
                        removePackets.Add(new PktDbRemove(emp.DataBaseID));
                    }
                }

                // The binding is dropped only when the controller confirms every remove, so a
                // failed remove keeps the old mapping for the next attempt.
                if (removePackets.Count > 0 && checkOnError(await transport.RequestManyAsync(removePackets)))
                {
                    _mainServer.SendMessage("SYSTEM_MESSAGE",
                                            new Dictionary<string, object>()
                                            {
                                                ["param0"] = Properties.Resources.UserDelDynamic,
                                                ["param1"] = user.Id
                                            });

                    _userBinding.TryRemove(user.Id, out emp);
                }
            }

            return emp;
        }

        /// <summary>
        /// Inserts one user, then binds it to its modes and access points using the record ID from
        /// the reply. Every failure is logged, reported and returned as false, and is never thrown.
        /// </summary>
        private async Task<bool> writeUser(Transport transport, User user, byte wiegandType, bool includeDay)
        {
            try
            {
                SphinxPacket answer = await transport.RequestAsync(new PktDbInsert(user, wiegandType, includeDay));

                if (!checkOnError(answer)) //проверяем ответ контроллера
                {
                    throw new Exception(Properties.Resources.DBErrorWrite);
                }

                // A reply shorter than eight bytes carries no record ID, so binding is skipped and
                // the insert still counts as success.
                if (answer.UserData.Count >= 8)
                {
                    int castleID = answer.UserData.ToInt(4, true);
                    // GetOrAdd keeps any existing Employee for this user. The next line still
                    // overwrites its DataBaseID with the newly returned ID.
                    var employee = _userBinding.GetOrAdd(user.Id, (_) => new(user.Id, castleID, user));
                    employee.DataBaseID = castleID;
                    List<PktDb> modePackets = employee.GetRuleBinds(Mode.GetMods(user));
                    List<PktDb> apBinds = employee.GetDevBinds(_mainServer.AccessPoints);

                    // Short-circuit order: access-point binds are not sent when the mode binds
                    // fail.
                    if (!checkOnError(await transport.RequestManyAsync(modePackets)) ||
                        !checkOnError(await transport.RequestManyAsync(apBinds)))
                    {
                        throw new Exception(Properties.Resources.DBErrorWrite);
                    }
                }

                return true;
            }
            catch (UserException exp)
            {
                _logger.LogError(Consts.LOG_ID, exp, "sphinxdbg: writeUser - {0}", exp.ToString());
                _mainServer.SendMessage("SYSTEM_MESSAGE", exp.ToString());
            }
            catch (Exception exp)
            {
                _logger.LogError(Consts.LOG_ID, exp, "sphinxdbg: writeUser - {0}", exp.Message);
                _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DBErrorWrite);
            }

            return false;
        }

        /// <summary>
        /// Reads the access-point records from the controller and parses them from offset 4 of the
        /// reply. Unlike the write paths, failures are logged and reported and then rethrown to the
        /// caller.
        /// </summary>
        internal async Task<IList<AccessPoint>> ReadDevicesAsync(Transport transport, CancellationToken token)
        {
            try
            {
                PktDbSelect packet = new(6, 0, 0xffffff);
                SphinxPacket answer = await transport.RequestAsync(packet);
                if (!checkOnError(answer))
                {
                    throw new Exception(Properties.Resources.DevSyncFail);
                }

                return parseDbRows<AccessPoint>(answer.GetInternalData(4));
            }
            catch (Exception exp)
            {
                _logger.LogError(Consts.LOG_ID, exp, "sphinxdbg: syncDevices - {0}", exp.Message);
                _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DevSyncFail);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the binding map from the PERSONAL table. The clear happens only after the query
        /// returns, so a failed query leaves the previous map in place.
        /// </summary>
        internal async Task UpdateUsersByDB(CancellationToken token)
        {
            using (DbConnection connection = await getDbConnectionAsync(token))
            {
                var flatUsers = await Employee.GetUsers(connection, "select id,name,codekey_disp_format,codekey from `PERSONAL`", token);
                _userBinding.Clear();
                flatUsers.ForEach(u => _userBinding.TryAdd(u.Key, u.Value));
            }
        }

        /// <summary>
        /// Rebuilds the binding map from the controller itself. One request returns the user count,
        /// then records are fetched in pages of 600.
        /// </summary>
        internal async Task UpdateUsersByServer(Transport transport, CancellationToken token)
        {
            _userBinding.Clear();

            PktDbSelect request = new(1, 0, 0xffffff);
            var requestAnswer = await transport.RequestAsync(request);
            // The four count bytes at offset 8 are reversed before BitConverter, so they are read
            // in the opposite byte order to the host's.
            int userCount = BitConverter.ToInt32(requestAnswer.UserData
                                                              .Skip(8).Take(4).Reverse().ToArray(), 0);

            // With 1300 users, the requests start at offsets 0, 600 and 1200, and the last page is
            // asked for 600 rows even though fewer remain.
            for (int i = 0; i < userCount; i += 600)
            {
                token.ThrowIfCancellationRequested();

                PktDbSelect packet = new(2, i, 600);
                SphinxPacket answer = await transport.RequestAsync(packet);
                if (!checkOnError(answer))
                {
                    throw new Exception(Properties.Resources.UserSyncFail);
                }

                foreach (Employee emp in parseDbRows<Employee>(answer.GetInternalData(4)))
                {
                    try
                    {
                        // Keyed by IntellectID. TryAdd keeps the first record when the controller
                        // returns the same key twice.
                        _userBinding.TryAdd(emp.IntellectID, emp);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Refreshes every mode from MySQL over one shared connection, one mode at a time.
        /// </summary>
        internal async Task UpdateModsByDB(CancellationToken token)
        {
            using (DbConnection connection = await getDbConnectionAsync(token))
            {
                foreach (Mode mode in Mode.Mods)
                {
                    await mode.UpdateMode(connection, token);
                }
            }
        }

        /// <summary>
        /// Builds the day-slot packets for a rule. TimezoneID -1 gives seven inserts for days 0 to
        /// 6, and 0 gives a single insert for day 0. Any other value walks days 0 to 6 against the
        /// linked time zone's intervals, where bit i of Interval.Day marks day i. For example, Day
        /// = 5 (binary 101) sets days 0 and 2. A remove for day i is added only when the list is
        /// empty and oldTz had an interval on that day.
        /// </summary>
        private List<PktDb> ruleModify(Mode mode, Timezone? oldTz = null)
        {
            List<PktDb> result = [];

            switch (mode.TimezoneID)
            {
                case -1:
                    {
                        result.AddRange(Enumerable.Range(0, 7).Select(i => new PktDbInsert(mode.DataBaseID, (byte)i)));
                        break;
                    }
                case 0:
                    {
                        result.Add(new PktDbInsert(mode.DataBaseID, 0));
                        break;
                    }
                default:
                    {
                        // Without a linked time zone the default case returns an empty list, and
                        // callers then send nothing.
                        if (mode.IntellectLink != null)
                        {
                            for (byte i = 0; i < 7; i++)
                            {
                                List<Interval> toWriteList = mode.IntellectLink.Intervals
                                                                 .Select(x => (x.Day & (1 << i)) == 0
                                                                                    ? null
                                                                                    : x)
                                                                 .ToList();

                                if (toWriteList.Count > 0)
                                {
                                    result.Add(new PktDbInsert(mode.DataBaseID, i, toWriteList, Bidirection));
                                }
                                else if (oldTz != null &&
                                         oldTz.Intervals.FirstOrDefault(x => (x.Day & (1 << i)) != 0) != null)
                                {
                                    result.Add(new PktDbRemove(mode, i));
                                }
                            }
                        }

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Walks a buffer of length-prefixed records, where each record starts with its own total
        /// size read as an Int32 at its offset. A zero size ends the list.
        /// </summary>
        private IList<T> parseDbRows<T>(List<byte> rawData) where T : class, IDateBaseObject<T>, new()
        {
            // The size word counts the record's own header, since the range and the next offset
            // both start at i. For example, sizes 12 and 20 in a 32-byte buffer give two records,
            // at offsets 0 and 12.
            List<T> result = new();
            int i = 0;
            while (i < rawData.Count)
            {
                if (rawData.Count - i < sizeof(int))
                {
                    break;
                }

                int itemSize = SphinxUtils.GetInt32(rawData, i);
                // Stops on a zero or negative size, or one that runs past the buffer, rather than
                // reading a partial record.
                if (itemSize <= 0 || itemSize > rawData.Count - i)
                {
                    break;
                }

                List<byte> item = rawData.GetRange(i, itemSize);
                T obj = new();
                result.Add(obj.Parse(item));
                i += itemSize;
            }

            return result;
        }

        /// <summary>
        /// Handles a time zone event by its old/new pair. A new zone updates the mode list. An
        /// edited zone rewrites the days of the mode that uses it, or updates the mode list when no
        /// mode uses it yet. A deleted zone removes its mode.
        /// </summary>
        internal async Task TimeZoneDynamicAsync(Transport transport, DynamicArgs<Timezone> e, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.TimeZoneDynamic);

            if (e.ObjNew != null && e.ObjOld == null)
            {
                Mode.UpdateMods(e.ObjNew, this);
            }
            else if (e.ObjNew != null && e.ObjOld != null)
            {
                // Matches a mode by its TimezoneID against the zone number; only the first match
                // is rewritten.
                Mode? mode = Mode.Mods.FirstOrDefault(x => x.TimezoneID == e.ObjNew.Number);
                if (mode != null)
                {
                    // ruleModify is called without the old zone, so no day-remove packets are
                    // produced here.
                    List<PktDb> packetList = ruleModify(mode);
                    if (packetList.Count == 0)
                    {
                        return;
                    }

                    SphinxPacket[] answers = await transport.RequestManyAsync(packetList);
                    if (!checkOnError(answers))
                    {
                        _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.DBErrorWrite);
                        return;
                    }

                    _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.TimezoneModified);
                    _needSync = true;
                }
                else
                {
                    Mode.UpdateMods(e.ObjNew, this);
                }
            }
            else if (e.ObjNew == null && e.ObjOld != null)
            {
                Mode? mode = Mode.Mods.FirstOrDefault(x => x.TimezoneID == e.ObjOld.Number);
                if (mode != null)
                {
                    mode.Remove();
                }
            }
        }

        /// <summary>
        /// Reacts to an access level change only when the old or the new level contains a point of
        /// type SPHINX_AP. It collects added and removed points and passes those known to this
        /// server to Mode.ChangeAPs.
        /// </summary>
        internal async Task LevelDynamicAsync(Transport transport, DynamicArgs<Level> e, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            if (e.ObjNew == null || !e.ObjNew.AccessPoints.Any(x => x.Type == "SPHINX_AP"))
            {
                if (e.ObjOld == null || !e.ObjOld.AccessPoints.Any(x => x.Type == "SPHINX_AP"))
                {
                    return;
                }
            }

            _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.LevelDynamic);
            List<Tuple<ChangesType, CoreAccessPoint>> taps = [];
            if (e.ObjNew != null && e.ObjOld != null)
            {
                // Added points are those in the new level but not the old, compared with this
                // class's Equals.
                taps = [.. e.ObjNew.AccessPoints.Except(e.ObjOld.AccessPoints, this).Select(x => new Tuple<ChangesType, CoreAccessPoint>(ChangesType.APAdded, x))];
                foreach (CoreAccessPoint delAp in e.ObjOld.AccessPoints.Except(e.ObjNew.AccessPoints, this).ToList())
                {
                    // A point dropped from the level is reported as removed only if no level with
                    // a different number still holds it, because the controller binding is shared.
                    if (!_spr.IntellectLevels.Any(x => x.Key != e.ObjNew.Number &&
                                                       x.Value.AccessPoints.Any(y => Equals(y, delAp))))
                    {
                        taps.Add(new Tuple<ChangesType, CoreAccessPoint>(ChangesType.APRemoved, delAp));
                    }
                }

                // Every user of the old level is rewritten before the point changes are applied to
                // modes.
                if (await changeBinds(transport, e.ObjOld, token))
                {
                    await transport.RequestAsync(new PktSyncRequest());
                    _mainServer.SendMessage("SYSTEM_MESSAGE", Properties.Resources.SyncOk);
                    _needSync = true;
                }
            }
            else if (e.ObjNew != null && e.ObjOld == null)
            {
                taps = [.. e.ObjNew.AccessPoints.Select(x => new Tuple<ChangesType, CoreAccessPoint>(ChangesType.APAdded, x))];
            }
            else if (e.ObjNew == null && e.ObjOld != null)
            {
                foreach (CoreAccessPoint delAp in e.ObjOld.AccessPoints)
                {
                    // For a deleted level, any remaining level that still holds the point keeps it
                    // bound.
                    if (!_spr.IntellectLevels.Any(x => x.Value.AccessPoints.Any(y => Equals(y, delAp))))
                    {
                        taps.Add(new Tuple<ChangesType, CoreAccessPoint>(ChangesType.APRemoved, delAp));
                    }
                }
            }

            if (taps.Count > 0 && taps.Exists(x => x.Item2.Type == "SPHINX_AP"))
            {
                // Only points whose Id matches a CoreId in _mainServer.AccessPoints are passed on;
                // changes to other points are dropped.
                Mode.ChangeAPs(taps.Where(x => _mainServer.AccessPoints.Any(y => y.CoreId == x.Item2.Id)).ToList());
            }
        }

        /// <summary>
        /// Applies one user change under a 15-second limit linked to the caller's token. The old
        /// controller records are removed first, then the new version is written when it still
        /// qualifies. A user that was deleted or no longer qualifies returns after the removal and
        /// sends no final message.
        /// </summary>
        internal async Task UserDynamicAsync(Transport transport, DynamicArgs<User> user, CancellationToken token)
        {
            using (var timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(token))
            {
                timeoutCts.CancelAfter(TimeSpan.FromSeconds(15));
                Dictionary<string, object> msgParms = [];
                try
                {
                    // Set before the sync so the user ID is in the message even when a later step
                    // throws.
                    msgParms["param1"] = (user.ObjNew ?? user.ObjOld).Id;
                    await syncUserByDB(transport, user, timeoutCts.Token);
                    if (user.ObjNew == null || !SphinxUtils.IsNeedWrite(_logger, user.ObjNew, _mainServer.AccessPoints))
                    {
                        return;
                    }

                    // _needSync follows the result of this write, so a failed write clears it.
                    bool written = _needSync = await writeUser(transport, user.ObjNew, CardType, IncludeDay);

                    msgParms["param0"] = written ? Properties.Resources.UserAddDynamic
                                                 : Properties.Resources.UserError;
                }
                catch (Exception exp)
                {
                    _logger.LogError(Consts.LOG_ID, exp, "sphinxdbg: writeUsersAsync error - {0}", exp.Message);
                    msgParms["param0"] = Properties.Resources.UserError;
                    // When the timeout or the caller cancelled, TimeoutException replaces the
                    // final message, so nothing is sent to the operator.
                    if (timeoutCts.IsCancellationRequested)
                    {
                        throw new TimeoutException();
                    }
                }

                _mainServer.SendMessage("SYSTEM_MESSAGE", msgParms);
            }
        }

        /// <summary>
        /// For each user of the old level that has a binding, removes the old controller record and
        /// writes the user again. The binding is dropped only when the remove succeeds, and a sync
        /// request follows each successful rewrite. The method always returns true.
        /// </summary>
        private async Task<bool> changeBinds(Transport transport, Level old, CancellationToken token)
        {
            var targetUsers = _spr.IntellectUsers.Values.Where(x => x.LevelList.Any(y => y == old.Number));
            foreach (User user in targetUsers)
            {
                if (_userBinding.TryGetValue(user.Id, out Employee? empl))
                {
                    SphinxPacket? resp = await transport.RequestAsync(new PktDbRemove(empl.DataBaseID));
                    if (checkOnError(resp))
                    {
                        _userBinding.TryRemove(user.Id, out empl);
                    }
                    if (await writeUser(transport, user, CardType, IncludeDay))
                    {
                        await transport.RequestAsync(new PktSyncRequest());
                        _mainServer.SendMessage("SYSTEM_MESSAGE",
                                                new Dictionary<string, object>()
                                                {
                                                    ["param0"] = Properties.Resources.UserModified,
                                                    ["param1"] = user.Id
                                                });
                    }
                }
            }
            return true;
        }

        public bool Equals(CoreAccessPoint? x, CoreAccessPoint? y)
        {
            // Two points are equal only when Id, TimeZone and Type all match.
            return x.Id == y.Id && x.TimeZone == y.TimeZone && x.Type == y.Type;
        }

        public int GetHashCode(CoreAccessPoint obj)
        {
            // Uses only fields that Equals compares, so points that are equal always share a hash
            // code.
            return obj.TimeZone + obj.Id.Length;
        }

        /// <summary>
        /// Used by WriteAsync for its closing log line.
        /// </summary>
        public override string ToString()
        {
            return "sphinx_dbg: mode: " + Mode.ToString();
        }
    }
}
