/*
 * Converts BioStar API records (user groups, access groups with their access levels, and
 * schedules) into the boilerplate Department, Level and Timezone models. BuildDepartmentTree
 * indexes groups by parent id and then converts each root group recursively. ToLevel walks every
 * access level item and resolves each door reference to a device uid through the supplied
 * SupremaDoorAccess list. ToTimezone turns per-day minute segments into intervals whose times sit
 * on the DateTime.MinValue day. Numeric ids that fail to parse give a serial id of 0, and the raw
 * id is kept under "external_id".
 */
using System.Globalization;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api.models.access;
using dralaria.driver.suprema.module.api.models.schedules;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.models;

namespace dralaria.driver.suprema.module.extensions;

static class DataExtensions
{
    public static Department
        ToDepartment(this UserGroup source, IReadOnlyCollection<Department>? children = null)
    {
        Dictionary<string, object> properties = new()
        {
            ["external_id"] = source.Id ?? string.Empty
        };

        // The "parent_external_id" key is added only when the parent id has non-whitespace
        // content, so root groups carry just "external_id".
        if (!string.IsNullOrWhiteSpace(source.Parent_id?.Id))
        {
            properties["parent_external_id"] = source.Parent_id.Id;
        }

        // Persons are always empty here, and a null children argument becomes an empty array.
        return FactoryExtension.CreateDepartment(
            "",
            source.Name ?? "",
            children ?? Array.Empty<Department>(),
            Array.Empty<Person>(),
            properties);
    }

    public static IReadOnlyList<Department>
        BuildDepartmentTree(this IReadOnlyList<UserGroup> groups)
    {
        if (groups.Count == 0)
        {
            return [];
        }

        Dictionary<string, List<UserGroup>> childrenByParentId =
            new Dictionary<string, List<UserGroup>>(StringComparer.Ordinal);

        // Null group ids count as the empty string. This set decides whether a parent is present
        // in the input.
        var groupIds = new HashSet<string>(
            groups.Select(g => g.Id ?? string.Empty),
            StringComparer.Ordinal);

        foreach (UserGroup group in groups)
        {
            var parentId = group.Parent_id?.Id;
            // A group whose parent is not in the input is not attached as a child. For example, if
            // group B names parent A and A is absent, B is skipped here and later picked up as a
            // root.
            if (string.IsNullOrWhiteSpace(parentId) || !groupIds.Contains(parentId))
            {
                continue;
            }

            if (!childrenByParentId.TryGetValue(parentId, out List<UserGroup>? siblings))
            {
                siblings = new List<UserGroup>();
                childrenByParentId[parentId] = siblings;
            }

            siblings.Add(group);
        }

        // This local function recurses through childrenByParentId, so nesting depth equals the
        // depth of the group hierarchy.
        Department ToDepartment(UserGroup group)
        {
            string groupId = group.Id ?? string.Empty;

            // A group with no recorded children gets an empty list, which produces a leaf
            // department.
            Department[] children = (childrenByParentId.GetValueOrDefault(groupId) ??
                                      new List<UserGroup>())
                .Select(ToDepartment)
                .ToArray();

            return group.ToDepartment(children);
        }

        // Roots are the groups with no parent id or whose parent is missing from the input. This
        // uses the same test as the indexing loop, so each such group appears once as a top-level
        // entry.
        return groups
            .Where(g =>
            {
                var parentId = g.Parent_id?.Id;
                return string.IsNullOrWhiteSpace(parentId) || !groupIds.Contains(parentId);
            })
            .Select(ToDepartment)
            .ToArray();
    }


    public static Level
        ToLevel(this BioStarAccessGroup source,
            IReadOnlyList<BioStarAccessLevelDetail> accessLevels,
            IReadOnlyList<SupremaDoorAccess> doors)
    {
        List<AccessPoint> accessPoints = [];
        // The de-duplication key spans all access levels and items. The same door under two
        // different schedules yields two access points, but the same door and schedule pair yields
        // only one.
        HashSet<(string DeviceUid, string TimezoneUid)> seen = [];

        foreach (BioStarAccessLevelDetail accessLevel in accessLevels)
        {
            if (accessLevel.Access_level_items == null)
            {
                continue;
            }

            foreach (BioStarAccessLevelItem item in accessLevel.Access_level_items)
            {
                if (item.Doors == null)
                {
                    continue;
                }

                // An item without a schedule reference falls back to Timezone.Always. Otherwise it
                // gets a stub timezone that has no intervals.
                Timezone schedule = item.Schedule_id?.ToTimezoneStub() ?? Timezone.Always;
                string scheduleUid = schedule.Uid ?? string.Empty;

                foreach (BioStarDoorRef doorRef in item.Doors)
                {
                    // Doors whose id is not numeric, or that match no known door, are dropped.
                    string? deviceUid = resolveDeviceUid(doorRef.Id, doors);
                    if (string.IsNullOrWhiteSpace(deviceUid))
                    {
                        continue;
                    }

                    if (!seen.Add((deviceUid, scheduleUid)))
                    {
                        continue;
                    }

                    accessPoints.Add(FactoryExtension.CreateAccessPoint(
                        deviceUid,
                        doorRef.Name ?? "",
                        schedule,
                        null));
                }
            }
        }

        Int32.TryParse(source.Id, out var serialId);
        return FactoryExtension.CreateLevel(
            "",
            serialId,
            source.Name ?? "",
            accessPoints,
            new Dictionary<string, object>
            {
                ["external_id"] = source.Id ?? ""
            });
    }

    public static Timezone
        ToTimezone(this BioStarScheduleDetail source)
    {
        List<TimezoneInterval> intervals = [];

        if (source.Daily_schedules != null)
        {
            foreach (BioStarDailySchedule daily in source.Daily_schedules)
            {
                ActiveDay days = toActiveDay(daily.Day_index);
                if (days == ActiveDay.Never || daily.Time_segments == null)
                {
                    continue;
                }

                // Segment numbering restarts for each day. For example, schedule "12" with day "1"
                // and two segments gives interval uids "12_1_0" and "12_1_1".
                var segmentIndex = 0;
                foreach (BioStarTimeSegment segment in daily.Time_segments)
                {
                    intervals.Add(new TimezoneInterval(
                        $"{source.Id}_{daily.Day_index}_{segmentIndex}",
                        segmentIndex.ToString(CultureInfo.InvariantCulture),
                        days,
                        toDateTime(segment.Start_time),
                        toDateTime(segment.End_time)));
                    segmentIndex++;
                }
            }
        }

        Int32.TryParse(source.Id, out var serialId);
        return FactoryExtension.CreateTimezone(
            source.Id ?? "",
            serialId,
            source.Name ?? "",
            intervals,
            Array.Empty<TimezoneShiftworkInterval>(),
            new Dictionary<string, object>
            {
                ["external_id"] = source.Id ?? ""
            });
    }


    public static Timezone
        ToTimezoneStub(this BioStarScheduleRef source)
    {
        Int32.TryParse(source.Id, out var serialId);
        return FactoryExtension.CreateTimezone(
            source.Id ?? "",
            serialId,
            source.Name ?? "",
            Array.Empty<TimezoneInterval>(),
            Array.Empty<TimezoneShiftworkInterval>(),
            null);
    }


    public static Timezone
        ToTimezoneStub(this BioStarScheduleListItem source)
    {
        Int32.TryParse(source.Id, out var serialId);
        return FactoryExtension.CreateTimezone(
            source.Id ?? "",
            serialId,
            source.Name ?? "",
            Array.Empty<TimezoneInterval>(),
            Array.Empty<TimezoneShiftworkInterval>(),
            null);
    }

    /// <summary>
    /// Parses the door id as a long and matches it against BioStarId. It returns DeviceIxrarenUid
    /// when that is non-blank and IxrarenUid otherwise.
    /// </summary>
    private static string?
        resolveDeviceUid(string? doorId, IReadOnlyList<SupremaDoorAccess> doors)
    {
        if (!long.TryParse(doorId, out var bioStarId))
        {
            return null;
        }

        SupremaDoorAccess? door = doors.FirstOrDefault(d => d.BioStarId == bioStarId);
        if (door == null)
        {
            return null;
        }

        return String.IsNullOrWhiteSpace(door.DeviceIxrarenUid)
            ? door.IxrarenUid
            : door.DeviceIxrarenUid;
    }

    /// <summary>
    /// Maps day indices 0 to 6 onto Sunday through Saturday. Any other value, or text that does not
    /// parse, gives ActiveDay.Never, which the caller skips.
    /// </summary>
    private static ActiveDay toActiveDay(string? dayIndex)
    {
        if (!int.TryParse(dayIndex, out var index))
        {
            return ActiveDay.Never;
        }

        return index switch
        {
            0 => ActiveDay.Sunday,
            1 => ActiveDay.Monday,
            2 => ActiveDay.Tuesday,
            3 => ActiveDay.Wednesday,
            4 => ActiveDay.Thursday,
            5 => ActiveDay.Friday,
            6 => ActiveDay.Saturday,
            _ => ActiveDay.Never
        };
    }

    /// <summary>
    /// Reads the string as minutes after midnight. For example, "540" becomes 09:00 on the
    /// DateTime.MinValue day, and text that does not parse becomes midnight.
    /// </summary>
    private static DateTime
        toDateTime(string? minutes)
    {
        if (!Int32.TryParse(minutes, out var totalMinutes))
        {
            return DateTime.MinValue;
        }

        return DateTime.MinValue.Date.AddMinutes(totalMinutes);
    }
}
