/*
 * Maps OPC read results and value data into item data, copying the error and the value from each
 * source.
 */
using System;
using AutoMapper;
using AxxOpcRcw.Misc;
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.map;

/// <summary>
/// Read results bring no timestamp or status, so the local clock time is stamped and status is set
/// to null. Value data keeps its own timestamp and status.
/// </summary>
internal sealed class ValueDataConverter
    : ITypeConverter<ReadResult, ItemData>,
        ITypeConverter<ValueData, ItemData>
{
    /// <inheritdoc />
    public ItemData Convert(ReadResult source, ItemData destination, ResolutionContext context) =>
        new()
        {
            Error = source.Error,
            Value = source.Value,
            Timestamp = DateTime.Now,
            Status = null,
        };

    /// <inheritdoc />
    public ItemData Convert(ValueData source, ItemData destination, ResolutionContext context) =>
        new()
        {
            Error = source.Error,
            Value = source.Value,
            Timestamp = source.Timestamp,
            Status = source.Status,
        };
}
