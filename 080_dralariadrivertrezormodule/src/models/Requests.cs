using System.Collections;
using dralaria.primitives;

namespace dralaria.driver.trezor.module.models;

#region REQUEST STATE

/// <summary>
/// Represents the state of a request.
/// </summary>
public record struct RequestState(byte Address = 0)
{
    /// <summary>
    /// Gets or sets the address of the instance.
    /// </summary>
    /// <value>
    /// The address of the instance.
    /// </value>
    public byte Address { readonly get; set; } = Address;

    /// <summary>
    /// Gets the command byte.
    /// </summary>
    /// <remarks>
    /// The <see cref="Command"/> property represents a byte value used to specify a command.
    /// </remarks>
    public static byte Command => 4;

    /// <summary>
    /// Gets a response to the specified request.
    /// </summary>
    public readonly ResponseState GetResponse(byte[] data)
    {
        // One channel per data byte, numbered from zero: three bytes 00 01 02 give channels 0, 1
        // and 2 with states cast from those values. Empty data gives an empty list, and bytes
        // outside the State values are cast through unchecked.
        var channels = new ChannelState[data.Length];
        for (var c = 0; c < data.Length; c++)
            channels[c] = new ChannelState { Address = c, State = (State)data[c] };
        return new ResponseState { Address = Address, States = channels };
    }

    /// <inheritdoc />
    public readonly override string ToString()
    {
        // Request text is a dollar sign, the address and the command as two hex digits each:
        // address 10 gives "$0A04".
        return $"${Address:X2}{Command:X2}";
    }
}

public record struct ChannelState(int Address, State State);

public record struct ResponseState(int Address, Memory<ChannelState> States)
{
    public override string ToString()
    {
        // One entry per channel, e.g. "dev: 3 | ch: 0 = ... ch: 1 = ... ".
        var strSts = "";
        foreach (var t in States.Span)
            strSts += $"ch: {t.Address} = {t.State} ";

        return $"dev: {Address} | {strSts}";
    }
}

#endregion

#region REQUEST SENSOR TYPE

/// <summary>
/// Represents a request for the type of sensor with the specified address.
/// </summary>
public record struct RequestSensorType(byte Address = 0)
{
    /// <summary>
    /// Gets or sets the address of the sensor type request.
    /// </summary>
    /// <value>
    /// The address of the sensor type request.
    /// </value>
    public byte Address { readonly get; set; } = Address;

    /// <summary>
    /// Gets the command for querying the modality.
    /// </summary>
    /// <value>
    /// The command for querying the modality.
    /// </value>
    public static byte Command => 100;

    /// <summary>
    /// Get a response for a request status. Based on the first data byte 
    /// you can identify the type of sensor
    /// </summary>
    public readonly ResponseSensorTypeWithChannels GetResponse(byte[] data)
    {
        // The sensor type comes from the first byte only, and the array length comes from that
        // type's channel count, with every entry false. Empty data throws
        // IndexOutOfRangeException.
        return new ResponseSensorTypeWithChannels
        {
            Address = Address,
            SensorType = (SensorTypes)data[0],
            ChannelsCountAndEnables = new bool[((SensorTypes)data[0]).GetChannelsCount()]
        };
    }

    /// <inheritdoc />
    public readonly override string ToString()
    {
        return $"${Address:X2}{Command:X2}";
    }
}

public record struct ResponseSensorType(int Address, SensorTypes SensorType, int ChannelCount);

public record struct ResponseSensorTypeWithChannels(int Address, SensorTypes SensorType, bool[] ChannelsCountAndEnables) : IStructuralEquatable
{
    public bool Equals(object other, IEqualityComparer comparer)
    {
        if (other is not ResponseSensorTypeWithChannels response)
            return false;

        if (response.Address != Address || response.SensorType != SensorType)
            return false;

        // Arrays are compared element by element, so two responses with equal contents are equal
        // even when they hold different array instances.
        if (response.ChannelsCountAndEnables == null ||
            response.ChannelsCountAndEnables.Length != ChannelsCountAndEnables.Length)
            return false;

        for (var i = 0; i < response.ChannelsCountAndEnables.Length; i++)
            if (response.ChannelsCountAndEnables[i] != ChannelsCountAndEnables[i])
                return false;

        return true;
    }

    public int GetHashCode(IEqualityComparer comparer)
    {
        // This hash uses the record's default, which looks at the array reference rather than its
        // contents.
        return GetHashCode();
    }
}
#endregion

#region RESPONSE SIGNAL LEVEL

public record struct ResponseSignalLevel(int Level);

#endregion

#region REQUEST SET BAUD RATE

public record struct RequestSetBaudRate(BaudRate BaudRate, int Address = 0)
{
    /// <summary>
    /// Gets or sets the address of the Request structure.
    /// </summary>
    /// <value>
    /// An <see cref="int" /> value representing the address of the Request structure.
    /// </value>
    public int Address { readonly get; set; } = Address;

    /// <summary>
    /// Gets or sets the baud rate used for communication.
    /// </summary>
    /// <value>
    /// A <see cref="BaudRate" /> value representing the baud rate used for communication.
    /// </value>
    public BaudRate BaudRate { get; set; } = BaudRate;

    /// <summary>
    /// Gets the command byte used for communication with the device.
    /// </summary>
    /// <value>
    /// The command byte used for communication with the device.
    /// </value>
    public static byte Command => 1;

    /// <inheritdoc />
    public readonly override string ToString()
    {
        // The baud rate value is written as hex after the address and command bytes; address is an
        // int, so values above 255 print more than two digits.
        return $"${Address:X2}{Command:X2}{(int)BaudRate:X2}";
    }
}
#endregion
