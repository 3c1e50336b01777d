/*
 * Immutable value carrying a unit, its optional previous unit, its DTO and a cache flag.
 */
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;

namespace dralaria.lib.driver.extension;

internal readonly record struct TreeUpdate(bool IsCached, string Uid, string Owner, IUnit Unit, IUnit? OldUnit, Unit UnitDto);
