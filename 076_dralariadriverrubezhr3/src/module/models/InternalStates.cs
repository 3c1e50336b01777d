/*
 * Wraps an ordered, read-only list of states in one value type.
 */
using System.Collections.Generic;

namespace dralaria.driver.rubezh_r3.module.models;

public record struct InternalStates(
    IReadOnlyList<InternalState> States
);
