/*
 * Immutable, possibly nested configuration node with name, type and free-form settings.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.peridect_plus.module.api.models;

public record PeridectConfig(string Name, string Type, IDictionary<string, object> Settings, IEnumerable<PeridectConfig> Children);
