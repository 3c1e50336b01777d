/*
 * Pairs an access point with its unit, carried together as one value.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.boilerplate.data.model;

namespace dralaria.driver.elsys.module.api.extensions;

internal readonly record struct CompositeAccessPoint(IUnit AccessPointUnit, AccessPoint AccessPoint);
