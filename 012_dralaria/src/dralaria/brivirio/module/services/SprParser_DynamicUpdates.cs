/*
 * Applies single-object update messages to the collections filled by the full configuration parse
 * and reports each change through events. OnDynamic dispatches on the message action, parses the
 * object or reads its key, reads the previous entry, then stores the new one or removes it. It
 * passes old and new values to onNeedDynamicEvent, which picks the event by runtime type. Custom
 * identifier messages go through processCIIDynamicMessage in the same read-previous, store, notify
 * order. The same class also keeps the ACR lookup table and offers linear searches by name and by
 * external id.
 */
#nullable enable
using DRAREREX.Misc;
using dralaria.brivirio.module.services.models;
using dralaria.brivirio.module.services.parsers;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.brivirio.module.services
{
    
    
    public partial class SprParser
	{
        /// <summary>
        /// Routes by the runtime type of whichever argument is non-null, so a removal passing (old,
        /// null) still reaches the right event. Nothing is raised when both are null or no handler
        /// is attached. Types are tested in the order shown, and only the first match fires.
        /// </summary>
        private void onNeedDynamicEvent<T>(T? objOld, T? objNew, bool isRemoving = false)
        {
			if (objOld == null && objNew == null)
				return;

			if (objOld is User || objNew is User)
			{
				if (OnUserDynamic != null)
					OnUserDynamic(this, new DynamicArgs<User>(objOld as User, objNew as User));
			}
			else if (objOld is Timezone || objNew is Timezone)
			{
				if (OnTimeZoneDynamic != null)
					OnTimeZoneDynamic(this, new DynamicArgs<Timezone>(objOld as Timezone, objNew as Timezone));
			}
			else if (objOld is Level || objNew is Level)
			{
				if (OnLevelDynamic != null)
					OnLevelDynamic(this, new DynamicArgs<Level>(objOld as Level, objNew as Level));
			}
			else if (objOld is List<DateTime> || objNew is List<DateTime>)
			{
				if (OnHolidaysDynamic != null)
					OnHolidaysDynamic(this, new DynamicArgs<List<DateTime>>(objOld as List<DateTime>, objNew as List<DateTime>));
			}
			else if (objOld is Department || objNew is Department)
			{
				if (OnDepartmentDynamic != null)
					OnDepartmentDynamic(this, new DynamicArgs<Department>(objOld as Department, objNew as Department));
			}
			else if (objOld is CustomIdentifier || objNew is CustomIdentifier)
			{
				if (OnIdentifierDynamic != null)
					OnIdentifierDynamic(this, new DynamicArgs<CustomIdentifier>(objOld as CustomIdentifier, objNew as CustomIdentifier));
			}
		}
		/// <summary>
		/// Adding an existing (coreId, coreType) pair overwrites its uid; deleting a missing pair
		/// does nothing.
		/// </summary>
		public void AddACR(string uid, string coreId, string coreType) => _acr[(coreId, coreType)] = uid;
		public void DeleteACR(string coreId, string coreType) => _acr.Remove((coreId, coreType), out _);
        /// <summary>
        /// Throws KeyNotFoundException when the pair is absent; IsExistedACR tests for it first.
        /// </summary>
        public string GetACR(string coreId, string coreType) => _acr[(coreId, coreType)];
        /// <summary>
        /// Reverse lookup that scans every entry. When no entry has this uid, the default pair with
        /// both parts null is returned; when several pairs share the uid, enumeration order decides
        /// which one comes back.
        /// </summary>
        public (string coreId, string coreType) GetACR(string uid) => _acr.FirstOrDefault(x => x.Value == uid).Key!;
        public bool IsExistedACR(string coreId, string coreType) => _acr.ContainsKey((coreId, coreType));

        /// <summary>
        /// Name lookups here are linear and return the first exact match, case included.
        /// </summary>
        public Department? GetDepartmentByName(string name)
        {
            return IntellectDepartments.Values.FirstOrDefault(x => x.Name == name);
        }

		public User? GetUserByGuid(string guid)
		{
			// Matches the extended parameter "guid" exactly; users without that parameter never
			// match.
			return IntellectUsers.Values.FirstOrDefault(x => x.ExtendedParams.TryGetValue("guid", out string? val) && val.Equals(guid));
		}

		public Level? GetLevelByName(string name)
        {
            return IntellectLevels.Values.FirstOrDefault(x => x.Name == name);
        }

        public Timezone? GetTimezoneByName(string name)
        {
            return IntellectTimeZones.Values.FirstOrDefault(x => x.Name == name);
        }

		public Timezone? GetTimezoneByExternal(string uid, string externalId)
		{
			// A match needs both the "external_id" and the "dralaria_source" parameters, so the
			// same external id coming from different sources stays distinct.
			return IntellectTimeZones.Values.FirstOrDefault(x => x.ExtendedParams.TryGetValue("external_id", out string?  extId) && extId == externalId && x.ExtendedParams.TryGetValue("dralaria_source", out string? ixnezo) && uid == ixnezo );
		}

		public Department? GetDepartmentByExternal(string uid, string externalId)
		{
			// Department version of the external lookup, with the same two-parameter match and
			// first-found result.
			return IntellectDepartments.Values.FirstOrDefault(x => x.ExtendedParams.TryGetValue("external_id", out string? extId) && extId == externalId && x.ExtendedParams.TryGetValue("dralaria_source", out string? ixnezo) && uid == ixnezo);
		}

		public Level? GetLevelByExternal(string uid, string externalId)
		{
			// Level version of the external lookup; the first match in enumeration order is
			// returned.
			return IntellectLevels.Values.FirstOrDefault(x => x.ExtendedParams.TryGetValue("external_id", out string? extId) && extId == externalId && x.ExtendedParams.TryGetValue("dralaria_source", out string? ixnezo) && uid == ixnezo);
		}

		public User? GetPersonByExternal(string uid,  string externalId)
		{
			// User version of the external lookup, searching IntellectUsers.
			return IntellectUsers.Values.FirstOrDefault(x => x.ExtendedParams.TryGetValue("external_id", out string? extId) && extId == externalId && x.ExtendedParams.TryGetValue("dralaria_source", out string? ixnezo) && uid == ixnezo);
		}

		/// <summary>
		/// Removal builds its key from objtype and objid with CII_TYPE_ID_FMT. An update needs a
		/// prefix parameter whose type equals objtype, and any other message is ignored without
		/// error.
		/// </summary>
		private void processCIIDynamicMessage(Msg message, bool remove)
		{
			string? objType = message.GetParam("objtype");
			string? objId = message.GetParam("objid");

			if (string.IsNullOrWhiteSpace(objType) || string.IsNullOrWhiteSpace(objId))
				return;

			if (remove)
			{
				if (CustomIdentifiers.TryRemove(string.Format(CII_TYPE_ID_FMT, objType, objId), out var removed))
					onNeedDynamicEvent(removed, (CustomIdentifier?)null);

				return;
			}

			if (!CustomIdentifier.TryParseTypeAndParamNames(message.GetParam("prefix"), out string type, out var paramNames))
				return;

			if (type != objType)
				return;

			var cii = CustomIdentifier.Parse(message, paramNames);
			if (cii != null)
			{
				// The previous entry, or null when the key is new, is read before the overwrite so
				// that the event carries both old and new values.
				CustomIdentifiers.TryGetValue(cii.TypeIDKey, out var func);
				CustomIdentifiers[cii.TypeIDKey] = cii;
				onNeedDynamicEvent(func, cii);
			}
		}

		/// <summary>
		/// Returns null for every action, known or unknown, except two: a SETUP_DELPERSON without
		/// core_reassign, and a department update that fails to parse.
		/// </summary>
		public Msg? OnDynamic(Msg message)
        {
			
            switch (message.Action)
            {
                // Update level
                case "SETUP_LEVEL":
                    // A level that fails to parse is ignored; otherwise it replaces any level with
                    // the same number.
                    Level? level = LevelParser.Parse(message, new ParserConfiguration(SeparatorCfg, _extLevelParams));
                    if (level != null)
                    {
						IntellectLevels.TryGetValue(level.Number, out Level? oldLevel);
						IntellectLevels[level.Number] = level;
                        onNeedDynamicEvent(oldLevel, level);
					}
                    break;
                // Delete level
                case "SETUP_DELLEVEL":
                    // Delete keys come from integer parameters; an unknown number removes nothing
                    // and raises no event.
                    if (IntellectLevels.TryRemove(message.GetParamAsInt32("level"), out Level? removedLevel))
						onNeedDynamicEvent(removedLevel, (Level?)null);
					break;
                // Update person
                case "SETUP_PERSON":
                    // The parse result is stored under user.Id, replacing any earlier user with
                    // that id; the delegate from InitCardTransform reaches UserParser here.
                    User user = UserParser.Parse(ref message, _cardTransformFunc, new ParserConfiguration<UserDataInfo>(UserDataInfo, SeparatorCfg, _extUserParams));
                    IntellectUsers.TryGetValue(user.Id, out var oldUser);
					IntellectUsers[user.Id] = user;
                    onNeedDynamicEvent(oldUser, user);
					break;
                // Delete person
                case "SETUP_DELPERSON":
                    // A core_reassign of 0 removes the user at once, and any other value leaves
                    // the user in place. Without the parameter nothing is removed; a reply asking
                    // IS_USER_REMOVED for person_id, read as an integer, is returned instead, and
                    // the USER_REMOVED case removes by person_id.
                    if (message.ContainsParam("core_reassign"))
                    {
                        if (message.GetParamAsInt32("core_reassign") == 0
                            && IntellectUsers.TryRemove(message.GetParam("person_id"), out var removedUser))
							onNeedDynamicEvent(removedUser, (User?)null);
					}
                    else
                    {
                        return new Msg(message.SourceType, message.SourceId, "IS_USER_REMOVED", $"person_id<{message.GetParamAsInt32("person_id")}>");
					}
                    break;
                case "USER_REMOVED":
                    string person_id = message.GetParam("person_id");
					if (IntellectUsers.TryRemove(person_id, out var remUser))
						onNeedDynamicEvent(remUser, (User?)null);
					break;
                // Update timezone
                case "SETUP_TIMEZONE":
                    Timezone timeZone = TimeZoneParser.Parse(message, new ParserConfiguration(SeparatorCfg, _extTimeZoneParams));
					IntellectTimeZones.TryGetValue(timeZone.Number, out Timezone? oldTimezone);
					IntellectTimeZones[timeZone.Number]=timeZone;
					onNeedDynamicEvent(oldTimezone, timeZone);
					break;
                // Delete timezone
                case "SETUP_DELTIMEZONE":
                    if (IntellectTimeZones.TryRemove(message.GetParamAsInt32("time_zone"), out Timezone? removedTimezone))
						onNeedDynamicEvent(removedTimezone, (Timezone?)null);
					break;
                // Update holidays
                case "SETUP_HOLIDAY":
					// The whole list is replaced by a new one built from the day parameters, and
					// the old list reference is passed as the previous value.
					List<DateTime> oldHolidays = IntellectHolidays;
					IntellectHolidays=parseHolidays(message);
					onNeedDynamicEvent(oldHolidays, IntellectHolidays);
					break;
                // Change person area
                case "PERSON_CHANGE_AREA":
                    string id = message.GetParam("person_id");
					// An unknown person id is ignored. Otherwise the user is replaced by a `with`
					// copy carrying the new area, which the antipassback check in CheckAccessState
					// compares against. This raises OnUserAreaIDChanged with the stored copy and
					// the old area, not OnUserDynamic.
					if (IntellectUsers.TryGetValue(id, out var usr))
                    {
						var oldAreaId = usr.AreaID;
						IntellectUsers[id] = usr with {AreaID=message.GetParam("area_id")};

						OnUserAreaIDChanged?.Invoke(this, new ChangeAreaIDArgs(IntellectUsers[id], oldAreaId));
					}
                    break;
                // Update department
                case "SETUP_DEPARTMENT":
                    Department? department = DepartmentParser.Parse(message, new ParserConfiguration(SeparatorCfg, _extDepParams));
                    // A failed department parse logs a critical entry and returns a non-null
                    // message, leaving every collection unchanged.
                    if (department == null)
                    {
                        _logger.LogCritical("Department update has errors");
						return new Msg("");
                    }
                    IntellectDepartments.TryGetValue(department.Id, out Department? oldDepartment);
					IntellectDepartments[department.Id] = department;
					onNeedDynamicEvent(oldDepartment, department);
					break;
                // Delete department
                case "SETUP_DELDEPARTMENT":
                    if (IntellectDepartments.TryRemove(message.GetParamAsInt32("department"), out Department? removedDepartment))
						onNeedDynamicEvent(removedDepartment, (Department?)null);
					break;

				case "SETUP_CII":
					processCIIDynamicMessage(message, remove: false);
					break;

				case "SETUP_DELCII":
					processCIIDynamicMessage(message, remove: true);
					break;
			}
			return null;
        }
    }
}
