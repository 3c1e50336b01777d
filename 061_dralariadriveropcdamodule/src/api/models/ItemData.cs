/*
 * Value record for one item reading: its value, timestamp, status and error.
 */
namespace dralaria.driver.opc.da.module.api.models;

using AxxOpcRcw;
using AxxOpcRcw.Misc;

public record struct ItemData
(
    object Value,
    DateTime Timestamp,
    Status Status,
    Error Error
);
