/*
 * Bundles a device Guid with its connection settings as one value.
 */
namespace dralaria.driver.bolid.module.api.models;

using System;

public record struct ApiContext(Guid DeviceId, ConnectionSettings ConnectionSettings);
