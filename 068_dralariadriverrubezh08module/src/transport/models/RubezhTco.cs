/*
 * Holds the configuration of a control device, read from a byte array at fixed offsets in the
 * protected constructor. Serialization is left to derived types through the abstract GetRaw. Two
 * text fields come from RubezhBitConverter.ToName and three 16-bit values from
 * RubezhBitConverter.ToUInt16, and the rest are single bytes. ToString and PrintMembers produce a
 * record-style text that derived records extend by overriding PrintMembers.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Конфигурация контрольно-индуцирующего устройства
/// </summary>
public abstract record RubezhTco
{
    /// <summary>
    /// Сериализированные данные
    /// </summary>
    public abstract IReadOnlyCollection<byte> GetRaw();

    /// <summary>
    /// Серийный номер
    /// </summary>
    public required ushort Serial { get; init; }

    /// <summary>
    /// Идентификатор
    /// </summary>
    public required ushort Id { get; init; }

    /// <summary>
    /// Изделие контроля
    /// </summary>
    public required byte Type { get; init; }

    /// <summary>
    /// Наименование объекта
    /// </summary>
    public required string Name { get; init; } = "";

    /// <summary>
    /// Способ определения имени прибора в пассивном режиме
    /// </summary>
    public required byte NamePtr { get; init; }

    /// <summary>
    /// Флаги
    /// </summary>
    public required byte Flags { get; init; }

    /// <summary>
    /// Наименование номера зоны
    /// </summary>
    public required string RltZoneName { get; init; } = "";

    /// <summary>
    /// Группа прибора
    /// </summary>
    public required byte Group { get; init; }

    /// <summary>
    /// Тип длинного идентификатора
    /// </summary>
    public required byte HidType { get; init; }

    /// <summary>
    /// Длинный идентификатор
    /// </summary>
    public required ushort HidSerial { get; init; }

    /// <summary>
    /// Аппаратный элемент прибора
    /// </summary>
    public required byte HwElement { get; init; }

    /// <summary>
    /// Время самовозврата тревоги от прибора
    /// </summary>
    public required byte AutoResetTime { get; init; }

    /// <inheritdoc cref="RubezhTco" />
    public RubezhTco() { }

    /// <inheritdoc cref="RubezhTco" />
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected RubezhTco(byte[] data)
    {
        // Because the constructor carries SetsRequiredMembers, a derived constructor that chains
        // here need not set the required properties again in an initializer, and all twelve are
        // assigned below. There is no length check, so data must hold at least 36 bytes or the
        // access at offset 35 throws IndexOutOfRangeException.
        Serial = RubezhBitConverter.ToUInt16(data, 0);
        Id = RubezhBitConverter.ToUInt16(data, 2);
        Type = data[4];
        // Name starts at offset 5 and the next field is read at offset 9. Likewise, RltZoneName
        // starts at 11 and is followed by Group at 15.
        Name = RubezhBitConverter.ToName(data, 5);
        NamePtr = data[9];
        Flags = data[10];
        RltZoneName = RubezhBitConverter.ToName(data, 11);
        Group = data[15];
        HidType = data[16];
        HidSerial = RubezhBitConverter.ToUInt16(data, 17);
        HwElement = data[19];
        // AutoResetTime sits at offset 35, and bytes 20 through 34 are not read by this
        // constructor.
        AutoResetTime = data[35];
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("RubezhTco");
        builder.Append(" { ");
        // Because PrintMembers always returns true here, a space is always added before the
        // closing brace.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected virtual bool PrintMembers(StringBuilder builder)
    {
        // This throws InsufficientExecutionStackException instead of overflowing the stack when
        // too little stack remains.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append(nameof(Serial));
        builder.Append(" = ");
        builder.Append(Serial.ToString());
        builder.Append(", ");
        builder.Append(nameof(Id));
        builder.Append(" = ");
        builder.Append(Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(Type));
        builder.Append(" = ");
        builder.Append(Type.ToString());
        builder.Append(", ");
        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append(Name);
        builder.Append(", ");
        builder.Append(nameof(NamePtr));
        builder.Append(" = ");
        builder.Append(NamePtr.ToString());
        builder.Append(", ");
        builder.Append(nameof(Flags));
        builder.Append(" = ");
        builder.Append(Flags.ToString());
        builder.Append(", ");
        builder.Append(nameof(RltZoneName));
        builder.Append(" = ");
        builder.Append(RltZoneName);
        builder.Append(", ");
        builder.Append(nameof(Group));
        builder.Append(" = ");
        builder.Append(Group.ToString());
        builder.Append(", ");
        builder.Append(nameof(HidType));
        builder.Append(" = ");
        builder.Append(HidType.ToString());
        builder.Append(", ");
        builder.Append(nameof(HidSerial));
        builder.Append(" = ");
        builder.Append(HidSerial.ToString());
        builder.Append(", ");
        builder.Append(nameof(HwElement));
        builder.Append(" = ");
        builder.Append(HwElement.ToString());
        builder.Append(", ");
        builder.Append(nameof(AutoResetTime));
        builder.Append(" = ");
        builder.Append(AutoResetTime.ToString());
        // Returning true tells derived PrintMembers overrides that members were written, so they
        // put a comma before their own.
        return true;
    }
}
