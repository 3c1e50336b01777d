/*
 * Carries one RubezhEvent together with a ushort LastIndex in an immutable value-type record.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

#pragma warning disable CA1815

#pragma warning disable CA2225

public readonly record struct RubezhEvents(ushort LastIndex, RubezhEvent Event);
