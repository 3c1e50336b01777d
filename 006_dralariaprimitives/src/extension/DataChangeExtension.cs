/*
 * Builds momentary data-change events for a unit. The two shorter overloads wrap either nothing or
 * a given dictionary in a new IxrarenSettings and forward to the ISettings overload. That overload
 * stamps the unit's InternalType into the settings and fills the event from the unit plus a fresh
 * Guid.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;
using System.Collections.Generic;

namespace dralaria.primitives.extension;

public static class DataChangeExtension
{
    public static IDataChange<T> CreateDataChange<T>(this IUnit unit, string id, string friendlyName, string desc, T oldElement, T newElement, DateTime wasOccured)
    {
        // Each call builds its own empty settings object, so separate events never share one.
        return unit.CreateDataChange<T>(id, friendlyName, desc, oldElement, newElement, wasOccured, new IxrarenSettings<object>());
    }

    public static IDataChange<T> CreateDataChange<T>(this IUnit unit, string id, string friendlyName, string desc, T oldElement, T newElement, DateTime wasOccured, IDictionary<string, object> settings)
    {
        return unit.CreateDataChange(id, friendlyName, desc, oldElement, newElement, wasOccured, new IxrarenSettings<object>(settings));
    }

    public static IDataChange<T> CreateDataChange<T>(this IUnit unit, string id, string friendlyName, string desc, T oldElement, T newElement, DateTime wasOccured, ISettings settings)
    {
        // This writes into the settings object passed in and overwrites any earlier
        // INTERNAL_TYPE entry, so the caller's ISettings is changed too.
        settings.Set(EventExtension.INTERNAL_TYPE, unit.InternalType);
        // wasOccured is the caller's event time, while DateTime.Now records the local creation
        // time separately.
        return new IxrarenDataChange<T>(unit.Uid, unit.InternalType, unit.Name, id, friendlyName, desc, wasOccured, DateTime.Now, settings, Guid.NewGuid(), oldElement, newElement, EventType.Momentary);
    }
}
