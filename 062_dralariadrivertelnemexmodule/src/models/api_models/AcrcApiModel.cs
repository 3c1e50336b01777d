/*
 * Immutable value record holding an id, a model string and a time.
 */
using System;

namespace dralaria.driver.telnemex.module.models.api_models
{
    public record struct AcrcApiModel(string Id, string Model, DateTime Time);
}
