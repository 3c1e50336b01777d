/*
 * Converts boilerplate Timezone and Level models into BioStar schedule and access-level create
 * requests. Timezones become CreateScheduleInput, with interval day flags expanded into per-day
 * lists of minute segments. Levels become CreateAccessLevelInput, with door BioStar ids grouped
 * under the schedule id that each access point's timezone resolves to. Schedule ids come from the
 * scheduleIds map keyed by ACS map key, so schedules need to be in that map before levels are
 * converted. Otherwise their access points are dropped. Object names get a "_mapKey" suffix, and
 * the base name is cut to fit the length limit.
 */
using System.Globalization;
using dralaria.boilerplate.common.extension;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api.models.access;
using dralaria.driver.suprema.module.api.models.schedules;
using dralaria.driver.suprema.module.models;
using dralaria.driver.suprema.module.consts;

namespace dralaria.driver.suprema.module.extensions;

/// <summary>
/// BioStar conversions: <see cref="Timezone"/> → schedule API, <see cref="Level"/> → access-level API.
/// </summary>
static class DataWriteExtensions
{
    /// <summary>
    /// Any one condition is enough, so every timezone without intervals counts as "always",
    /// whatever its serial id or uid.
    /// </summary>
    internal static bool
        IsAlwaysTimezone(this Timezone timezone)
    {
        return timezone.SerialId == -1
               || String.Equals(timezone.Uid, "always", StringComparison.OrdinalIgnoreCase)
               || timezone.Intervals.Count == 0;
    }

    /// <summary>
    /// The base name is trimmed before it is cut. For example, with base "Front Door", mapKey "abc"
    /// and maxLength 10, the suffix is "_abc" (4 characters), which leaves 6 for the name and gives
    /// "Front _abc". Math.Max keeps at least one name character, so a suffix longer than maxLength
    /// makes the result exceed the limit.
    /// </summary>
    internal static string
        CreateBioStarObjectName(this string? baseName, string mapKey, int maxLength = ApiConsts.BIOSTAR_NAME_MAX_LENGTH)
    {
        var name = string.IsNullOrWhiteSpace(baseName) ? mapKey : baseName.Trim();
        var suffix = $"_{mapKey}";
        
        var maxNameLength = Math.Max(1, maxLength - suffix.Length);
        if (name.Length > maxNameLength)
        {
            name = name[..maxNameLength];
        }

        return name + suffix;
    }

    internal static CreateScheduleInput
        ToCreateScheduleInput(this Timezone timezone, string mapKey)
    {
        return new CreateScheduleInput
        {
            Name = CreateBioStarObjectName(timezone.Name, mapKey),
            Description = string.Empty,
            Daily_schedules = timezone.ToDailySchedules()
        };
    }

    internal static ICollection<BioStarDailySchedule>
        ToDailySchedules(this Timezone timezone)
    {
        // Keys are day indices 0 to 6. Several intervals that cover the same day add segments in
        // the order the intervals appear.
        Dictionary<int, List<BioStarTimeSegment>> byDay = new();

        foreach (TimezoneInterval interval in timezone.Intervals)
        {
            foreach (int dayIndex in expandDayIndices(interval.Days))
            {
                if (!byDay.TryGetValue(dayIndex, out List<BioStarTimeSegment>? segments))
                {
                    byDay[dayIndex] = segments = [];
                }

                segments.Add(new BioStarTimeSegment
                {
                    Start_time = toMinutesString(interval.Begin),
                    End_time = toMinutesString(interval.End)
                });
            }
        }

        // When no interval has any day flag, the result is a single full Sunday segment, from
        // minute 0 to minute 1439.
        if (byDay.Count == 0)
        {
            return
            [
                new BioStarDailySchedule
                {
                    Day_index = "0",
                    Time_segments =
                    [
                        new BioStarTimeSegment
                        {
                            Start_time = "0",
                            End_time = "1439"
                        }
                    ]
                }
            ];
        }

        return byDay
            .OrderBy(x => x.Key)
            .Select(x => new BioStarDailySchedule
            {
                Day_index = x.Key.ToString(CultureInfo.InvariantCulture),
                Time_segments = x.Value
            })
            .ToList();
    }

    internal static CreateAccessLevelInput
        ToCreateAccessLevelInput(
            this Level level,
            string mapKey,
            IReadOnlyList<SupremaDoorAccess> doors,
            IReadOnlyDictionary<string, string> scheduleIds)
        
    {
        // The sets collapse the same door reached through several access points with the same
        // schedule.
        Dictionary<string, HashSet<long>> doorsBySchedule = new();

        foreach (AccessPoint accessPoint in level.AccessPoints)
        {
            foreach (SupremaDoorAccess door in doors.Where(d =>
                         d.MatchesAccessPointUid(accessPoint.Uid)))
            {
                // Doors without a positive BioStar id cannot be referenced and are skipped.
                if (door.BioStarId <= 0)
                {
                    continue;
                }

                // When the timezone has no resolvable schedule id, the door is left out of the
                // level entirely.
                string? scheduleId = resolveScheduleId(accessPoint.Timezone, scheduleIds);
                if (String.IsNullOrWhiteSpace(scheduleId))
                {
                    continue;
                }

                if (!doorsBySchedule.TryGetValue(scheduleId, out HashSet<long>? doorIds))
                {
                    doorsBySchedule[scheduleId] = doorIds = [];
                }

                doorIds.Add(door.BioStarId);
            }
        }

        // One access level item is produced per distinct schedule id.
        return new CreateAccessLevelInput
        {
            Name = CreateBioStarObjectName(level.Name, mapKey),
            Description = string.Empty,
            Access_level_items = doorsBySchedule
                .Select(x => new CreateAccessLevelItemInput
                {
                    Doors = x.Value.Select(id => new CreateDoorIdRef
                    {
                        Id = id.ToString(CultureInfo.InvariantCulture)
                    }).ToList(),
                    Schedule_id = new CreateScheduleIdRef
                    {
                        Id = x.Key
                    }
                })
                .ToList()
        };
    }

    private static string? resolveScheduleId(Timezone timezone,
        IReadOnlyDictionary<string, string> scheduleIds)
    {
        // Always-timezones map to the fixed schedule id "1" without consulting scheduleIds.
        if (timezone.IsAlwaysTimezone())
        {
            return "1";
        }

        string? mapKey = AcsMapExtensions.GetAcsMapKey(timezone);
        if (mapKey != null && scheduleIds.TryGetValue(mapKey, out var scheduleId))
        {
            return scheduleId;
        }

        return null;
    }

    /// <summary>
    /// Inverse of the day mapping used when reading: Sunday is 0 and Saturday is 6. Indices are
    /// yielded in ascending order.
    /// </summary>
    private static IEnumerable<int>
        expandDayIndices(ActiveDay days)
    {
        if (days.HasFlag(ActiveDay.Sunday))
        {
            yield return 0;
        }

        if (days.HasFlag(ActiveDay.Monday))
        {
            yield return 1;
        }

        if (days.HasFlag(ActiveDay.Tuesday))
        {
            yield return 2;
        }

        if (days.HasFlag(ActiveDay.Wednesday))
        {
            yield return 3;
        }

        if (days.HasFlag(ActiveDay.Thursday))
        {
            yield return 4;
        }

        if (days.HasFlag(ActiveDay.Friday))
        {
            yield return 5;
        }

        if (days.HasFlag(ActiveDay.Saturday))
        {
            yield return 6;
        }
    }


    /// <summary>
    /// Only the time of day counts, truncated to whole minutes. For example, 09:30:45 becomes
    /// "570".
    /// </summary>
    private static string
        toMinutesString(DateTime value)
    {
        return ((int)value.TimeOfDay.TotalMinutes)
            .ToString(CultureInfo.InvariantCulture);
    }
}
