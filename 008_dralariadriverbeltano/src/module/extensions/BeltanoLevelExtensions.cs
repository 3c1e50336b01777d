/*
 * Declares an internal static class with no members.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.module.extensions;

internal static class BeltanoLevelExtensions
{
}
