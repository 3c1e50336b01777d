/*
 * Immutable positional record with value equality, holding an event's Id, Name, Description,
 * timestamp dt and idRefDevice.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.models;

public record InternalEvent(
    string Id,
    string Name,
    string Description,
    DateTime dt,
    string idRefDevice
);
