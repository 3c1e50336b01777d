/*
 * Keeps a static registry of modes, one per time zone number, each holding the access points bound
 * to that time zone plus arm and disarm flags. InitTimeZoneCollections fills the registry from
 * SprParser's levels and also adds mode 0. UpdateMods and ChangeAPs later edit it. The + and -
 * operators, removal and UpdateMods announce each change through the static OnChangeMode event.
 * For the controller, GetRuleConfig builds a rule insert packet, while UpdateMode or Parse set the
 * controller rule id. GetDevBinds then binds the mode's points to that id, so the id must be known
 * before binding.
 */
using dralaria.brivirio.module.services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Common;
using System.Threading.Tasks;
using System.Threading;
using DbConnection = System.Data.Common.DbConnection;
using CoreAccessPoint = dralaria.brivirio.module.services.AccessPoint;

namespace RunModule.DeviceProtocol
{
    /// <summary>
    /// Equality, used by the registry's Remove and by Contains in GetMods, compares only time zone
    /// number and DRA.
    /// </summary>
    class Mode : IDateBaseObject<Mode>, IEquatable<Mode>, IDisposable
    {
        private const string GET_MODS = "select id,name from ACCESSRULES";
        /// <summary>
        /// Matches rule names starting with "|ITVTZ&lt;id&gt;|", the same prefix GetRuleConfig
        /// writes as the rule name.
        /// </summary>
        private const string DRAREREX_FILTER_FORMAT = " where name like '|ITVTZ{0}|%'";
        private const string DRAREREX_FULL_ACC_FRMT = " where name like 'DRAREREXFullAccess'";
        private const string DBG_STRING = "|TZ ID: {0} CastleID: {1} APS Count {2}|";
        internal const string RULE_NAME_FORMAT = "DRAREREX.AP({0})-TZ({1}), DRA({2})";
        /// <summary>
        /// Regex template: {0} and {1} are delimiter characters escaped with a backslash, capturing
        /// digit groups tz_id and tz_bind_id.
        /// </summary>
        internal const string PARSE_FORMAT = "\\{0}(?<tz_id>\\d*)\\{1}(?<tz_bind_id>\\d*)\\{0}";
        /// <summary>
        /// Read-only view over _mods, so it shows every later add, remove or clear.
        /// </summary>
        internal static ReadOnlyCollection<Mode> Mods { get; private set; }
        internal static EventHandler<ModeChangeArgs> OnChangeMode;
        private static readonly List<Mode> _mods;
        private static readonly object _myLock;
        private IList<CoreAccessPoint> _aps;
        private int _timeZoneID;
        private int _timeZoneIDCastle;
        private bool _arm;
        private bool _disarm;

        static Mode()
        {
            _myLock = new object();
            _mods = new List<Mode>();
            Mods = new ReadOnlyCollection<Mode>(_mods);
        }

        /// <summary>
        /// Looks up the parser's time zone by this mode's number and returns null when none exists.
        /// </summary>
        public Timezone IntellectLink
        {
            get
            {
                Timezone tz;
                if (SprParser.Get().IntellectTimeZones.TryGetValue(_timeZoneID, out tz))
                {
                    return tz;
                }

                return null;
            }
        }

        /// <summary>
        /// Controller-side rule id, distinct from the time zone number; Parse and UpdateMode set
        /// it.
        /// </summary>
        public int DataBaseID
        {
            get
            {
                return _timeZoneIDCastle;
            }
            set
            {
                if (value == _timeZoneIDCastle)
                {
                    return;
                }

                _timeZoneIDCastle = value;
            }
        }

        public string IntellectID
        {
            get
            {
                return _timeZoneID.ToString();
            }
        }

        internal int TimezoneID
        {
            get
            {
                return _timeZoneID;
            }
        }

        internal bool Arm
        {
            get
            {
                return _arm;
            }
        }

        internal bool Disarm
        {
            get
            {
                return _disarm;
            }
        }

        /// <summary>
        /// Packs the flags as arm 2 plus disarm 1, so both set gives 3 and neither gives 0.
        /// </summary>
        internal int DRA
        {
            get
            {
                return (_arm ? 2 : 0) + (_disarm ? 1 : 0);
            }
        }

        internal ReadOnlyCollection<CoreAccessPoint> Aps { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Leaves _aps and Aps null, so + and - do nothing on such an instance; Parse fills this
        /// form.
        /// </summary>
        public Mode()
        {
        }

        private Mode(int tzID, bool arm, bool disarm, IList<CoreAccessPoint> aps)
        {
            // A null list becomes empty, so modes built by this constructor always have a non-null
            // Aps.
            _aps = aps ?? new List<CoreAccessPoint>();
            Aps = new ReadOnlyCollection<CoreAccessPoint>(_aps);
            _timeZoneID = tzID;
            _arm = arm;
            _disarm = disarm;
        }

        /// <summary>
        /// A rule record of the controller's database: its size, its id, then its name ended by a
        /// zero byte.
        /// </summary>
        public Mode Parse(IList<byte> data)
        {
            // The id is read at offset 4, after the size field, and the name from offset 8 up to
            // the zero byte.
            DataBaseID = SphinxUtils.GetInt32(data, 4);
            Name = System.Text.Encoding.UTF8.GetString(data.Skip(8).TakeWhile(b => b != 0).ToArray());
            return this;
        }

        /// <summary>
        /// Registers and returns a new mode only when no mode has this time zone; for a duplicate
        /// it returns null and changes nothing.
        /// </summary>
        internal static Mode AddMode(int tzID, bool arm, bool disarm, IList<CoreAccessPoint> aps)
        {
            var m = _mods.Exists(x => x._timeZoneID == tzID);

            if(!m)
            {
                Mode mode = new Mode(tzID, arm, disarm, aps);
                _mods.Add(mode);
                return mode;
            }

            return null;
        }

        /// <summary>
        /// Same duplicate check as AddMode, but the new mode is not added to the registry.
        /// </summary>
        internal static Mode CreateMode(int tzID, bool arm, bool disarm, IList<CoreAccessPoint> aps)
        {
            var m = _mods.Exists(x => x._timeZoneID == tzID);

            if (!m)
            {
                return new Mode(tzID, arm, disarm, aps);
            }

            return null;
        }

        /// <summary>
        /// Matches by Id and removes the stored point with that Id, even when a different
        /// instance is passed, then fires the change event.
        /// </summary>
        public static Mode operator -(Mode mode, CoreAccessPoint ap)
        {
            if (mode != null && mode.Aps != null)
            {
                CoreAccessPoint m = mode.Aps.FirstOrDefault(x => x.Id==ap.Id);

                if (m != null)
                {
                    mode._aps.Remove(m);
                    // The event is raised only when a point was actually removed, and carries the
                    // removed point's Id.
                    onChangeMode(mode, ChangesType.APRemoved, ap.Id);
                }
            }
            return mode;
        }

        public static Mode operator +(Mode mode, CoreAccessPoint ap)
        {
            if (mode != null && mode.Aps != null)
            {
                // Uses the point type's own equality through Contains, not the Id match that -
                // uses.
                if (!mode.Aps.Contains(ap))
                {
                    mode._aps.Add(ap);
                    onChangeMode(mode, ChangesType.APAdded, ap.Id);
                }
            }

            return mode;
        }

        internal void Remove()
        {
            removeMode(this);
        }

        public bool Equals(Mode other)
        {
            if (other._timeZoneID == _timeZoneID && other.DRA == DRA)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the shared static registry, not only this mode.
        /// </summary>
        public void Dispose()
        {
            _mods.Clear();
        }

        private static void removeMode(Mode m)
        {
            lock (_myLock)
            {
                // The event fires before removal, so handlers still find the mode in Mods. Remove
                // drops the first entry equal by time zone and DRA.
                onChangeMode(m, ChangesType.TZRemoved, m.TimezoneID.ToString());
                _mods.Remove(m);
            }
        }

        private static void onChangeMode(Mode m, ChangesType tc, string id)
        {
            // With no subscriber the change goes unreported.
            if (OnChangeMode != null)
            {
                //если произошло изменение мод, то тригерит эвент onChangeMode
                OnChangeMode(m, new ModeChangeArgs(m, tc, id));
            }
        }

        internal PktDb GetRuleConfig()
        {
            // For time zone 5 the name filter is "|ITVTZ5|"; mode 0 sends a null name instead.
            string format = string.Format("|ITVTZ{0}|", _timeZoneID);
            return new PktDbInsert(PktDbInsert.RULE, TimezoneID.ToString(), _timeZoneID == 0 ? null : format, DRA);
        }

        internal static void InitTimeZoneCollections(SprParser spr, IEqualityComparer<CoreAccessPoint> ec)
        {
            // Здесь инициализируются мода, мода строится по timezoneid, по id аксепт пойнтов//
            // Состоит из timezoneid, обязательного параметра на атр, дизарм, Ассесс пойнтов.
            // При инициализации мода у нас по спр строятся мода, аксепт поинты проходят фильтрацию через таймзону, далее они проходятся через дистинкт

            if (Mods.Count > 0)
            {
                _mods.Clear();
            }

            // Flattens the points of all levels, groups them by time zone and removes duplicates
            // with ec, so a point in two levels with time zone 3 appears once in mode 3.
            foreach (var tzAps in spr.IntellectLevels
                .SelectMany(x => x.Value.AccessPoints)
                .GroupBy(x => x.TimeZone, x => x)
                .ToDictionary(x => x.Key, x => x.Distinct(ec)))
            {
                AddMode(tzAps.Key, false, false, tzAps.Value.ToList());
            }

            // Adds an empty mode 0 unless a time zone 0 group already created it, in which case
            // AddMode returns null.
            AddMode(0, false, false, null);
        }

        /// <summary>
        /// Replaces the point list of an existing mode and reports TZBindChanged, or creates and
        /// registers a new mode and reports TZAdded.
        /// </summary>
        internal static void UpdateMods(Timezone tz, IEqualityComparer<CoreAccessPoint> ec)
        {
            // The point list is rebuilt from the parser; an existing mode gets it wholesale,
            // wrapped in a new read-only view.
            var mode = Mods.FirstOrDefault(x => x.TimezoneID == tz.Number);
            var lst = SprParser.Get().IntellectLevels.SelectMany(x => x.Value.AccessPoints.Where(y => y.TimeZone == tz.Number)).Distinct(ec).ToList();

            if(mode != null)
            {
                mode._aps = lst;
                mode.Aps = new ReadOnlyCollection<CoreAccessPoint>(mode._aps);
                onChangeMode(mode, ChangesType.TZBindChanged, mode.TimezoneID.ToString());
            }
            else
            {
                var m = new Mode(tz.Number, false, false, lst);
                _mods.Add(m);
                onChangeMode(m, ChangesType.TZAdded, m.TimezoneID.ToString());
            }
        }

        /// <summary>
        /// A -1 in the user's level list yields only mode 0. Otherwise the result is each mode
        /// whose time zone appears on a point of the user's levels, listed once; levels unknown to
        /// the parser are skipped.
        /// </summary>
        internal static IEnumerable<Mode> GetMods(User user)
        {
            if (user.LevelList.Contains(-1))
            {
                return Mods.Where(x => x.TimezoneID == 0);
            }

            var spr = SprParser.Get();
            Level level;
            var lst = new List<Mode>();
            foreach (int l in user.LevelList)
            {
                if (spr.IntellectLevels.TryGetValue(l, out level))
                {
                    foreach (var ap in level.AccessPoints)
                    {
                        var m = Mods.FirstOrDefault(x => ap.TimeZone == x.TimezoneID);
                        if (m != null && !lst.Contains(m))
                        {
                            lst.Add(m);
                        }
                    }
                }
            }
            return lst;
        }

        internal static void ChangeAPs(List<Tuple<ChangesType, CoreAccessPoint>> changeList)
        {
            // Counts changes applied to existing modes; Done is reported only when none were
            // applied.
            int inc = 0;
            foreach (var change in changeList)
            {
                var mode = Mods.FirstOrDefault(x => x.TimezoneID == change.Item2.TimeZone);

                // An unknown time zone gets a new mode holding just this point, reported as
                // TZAdded without a separate APAdded event.
                if (mode == null)
                {
                    var m = AddMode(change.Item2.TimeZone, false, false, new List<CoreAccessPoint> { change.Item2 });

                    if (m != null)
                    {
                        onChangeMode(m, ChangesType.TZAdded, m.TimezoneID.ToString());
                    }

                    continue;
                }

                // A point already held by a different mode instance is skipped and not counted.
                if (_mods.Exists(x => x.Aps.Contains(change.Item2) && x != mode))
                {
                    continue;
                }

                inc++;
                switch (change.Item1)
                {
                    case ChangesType.APRemoved:
                        mode -= change.Item2;
                        // A mode left empty is removed, so APRemoved is followed by TZRemoved.
                        if (mode.Aps.Count == 0)
                        {
                            mode.Remove();
                        }
                        break;
                    case ChangesType.APAdded:
                        mode += change.Item2;
                        break;
                    default:
                        // Any change type other than APRemoved or APAdded throws, after earlier
                        // entries have already been applied.
                        throw new Exception();
                }
            }

            if (inc == 0)
            {
                onChangeMode(null, ChangesType.Done, "");
            }
        }

        public static new string ToString()
        {
            if (Mods.Count > 0)
            {
                // Each mode renders as "|TZ ID: 5 CastleID: 12 APS Count 3|", concatenated with no
                // separator.
                return string.Concat(Mods.Select(x => string.Format(DBG_STRING, x.TimezoneID, x.DataBaseID, x.Aps.Count)));
            }

            return "!warning! empty mods";
        }

        /// <summary>
        /// Each point is matched to a device point by CoreId; unmatched points get no bind. Each
        /// bind pairs the device point's ApId with DataBaseID.
        /// </summary>
        internal List<PktDb> GetDevBinds(IEnumerable<SphinxAp> sphinxAps)
        {
            List<PktDb> res = new List<PktDb>();
            foreach (var ap in this.Aps)
            {
                SphinxAp s = sphinxAps.FirstOrDefault(x => x.CoreId == ap.Id);
                if (s != null)
                {
                    res.Add(new PktDbInsert(PktDbInsert.BIND_D_R, s.ApId, DataBaseID));
                }
            }

            return res;
        }

        internal async Task<Mode> UpdateMode(DbConnection dbConnection, CancellationToken token)
        {
            // The connection must already be open; this method neither opens nor closes it.
            if (dbConnection.State != System.Data.ConnectionState.Open)
            {
                throw new ArgumentException("MODS: DB connect was not opened");
            }

            var cmd = dbConnection.CreateCommand();

            // Mode 0 looks up the full-access rule by name, and other modes look up their
            // "|ITVTZ<id>|" prefix.
            if (IntellectID == "0")
            {
                cmd.CommandText = GET_MODS + DRAREREX_FULL_ACC_FRMT;
            }
            else
            {
                cmd.CommandText = GET_MODS + string.Format(DRAREREX_FILTER_FORMAT, IntellectID);
            }
            using (var reader = await cmd.ExecuteReaderAsync(token))
            {
                while (await reader.ReadAsync(token))
                {
                    var castleName = reader.GetString(1);
                    var castleId = reader.GetInt32(0);
                    // With several matching rows the last one read wins; with none, DataBaseID
                    // keeps its old value.
                    DataBaseID = castleId;
                }
            }

            return this;
        }
    }
}
