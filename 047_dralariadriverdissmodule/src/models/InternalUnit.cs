/*
 * Recursive record: each unit holds read-only properties and a collection of child units as
 * devices.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.diss.module.models;

public record InternalUnit(string Name, string Type, IReadOnlyDictionary<string, object> Properties, IReadOnlyCollection<InternalUnit> Devices);
