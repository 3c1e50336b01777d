/*
 * A configuration is a recursive tree: each device carries its own settings and an optional
 * collection of nested devices.
 */
using System.Collections.Generic;

namespace dralaria.driver.punktir_a.module.models;

public record InternalConfiguration(string ConfigurationGuid, string Version,
    IReadOnlyCollection<InternalDevice> Devices);

public record InternalDevice(string InternalType, string Name, IDictionary<string, object> Settings,
    IReadOnlyCollection<InternalDevice> Devices);
