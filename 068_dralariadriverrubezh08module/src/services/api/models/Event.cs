/*
 * Carries an event's id, internal types, type, event and comparison settings, timestamp, and an
 * optional description.
 */
using System;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    #pragma warning disable CA1711

    public readonly record struct Event(string Id, string[] InternalTypes, EventType Type,
        ISettings EventSettings, ISettings CompareSettings, DateTime Timestamp, string Description = "");
}
