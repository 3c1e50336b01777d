/*
 * Holds an in-memory copy of access-control reference data (time zones, access levels,
 * departments, users, holidays and custom identifiers) and answers lookup and access-check queries
 * against it. ParseSPRConfig reads a full configuration message in two steps. It first picks up
 * the layout descriptors for users, departments, time zones and levels and clears the collections.
 * It then splits each list parameter with the separators in SeparatorCfg and hands every entry to
 * a type-specific parser, together with the matching extended parameter map. The access checks
 * walk a user's levels, look each one up in IntellectLevels, find the access point on it and
 * resolve its time zone in IntellectTimeZones, so their answers depend on the collections having
 * been filled first.
 */
using dralaria.brivirio.module.services.models;
using dralaria.primitives.dto.meta;
using Microsoft.Extensions.Logging;
using DRAREREX.Misc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using dralaria.brivirio.module.services.parsers;

namespace dralaria.brivirio.module.services
{
    public partial class SprParser
    {

		#region Fields
		private ILogger? _logger;
        /// <summary>
        /// Backing field for Get; it is set on the first call and returned on every call after
        /// that.
        /// </summary>
        private static SprParser? _instance;
        /// <summary>
        /// Maps a (coreId, coreType) pair to a uid; it is written and read only through the ACR
        /// methods of this class.
        /// </summary>
        private readonly ConcurrentDictionary<(string coreId, string coreType), string> _acr = new();

		/// <summary>
		/// Signature of the card transformation handed to UserParser for every parsed user;
		/// InitCardTransform sets the instance that is used.
		/// </summary>
		public delegate Card CardTransformFunc(Card source);

        /// <summary>
        /// Sentinel values shared by level ids and access point time zone numbers. NEVER denies,
        /// and ALWAYS allows without a time zone lookup. UNDEFINED (0) counts as NEVER in two of
        /// the three CheckAccessState overloads that read a time zone.
        /// </summary>
        public const int NEVER = -2;
        public const int ALWAYS = -1;
        public const int UNDEFINED = 0;

        // Variables for parsing
        private readonly string[] _dtFormats = ["dd-MM-yyyy", "dd-MM-yy", "dd-MM-yyyy HH:mm:ss", "dd.MM.yyyy", "dd.MM.yy"];
        /// <summary>
        /// Separator set used for every list split and passed to each entry parser; both
        /// constructors assign the default non-alpha configuration, and nothing in this class
        /// reassigns it.
        /// </summary>
        internal SeparatorConfig SeparatorCfg { get; private set; }

        /// <summary>
        /// Layout descriptors taken from the full configuration message. Each one is replaced only
        /// when ParseSPRConfig finds its parameter, so a message without that parameter keeps the
        /// previous descriptor, or the default value if none was ever read. UserDataInfo is passed
        /// into every user parse.
        /// </summary>
        internal UserDataInfo UserDataInfo { get; private set; }
        internal DepartmentDataInfo DepartmentDataInfo { get; private set; }
        internal SimpleParseDataInfo TimeZoneDataInfo { get; private set; }
        internal SimpleParseDataInfo AccessLevelDataInfo { get; private set; }

        // Extended user params
        private Dictionary<int, Param>? _extUserParams;
        /// <summary>
        /// Extended parameter maps per object kind, keyed by int and handed to the matching entry
        /// parser; the public constructor fills them from PersonConfig settings and the private one
        /// leaves them empty.
        /// </summary>
        private Dictionary<int, Param>? _extDepParams;
        private Dictionary<int, Param>? _extTimeZoneParams;
        private Dictionary<int, Param>? _extLevelParams;

        /// <summary>
        /// Null until InitCardTransform is called; it is passed as is to UserParser for every user.
        /// </summary>
        private CardTransformFunc? _cardTransformFunc;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Parsed collections keyed by level number, user id, time zone number and department id.
        /// ParseSPRConfig clears and refills them, and dynamic updates add, replace or remove
        /// single entries.
        /// </summary>
        public ConcurrentDictionary<int, Level> IntellectLevels { get; private set; }
        public ConcurrentDictionary<string, User> IntellectUsers { get; private set; }
        public ConcurrentDictionary<int, Timezone> IntellectTimeZones { get; private set; }
        public ConcurrentDictionary<int, Department> IntellectDepartments { get; private set; }
        /// <summary>
        /// Keyed by each identifier's TypeIDKey.
        /// </summary>
        public ConcurrentDictionary<string, CustomIdentifier> CustomIdentifiers { get; private set; }

        /// <summary>
        /// A plain list: ParseSPRConfig clears it and appends to it, while a SETUP_HOLIDAY update
        /// swaps in a new list, so a list reference held by a caller can go stale.
        /// </summary>
        public List<DateTime> IntellectHolidays { get; private set; }

		#endregion Properties

		#region Events
		/// <summary>
		/// Raised with the previous and the new object. A null old value means the object was
		/// added, and a null new value means it was removed.
		/// </summary>
		public event EventHandler<DynamicArgs<User?>>? OnUserDynamic;
		public event EventHandler<DynamicArgs<Level?>>? OnLevelDynamic;
		public event EventHandler<DynamicArgs<Timezone?>>? OnTimeZoneDynamic;
		public event EventHandler<DynamicArgs<List<DateTime>?>>? OnHolidaysDynamic;
		public event EventHandler<DynamicArgs<Department?>>? OnDepartmentDynamic;
		public event EventHandler<DynamicArgs<CustomIdentifier?>>? OnIdentifierDynamic;
		/// <summary>
		/// Raised only for PERSON_CHANGE_AREA updates, which do not raise OnUserDynamic.
		/// </summary>
		public event EventHandler<ChangeAreaIDArgs>? OnUserAreaIDChanged;
		#endregion Events


		/// <summary>
		/// Reads the extended parameter maps for users, departments, time zones and levels from
		/// PersonConfig settings and starts with empty collections.
		/// </summary>
		public SprParser(ILogger<SprParser> logger)
        {
			_logger = logger;

			var extSettings = PersonConfig.GetSettings();
			IntellectDepartments = new();
			IntellectTimeZones = new();
			IntellectLevels = new();
			IntellectUsers = new();
			CustomIdentifiers = new ConcurrentDictionary<string, CustomIdentifier>();
			IntellectHolidays = [];
			_extUserParams = extSettings.PersonData;
			_extDepParams = extSettings.DeprtmentData;
			_extTimeZoneParams = extSettings.TimezoneData;
			_extLevelParams = extSettings.LevelData;
			SeparatorCfg = SeparatorConfig.GetDefaultNonAlphaConfig();
		}

		/// <summary>
		/// Used by the obsolete static factories. The logger factory is created with no providers,
		/// so log calls made through it produce no output, and the extended parameter maps start
		/// empty.
		/// </summary>
		private SprParser()
		{
			var factory = LoggerFactory.Create(x => { });
			_logger = factory.CreateLogger<SprParser>();
			IntellectDepartments = new();
			IntellectTimeZones = new();
			IntellectLevels = new();
			IntellectUsers = new();
			CustomIdentifiers = new ConcurrentDictionary<string, CustomIdentifier>();
			IntellectHolidays = [];
			_extUserParams = [];
			_extDepParams = [];
			_extTimeZoneParams = [];
			_extLevelParams = [];
			SeparatorCfg = SeparatorConfig.GetDefaultNonAlphaConfig();

		}

		#region Initialization
		/// <summary>
		/// SPR parser initialization
		/// </summary>
		/// <param name="seraratorConfig">Description of separators</param>
		/// <param name="extUserParamsForFullCfg">Extended fields for parsing from full config</param>
		/// <param name="extDepParams">Extended fields for parsing departments from full config</param>
		/// <param name="extUserParamsForDynamic">Extended fields names for parsing from dynamic events</param>
		/// <returns>Instance</returns>
		[Obsolete]
		public static SprParser Init(SeparatorConfig seraratorConfig,
			Dictionary<int, string> extUserParamsForFullCfg, Dictionary<int, string> extDepParams,
			List<string>? extUserParamsForDynamic=null)
		{
			// Builds a fresh instance through the private constructor on every call, separate from
			// the one returned by Get.
			return new();
		}

		/// <summary>
		/// AccessEditor card transformation initialization. Note, than one transformation function shoud be set per program
		/// </summary>
		/// <param name="transformFunc"></param>
		/// <exception cref="ArgumentNullException"></exception>
		internal void InitCardTransform(CardTransformFunc transformFunc)
		{
			// Stores the delegate that parsePersons and the SETUP_PERSON update pass to
			// UserParser. A later call replaces it, and users parsed earlier are not transformed
			// again.
			_cardTransformFunc = transformFunc ?? throw new ArgumentNullException("Delegate transformFunc cann`t be null");
		}

        /// <summary>
        /// SPR parser instance creation
        /// </summary>
        /// <returns>Instance of parser</returns>
        [Obsolete]
        public static SprParser Get()
        {
            // Creates the instance on the first call and returns that same instance afterwards.
            return _instance ??= new();
        }

        #endregion Initialization
        
        public void ParseSPRConfig(Msg fullMessage,
                                   string timeZonesParamName = "time_zones",
                                   string levelsParamName = "access_levels",
                                   string usersParamName = "accounts",
                                   string departmentsParamName = "departments",
                                   string holidaysParamName = "holidays",
                                   string shiftworksParamName = "shiftworks")
        {
            // Descriptors are refreshed before the collections are rebuilt, because the user parse
            // below reads UserDataInfo.
            if (fullMessage.ContainsParam(usersParamName))
            {
                UserDataInfo = UserDataInfo.GetInfoFromMessage(fullMessage, usersParamName);
            }

            if(fullMessage.ContainsParam(departmentsParamName))
            {
				DepartmentDataInfo = DepartmentDataInfo.GetInfoFromMessage(fullMessage, departmentsParamName);
            }
            
            // A time_zones parameter takes priority for the time zone descriptor; shiftworks
            // supplies it only when time_zones is absent.
            if(fullMessage.ContainsParam(timeZonesParamName))
            {
				TimeZoneDataInfo = SimpleParseDataInfo.GetInfoFromMessage(fullMessage, timeZonesParamName);
            }
            else if(fullMessage.ContainsParam(shiftworksParamName))
            {
				TimeZoneDataInfo = SimpleParseDataInfo.GetInfoFromMessage(fullMessage, shiftworksParamName);
            }

            if(fullMessage.ContainsParam(levelsParamName))
            {
				AccessLevelDataInfo = SimpleParseDataInfo.GetInfoFromMessage(fullMessage, levelsParamName);
            }

            // All collections are emptied before parsing, so entries missing from this message
            // disappear; custom identifiers are left alone and are rebuilt only by
            // ParseCustomIdentifiers. A level or department entry that fails to parse throws,
            // which leaves every collection parsed after it empty.
            IntellectDepartments.Clear();
            IntellectTimeZones.Clear();
            IntellectLevels.Clear();
            IntellectUsers.Clear();
            IntellectHolidays.Clear();
            parseTimeZones(weeklyAndCombined: fullMessage.GetParam(timeZonesParamName),
                           shiftworks: fullMessage.GetParam(shiftworksParamName));
            parseLevels(str: fullMessage.GetParam(levelsParamName));
            parseDepartments(str: fullMessage.GetParam(departmentsParamName));
            parsePersons(str: fullMessage.GetParam(usersParamName));
            parseHolidays(str: fullMessage.GetParam(holidaysParamName));
        }

		/// <summary>
		/// Clears the identifiers, then parses each named parameter in turn; when two parameters
		/// yield the same TypeIDKey, the one parsed first is kept.
		/// </summary>
		public void ParseCustomIdentifiers(Msg fullMessage, params string[] ciiDataParamNames)
		{
			CustomIdentifiers.Clear();
			ciiDataParamNames.ToList().ForEach(pn => parseCustomIdentifiers(fullMessage.GetParam(pn)));
		}

        #region Parsers of SPR data

        /// <summary>
        /// Parsing a list of time zones
        /// </summary>
        /// <param name="weeklyAndCombined">String of time zone list</param>
        /// <param name="shiftworks">String of shiftwork time zone list</param>
        private void parseTimeZones(string? weeklyAndCombined, string? shiftworks)
        {
            // Nothing is cleared here; the caller empties IntellectTimeZones before calling.
            if (string.IsNullOrEmpty(weeklyAndCombined) && string.IsNullOrEmpty(shiftworks))
                return;

            if (weeklyAndCombined != null)
            {
                // Weekly and combined entries are stored by number, so a repeated number keeps the
                // last entry.
                foreach (var tz in weeklyAndCombined.Split(SeparatorCfg.TimezoneSep))
                {
                    var timezone = TimeZoneParser.Parse(tz, shiftwork: false,
                                            new ParserConfiguration(SeparatorCfg, _extTimeZoneParams));
                    IntellectTimeZones[timezone.Number] = timezone;
                }
            }

            if (shiftworks == null)
                return;

            // Shiftwork entries are parsed after the weekly ones so that they can merge into them.
            // When the number already exists, a `with` copy appends the new ShiftworkIntervals to
            // the existing ones; otherwise the entry is added. For example, weekly zone 5 followed
            // by shiftwork entries for 5 carrying intervals A and then B ends with zone 5's own
            // intervals plus A, then B.
            foreach (var tz in shiftworks.Split(SeparatorCfg.TimezoneSep))
            {
                // Empty pieces, such as those produced by a trailing separator, are skipped in the
                // shiftwork list.
                if (!string.IsNullOrEmpty(tz))
                {
					var timezone = TimeZoneParser.Parse(tz, shiftwork: true,
											new ParserConfiguration(SeparatorCfg, _extTimeZoneParams));
                    if (IntellectTimeZones.TryGetValue(timezone.Number, out var intTimeZ))
                    {
						IntellectTimeZones[timezone.Number] = intTimeZ
                                                    with
                                                    {ShiftworkIntervals=intTimeZ.ShiftworkIntervals.Concat(timezone.ShiftworkIntervals).ToArray()};
					}
                    else
                    {
						IntellectTimeZones.TryAdd(timezone.Number, timezone);
					}	
				}
            }
        }

        /// <summary>
        /// Parsing a list of levels
        /// </summary>
        /// <param name="str">String of levels list</param>
        private void parseLevels(string? str)
        {
            if (string.IsNullOrEmpty(str))
                return;

            Span<string> levels = str.Split(SeparatorCfg.AccessLevelSep);
            for(int i=0; i<levels.Length; i++)
            {
                // A null parse aborts the whole list with ArgumentException. Because of TryAdd, a
                // repeated level number keeps the first entry.
                var lvl = LevelParser.Parse(levels[i],
                                   new ParserConfiguration(SeparatorCfg, _extLevelParams));
                if (lvl != null)
                    IntellectLevels.TryAdd(lvl.Number, lvl);
                else
                    throw new ArgumentException("Wrong level data");
            }
        }

        /// <summary>
        /// Parsing of departments list
        /// </summary>
        /// <param name="str">String of departments list</param>
        private void parseDepartments(string? str)
        {
            if (string.IsNullOrEmpty(str))
                return;

			Span<string> departments = str.Split(SeparatorCfg.DepartmentSep);
			for (int i = 0; i < departments.Length; i++)
			{
				// Same rules as levels: a null parse throws, and a repeated department id keeps
				// the first entry.
				var dep = DepartmentParser.Parse(departments[i],
								   new ParserConfiguration(SeparatorCfg, _extDepParams));
				if (dep != null)
					IntellectDepartments.TryAdd(dep.Id, dep);
				else
					throw new ArgumentException("Wrong department data");
			}
		}

        /// <summary>
        /// Parsing of persons list
        /// </summary>
        /// <param name="str">String of persons list</param>
        private void parsePersons(string? str)
        {
            if (string.IsNullOrEmpty(str))
                return;

            // Walks the string by hand instead of using Split, cutting at each AccountsSep and
            // advancing one position past it. With ';' as the separator, "a;b" runs as follows:
            // i=0 finds 1 and parses "a"; i=2 finds nothing, so the end (3) is used and "b" is
            // parsed; i=4 then ends the loop. A trailing separator yields no extra entry, while
            // two adjacent separators pass an empty string to UserParser.
            int i = 0;
            while (i < str.Length)
            {
                int sepIndex = str.IndexOf(SeparatorCfg.AccountsSep, i);
                if (sepIndex == -1)
                {
                    if (i < str.Length)
                        sepIndex = str.Length;
                    else
                        return;
                }
                string subStr = str.Substring(i, sepIndex - i);
                i = sepIndex + 1;

                var person = UserParser.Parse(subStr, _cardTransformFunc,
                                 new ParserConfiguration<UserDataInfo>(UserDataInfo, SeparatorCfg,
                                 _extUserParams));
                // Indexer assignment, so a repeated user id keeps the last entry.
                IntellectUsers[person.Id] = person;
            }
        }

		/// <summary>
		/// Reads holiday dates from consecutive parameters day0, day1 and so on, stopping at the
		/// first missing index. A value that matches none of the formats is skipped without
		/// stopping the scan. Returns a new list rather than filling IntellectHolidays.
		/// </summary>
		private List<DateTime> parseHolidays(Msg sprMessage)
		{
			List<DateTime> holidays = new();
			int i = 0; 
			while(sprMessage.ContainsParam($"day{i}"))
			{
				if(DateTime.TryParseExact(sprMessage.GetParam($"day{i}"),
					_dtFormats, null, DateTimeStyles.None, out var date))
				{
					holidays.Add(date);
				}
				i++;
			}
			return holidays;
		}

		/// <summary>
		/// Parsing of holidays list
		/// </summary>
		/// <param name="str">String of holidays list</param>
		private void parseHolidays(string? str)
		{
			if (string.IsNullOrEmpty(str))
				return;

			Span<string> holidays = str.Split(SeparatorCfg.HolidaySep);
			for (int i = 0; i < holidays.Length; i++)
			{
				// A date matching none of _dtFormats is dropped; the null provider applies the
				// current culture's formatting rules.
				if (DateTime.TryParseExact(holidays[i], _dtFormats, null, DateTimeStyles.None, out var date))
					IntellectHolidays.Add(date);
			}
		}

		/// <summary>
		/// Expects a header, then CII_PARAM_NAMES_DELIM, then the instances. The header names the
		/// identifier type and its parameter names, and the instances are separated by
		/// CII_INSTANCE_DELIM. Any other shape, or a header that fails to parse, adds nothing.
		/// </summary>
		private void parseCustomIdentifiers(string? str)
		{
			if (string.IsNullOrEmpty(str))
				return;

			// Exactly two parts are required, so an extra delimiter anywhere in the string rejects
			// all of it.
			string[] prmNamesAndValues = str!.Split(SeparatorConfig.CII_PARAM_NAMES_DELIM);
			if (prmNamesAndValues.Length != 2)
				return;

			if (!CustomIdentifier.TryParseTypeAndParamNames(prmNamesAndValues[0], out string type, out var paramNames))
				return;

			var instances = prmNamesAndValues[1].Split(SeparatorConfig.CII_INSTANCE_DELIM);
			foreach (var i in instances)
			{
				// Instances that fail to parse are skipped, and a repeated TypeIDKey keeps the
				// first instance.
				var cii = CustomIdentifier.Parse(type, paramNames, i);
				if (cii != null)
					CustomIdentifiers.TryAdd(cii.TypeIDKey, cii);
			}
		}

		#endregion Parsers of SPR data

		/// <summary>
		/// Getting a username by card
		/// </summary>
		/// <param name="facility">Card facility code</param>
		/// <param name="code">Card code</param>
		/// <returns>User</returns>
		public User? GetUserByCard(string facility, string code)
		{
			// Returns null when both values are blank. A null facility matches on code alone; any
			// other facility, including an empty one, must match exactly together with the code.
			// The scan is linear over all users and returns the first match in dictionary
			// enumeration order.
			if (string.IsNullOrWhiteSpace(facility) && string.IsNullOrWhiteSpace(code))
				return null;

			return IntellectUsers.Values
				.FirstOrDefault(user => user.Cards != null
				&& user.Cards.Any(card => facility == null ? card.Code == code : (card.Facility == facility && card.Code == code)));
		}

        /// <summary>
        /// Getting a username by pin code
        /// </summary>
        /// <param name="pinCode">Pin code</param>
        /// <returns>User</returns>
        public User? GetUserByPinCode(string pinCode)
        {
            if (string.IsNullOrWhiteSpace(pinCode))
                return null;
            // Linear scan; if several users share the PIN, dictionary enumeration order decides
            // which one is returned.
            return IntellectUsers.Values
                    .FirstOrDefault(user => user.PinCode == pinCode);
        }

        /// <summary>
        /// Getting a username by card
        /// </summary>
        /// <param name="card">Card</param>
        /// <returns>User</returns>
        public User? GetUserByCard(Card card)
        {
            // Forwards the card's facility and code, so the rules of the string overload apply.
            return GetUserByCard(card.Facility, card.Code);
        }

		/// <summary>
		/// Checking the user access pass
		/// </summary>
		/// <param name="user">User</param>
		/// <param name="accessPointId">Code of the access point</param>
		/// <param name="accessPointType">The type of access point</param>
		/// <param name="checkBlock">Check the blocked status of the user</param>
		/// <param name="checkDates">Check the validity of dates</param>
		/// <param name="apbAreaID">Area ID for APB</param>
		/// <returns>AccessState</returns>
		public AccessState CheckAccessState(User user, string accessPointId, string accessPointType,
													bool checkBlock = true, bool checkDates = false, string apbAreaID = "")
		{
			// Checks run in a fixed order and the first failing one decides the result: access
			// point, blocked flag, start date, expiry, then levels.
			if (string.IsNullOrWhiteSpace(accessPointId) || string.IsNullOrWhiteSpace(accessPointType))
				return AccessState.WrongAccessPoint;

			if (checkBlock && user.IsBlocked)
				return AccessState.UserBlocked;

			if (checkDates && (DateTime.Now < user.Begin))
				return AccessState.DateHasNotCome;

			// An Expired of DateTime.MinValue means no expiry. Both date checks use local
			// DateTime.Now and run only when checkDates is set.
			if (checkDates && user.Expired != DateTime.MinValue && (DateTime.Now > user.Expired))
				return AccessState.CardExpired;

			// Starts as WrongLevel. A user with no levels, only NEVER levels, or no level covering
			// this point gets that state, even when a per-level check reached a more specific
			// reason.
			var state = AccessState.WrongLevel;
			foreach (var level in user.AllLevelList)
			{
				switch (level.Id)
				{
					case NEVER:
						break;
					case ALWAYS:
						state = AccessState.AccessAllowed;
						break;
					default:
						// A level id not in IntellectLevels is ignored. Otherwise the level must
						// list the access point, and the per-level overload, which also resolves
						// the access point's time zone, must allow it.
						if (IntellectLevels.TryGetValue(level.Id, out Level? val))
						{
							if (val.AccessPoints.Any(ap => ap.Id == accessPointId && ap.Type == accessPointType)
								&& CheckAccessState(level, accessPointId, accessPointType) == AccessState.AccessAllowed)
							{
								state = AccessState.AccessAllowed;
							}
						}
						break;
				}
				// Stops at the first level that grants access.
				if (state == AccessState.AccessAllowed)
					break;
			}

			// Antipassback only overrides an allowed result. An APB user whose stored AreaID
			// already equals the requested area is refused, and a blank apbAreaID skips the check.
			if (state == AccessState.AccessAllowed && user.IsApb && !string.IsNullOrWhiteSpace(apbAreaID) && user.AreaID == apbAreaID)
				return AccessState.Antipassback;

			return state;
		}

		/// <summary>
		/// Resolves a level link; an inactive link and an unknown level id both give NotActive.
		/// Unlike the other two time zone checks, UNDEFINED (0) is not treated as NEVER here, so it
		/// is looked up as time zone number 0.
		/// </summary>
		internal AccessState CheckAccessState(string accessPointId, string accessPointType, LevelLink link)
		{
			if (!link.IsActive || !IntellectLevels.TryGetValue(link.Id, out Level? level))
				return AccessState.NotActive;

			var accPoint = level.AccessPoints.FirstOrDefault(p => p.Id == accessPointId && p.Type == accessPointType);
			if (accPoint == null)
				return AccessState.WrongAccessPoint;

			switch (accPoint.TimeZone)
			{
				case NEVER:
					return AccessState.NeverLevel;
				case ALWAYS:
					return AccessState.AccessAllowed;
				default:
					if (IntellectTimeZones.TryGetValue(accPoint.TimeZone, out Timezone? tz)
						&& tz.IsActive)
						return AccessState.AccessAllowed;
					else
						return AccessState.WrongTimezone;
			}
		}
		/// <summary>
		/// Checking the level of access pass
		/// </summary>
		/// <param name="level">Level</param>
		/// <param name="accessPointId">Code of the access point</param>
		/// <param name="accessPointType">The type of access point</param>
		/// <returns>AccessState</returns>
		public AccessState CheckAccessState(Level level, string accessPointId, string accessPointType)
        {

            // Matches the access point on both id and type. NEVER and UNDEFINED give NeverLevel,
            // ALWAYS allows, and any other number must name a known, active time zone.
            var accPoint = level.AccessPoints
                .FirstOrDefault(p => p.Id == accessPointId && p.Type == accessPointType);
            if (accPoint == null)
                return AccessState.WrongAccessPoint;

            switch (accPoint.TimeZone)
            {
                case NEVER:
                case UNDEFINED:
                    return AccessState.NeverLevel;
                case ALWAYS:
                    return AccessState.AccessAllowed;
                default:
                    if (IntellectTimeZones.TryGetValue(accPoint.TimeZone, out Timezone? tz)
                        && tz.IsActive)
                        return AccessState.AccessAllowed;
                    else
                        return AccessState.WrongTimezone;
            }
        }

		internal AccessState CheckAccessState(LevelLink levelLink, string accessPointId, string accessPointType)
		{
			// The level lookup comes before the active flag, so an unknown level id gives
			// WrongAccessPoint even when the link is inactive; the time zone rules after that
			// match the Level overload.
			if (!IntellectLevels.TryGetValue(levelLink.Id, out var level))
                return AccessState.WrongAccessPoint;
			
            if (!levelLink.IsActive)
				return AccessState.NotActive;

			var accPoint = level.AccessPoints.FirstOrDefault(p => p.Id == accessPointId && p.Type == accessPointType);
			if (accPoint == null)
				return AccessState.WrongAccessPoint;

			switch (accPoint.TimeZone)
			{
				case NEVER:
				case UNDEFINED:
					return AccessState.NeverLevel;
				case ALWAYS:
					return AccessState.AccessAllowed;
				default:
					if (!IntellectTimeZones.TryGetValue(accPoint.TimeZone, out Timezone? tz) || !tz.IsActive)
						return AccessState.WrongTimezone;
					else
						return AccessState.AccessAllowed;
			}
		}

		#region Dynamic updates
		/// <summary>
		/// Builds the type|id key used to remove a custom identifier on SETUP_DELCII. Removal only
		/// finds entries whose TypeIDKey has this same shape.
		/// </summary>
		public static readonly string CII_TYPE_ID_FMT = "{0}|{1}";
        
        #endregion Dynamic updates
    }
}
