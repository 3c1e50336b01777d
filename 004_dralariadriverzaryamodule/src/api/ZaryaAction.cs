/*
 * Value record bundling an action string, two units and its creation time, compared by value
 * across all four fields.
 */
using System;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.api;

public record struct ZaryaAction(
    String                  Action,
	IUnit                   unit,
	IUnit                   KLS,
    DateTimeOffset         ActionIsCreated);
