/*
 * Translates between FortezaPacket objects and raw bytes for the transport: outgoing packets
 * become their raw data, and incoming bytes are parsed by FortezaPacket.TryParse.
 */
using System.Linq;
using dralaria.driver.forteza.module.api;
using dralaria.lib.driver.transport;

namespace dralaria.driver.forteza.module.mapper;

public class FortezaConverter: IDataConverter<FortezaPacket>
{
    public byte[] Map(FortezaPacket data)
    {
        return data.GetRawData();
    }

    FortezaPacket IDataConverter<FortezaPacket>.Map(byte[] data)
    {
        var result = FortezaPacket.TryParse(data.ToList(), out var packet);
        switch (result)
        {
            case ParseResult.Ok:
                return packet!;
            case ParseResult.Null:
                // A packet with address 0xFF and command ANSWER_TRANSPORT_TIMEOUT stands for the Null result.
                return new FortezaPacket((byte)0xFF, Proto.Commands.ANSWER_TRANSPORT_TIMEOUT);
            // Any other parse result yields null, so callers must check the returned packet before
            // using it.
            default:
                return null!;
        }
    }
}
