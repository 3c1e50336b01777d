/*
 * Base of the fluent packet builders. A subclass chains Append calls that add bytes to the buffer,
 * then ends with Build, which wraps the serial number, command and buffer into a
 * RubezhRequestPacket. Multi-byte values come from BitConverter, so they follow the host's byte
 * order. The buffer is emptied on each Build, so one builder instance can make many packets in
 * turn. The serial number and any command set by SetCommand stay until changed.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal abstract class RequestBuilder
{
    internal ushort SerialNumber { get; private set; }

    internal List<byte> Data { get; private set; } = new(256);

    protected virtual Protocol.BaseCommands Command { get; private set; } = Protocol.BaseCommands.CONFIGOBJECT;

    public RequestBuilder(ushort serialNumber)
    {
        SerialNumber = serialNumber;
    }

    public RequestBuilder SetSerialNumber(ushort serialNumber)
    {
        SerialNumber = serialNumber;
        return this;
    }

    public RequestBuilder SetCommand(Protocol.BaseCommands command)
    {
        Command = command;
        return this;
    }

    public RequestBuilder Append(params byte[] data)
    {
        Data.AddRange(data);
        return this;
    }

    public RequestBuilder Append(IEnumerable<byte> data)
    {
        Data.AddRange(data);
        return this;
    }

    public RequestBuilder Append(DateTime date)
    {
        // Encodes the date as whole seconds since 2000-01-01 00:00 in four bytes, so 2000-01-02
        // 00:00 gives 86400. The date's Kind is not taken into account.
        return Append(BitConverter.GetBytes((uint)(date - new DateTime(2000, 1, 1, 0, 0, 0)).TotalSeconds));
    }

    public RequestBuilder Append(params TcoId[] data)
    {
        // Each id adds the bytes of its own ToRaw, in order.
        return Append(data.SelectMany(x => x.ToRaw()));
    }

    public RequestBuilder Append(IReadOnlyCollection<TcoId> data)
    {
        return Append(data.SelectMany(x => x.ToRaw()));
    }

    public RequestBuilder Append(params HardwareId[] data)
    {
        return Append(data.SelectMany(x => x.ToRaw()));
    }

    public RequestBuilder Append(IReadOnlyCollection<HardwareId> data)
    {
        return Append(data.SelectMany(x => x.ToRaw()));
    }

    public RequestBuilder Append(params ulong[] data)
    {
        return Append(data.SelectMany(BitConverter.GetBytes));
    }

    public RequestBuilder Append(IReadOnlyCollection<ulong> data)
    {
        return Append(data.SelectMany(BitConverter.GetBytes));
    }

    public RequestBuilder Append(params uint[] data)
    {
        return Append(data.SelectMany(BitConverter.GetBytes));
    }

    public RequestBuilder Append(IReadOnlyCollection<uint> data)
    {
        return Append(data.SelectMany(BitConverter.GetBytes));
    }

    public RequestBuilder Append(params ushort[] data)
    {
        return Append(data.SelectMany(BitConverter.GetBytes));
    }

    public RequestBuilder Append(IReadOnlyCollection<ushort> data)
    {
        return Append(data.SelectMany(BitConverter.GetBytes));
    }

    public RubezhRequestPacket Build()
    {
        // The packet gets a copy of the buffer, so clearing the buffer afterwards leaves the
        // packet intact. An empty buffer selects the constructor that takes no payload.
        var packet =
            Data.Count > 0
                ? new RubezhRequestPacket(SerialNumber, Command, Data.ToList())
                : new RubezhRequestPacket(SerialNumber, Command);
        Data.Clear();
        return packet;
    }
}
