/*
 * Converts service person, access level and time window records into domain Person, Level and
 * Timezone objects. Each conversion also reads inputs from the ResolutionContext items, and the
 * caller must put them there before mapping: levels, key and identifiers for a person, and root,
 * entrypoints and timezones for a level. Level conversion calls the time window conversion for
 * each of its items, so one context serves both.
 */
using System.Collections.Immutable;
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.utils;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.bolid.module.map;

public class DataConverter : ITypeConverter<TPersonData, Person>,
                              ITypeConverter<TAccessLevel, Level>,
                              ITypeConverter<TTimeWindow, Timezone>
{
    #region Implementation of ITypeConverter

    public Person Convert(TPersonData source, Person destination, ResolutionContext context)
    {
        // levels must be an IEnumerable<Level> and identifiers an IEnumerable<IIdentifier>. key
        // must be present but may hold any object, even null. A missing or wrongly typed item
        // throws CoreException with IncorrectData.
        if (!context.Items.TryGetValue("levels", out var levelsObj) || levelsObj is not IEnumerable<Level> levels) throw new CoreException("Time zones are required", CoreError.IncorrectData);
        if (!context.Items.TryGetValue("key", out var keyObj)) throw new CoreException("Key is required", CoreError.IncorrectData);
        if (!context.Items.TryGetValue("identifiers", out var identifiersObj) || identifiersObj is not IEnumerable<IIdentifier> identifiers) throw new CoreException("Identifiers are required", CoreError.IncorrectData);

        // The source id and status are kept as additional parameters. guid is added only when a
        // non-empty string is supplied.
        var atr = new Dictionary<string, object>
        {
            { "external_id", source.Id },
            { "bolid_person_status", source.Status }
        };
        if (context.Items.TryGetValue("guid", out var guidObj) && guidObj is string strGuid && !string.IsNullOrEmpty(strGuid))
        {
            atr.Add("guid", strGuid);
        }
        bool isBlocked = false;
        DateTime? startDate = null;
        DateTime? endDate = null;
        // Only a TKeyData key sets the blocked flag and the validity dates. Any other key object,
        // null included, leaves the person unblocked with no start or end date.
        switch (keyObj)
        {
            case TKeyData keyData:
                isBlocked = keyData.IsBlocked;
                startDate = keyData.StartDate;
                endDate = keyData.EndDate;
                break;
        }
        // Uid comes from the tab number and the third Properties flag is always false. Levels and
        // identifiers are copied into immutable arrays in the order given.
        return new Person(
            Uid: source.TabNum,
            SerialId: default,
            Bio: new Bio(Name: source.FirstName,
                           Surname: source.LastName,
                           Patronymic: source.MiddleName),
            Properties: new Properties(
                isBlocked,
                source.IsVisitor(),
                false,
                startDate,
                endDate),
            AccessData: new AccessData(
                levels: levels.ToImmutableArray(),
                identifiers: identifiers.ToImmutableArray()),
            Department: new Department(),
            AdditionalParams: atr,
            Vehicles: []);
    }

    public Level Convert(TAccessLevel source, Level destination, ResolutionContext context)
    {
        // Ids 1 and 2 return the predefined Nowhere and Everywhere levels before any context item
        // is checked, so these two need no root, entry points or time zones.
        if(source.Id == 1) return Level.Nowhere;
        if(source.Id == 2) return Level.Everywhere;

        if (!context.Items.TryGetValue("root", out var rootObj) || rootObj is not IUnit root) throw new CoreException("Root is required", CoreError.IncorrectData);
        if (!context.Items.TryGetValue("entrypoints", out var entryPointsObj) || entryPointsObj is not IEnumerable<TEntryPoint> entryPoints) throw new CoreException("Entry points are required", CoreError.IncorrectData);
        if (!context.Items.TryGetValue("timezones", out var timeObj) || timeObj is not IEnumerable<TTimeWindow> timeWindows) throw new CoreException("Time zones are required", CoreError.IncorrectData);

        // Only access points returned by the root's GetChildren are checked against readers.
        var doors = root.GetChildren().OfType<IAccessPoint>();
        // Each level item is paired, by id, with its entry point (ItemId) and its window
        // (TimeWindowId), and an item missing either one is dropped. The access point uid is that
        // of the reader node GetNode finds, whose door has the entry point's BolidId and holds
        // that reader, or an empty string if none is found. The window goes through the Timezone
        // overload.
        var accessPoints = source.Items
            .Select(x => (entryPoints.FirstOrDefault(e => e.Id == x.ItemId), timeWindows.FirstOrDefault(t => t.Id == x.TimeWindowId)))
            .Where(x => x is { Item1: not null, Item2: not null })
            .Select(x => FactoryExtension.CreateAccessPoint(root.GetNode(node => 
                    node is IReader reader &&
                           doors.FirstOrDefault(d => d.BolidId == x.Item1.Id && d.HasReader(reader)) != null)?.Uid ?? "",
                           x.Item1.Name,
                           Convert(x.Item2, null!, context)));
        // The lazy query runs here when it is spread into the array. The level gets an empty
        // string and 0 for its first two arguments, and the source name.
        return FactoryExtension.CreateLevel(string.Empty, 0, source.Name, [.. accessPoints]);
    }

    public Timezone Convert(TTimeWindow source, Timezone destination, ResolutionContext context)
    {
        // Window id 1 returns the predefined Always time zone and ignores its intervals.
        if(source.Id == 1) return Timezone.Always;
        var intervals = source.TimeIntervals.Select(x =>
        {
            // Each Days entry is a flag by index, and true at index i sets bit i. For example, the
            // flags true, false, true give 1 | 4 = 5, which is cast to ActiveDay.
            var days = x.Days.Select((c, i) => (c, i))
                        .Aggregate(0, (d, y) => y.c ? d | (1 << y.i) : d);

            return new TimezoneInterval(string.Empty, string.Empty, (ActiveDay)days, x.StartTime, x.EndTime);
        }).ToImmutableArray();
        // The window's id is its external id, so the time zone that a level's access point names
        // is the one imported from the same window.
        return FactoryExtension.CreateTimezone(string.Empty, 0, source.Name, intervals, [],
            new Dictionary<string, object> { { "external_id", source.Id } });
    }

    #endregion
}
