/*
 * Positional record describing one event by id, name, description, time and access unit.
 */
using System;

namespace dralaria.driver.diss.module.models;

public record InternalEvent(string Id, string Name, string Description, DateTime Time, string AccessUnit);
