/*
 * Holds one item reading: a nullable value, its timestamp, status and error.
 */
using System;
using AxxOpcRcw;

namespace dralaria.driver.opc.da.module.api.model;

public record struct ItemData(object? Value, DateTime Timestamp, Misc.Status Status, Misc.Error Error);
