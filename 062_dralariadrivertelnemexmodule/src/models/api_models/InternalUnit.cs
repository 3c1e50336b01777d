/*
 * Immutable value record holding a unit's id, type and name.
 */
using System;

namespace dralaria.driver.telnemex.module.models.api_models
{
    public record struct InternalUnit(string Id, string Type, string Name);
}
