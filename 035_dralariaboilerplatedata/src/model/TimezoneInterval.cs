/*
 * Immutable value type carrying an identifier, name, active days and begin/end times.
 */
using dralaria.boilerplate.data.enumeration;
using System;

namespace dralaria.boilerplate.data.model;

/// <summary>
/// As a record struct, two instances are equal when all five members are equal.
/// </summary>
public record struct TimezoneInterval ( string Uid, string Name, ActiveDay Days, DateTime Begin, DateTime End );
