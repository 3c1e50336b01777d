/*
 * Value record holding a MAC string, a version string and a time of day.
 */
using System;

namespace dralaria.driver.peridect_plus.module.api.models;

public record struct SystemInfo(string Mac, string Version, TimeOnly Time);
