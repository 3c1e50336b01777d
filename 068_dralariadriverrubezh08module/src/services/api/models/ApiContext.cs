/*
 * Immutable value carrying a device Guid; equality compares DeviceId.
 */
using System;

namespace dralaria.driver.rubezh_08.module.services.api.models;

public readonly record struct ApiContext(Guid DeviceId) {
}
