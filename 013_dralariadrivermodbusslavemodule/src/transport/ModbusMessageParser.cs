/*
 * Parses raw Modbus TCP request frames into request records. Both TryParse methods require at
 * least 12 bytes and reject a non-zero protocol id. They take the unit id from byte 6 and the
 * function code from byte 7, then read two big-endian 16-bit fields at offsets 8 and 10 through
 * Unpack. Any failure returns false with a null request. The length field at offset 4 is never
 * read.
 */
using System.Buffers.Binary;

namespace dralaria.driver.modbus_slave.module.transport;

public static class ModbusMessageParser
{
    public static bool TryParseReadRequest(byte[] frame, out ModbusReadRequest? request)
    {
        const int headerLen = 6; // TransactionId(2) + ProtocolId(2) + LengthField(2)
        const int payloadLen = 6; // DeviceAddress(1) + FunctionCode(1) + StartAddress(2) + Quantity(2)

        // Checking the length first keeps every later index in range, since Unpack(10) reads bytes
        // 10 and 11.
        if (frame.Length < headerLen + payloadLen)
        {
            request = null;
            return false;
        }

        var transactionId = frame.Unpack(0);
        var protocolId = frame.Unpack(2);

        if (protocolId != 0)
        {
            request = null;
            return false;
        }

        var deviceAddress = frame[6];
        var fnCode = frame[7];

        // Only function codes that ModbusReadFunction.TryParse accepts get past this point, and
        // all others return false.
        if (!ModbusReadFunction.TryParse(fnCode, out var function))
        {
            request = null;
            return false;
        }

        if (function.Code == ModbusFunctionCode.ReadHoldingRegisters && frame.Length >= headerLen + payloadLen)
        {
            var startAddress = frame.Unpack(8);
            var quantity = frame.Unpack(10);

            request = new ModbusReadRequest(deviceAddress, function, startAddress, quantity, transactionId);
            return true;
        }

        request = null;
        return false;
    }
    
    public static bool TryParseWriteSingleRequest(byte[] frame, out ModbusWriteSingleRequest? request)
    {
        const int headerLen = 6;
        const int payloadLen = 6; // DeviceAddress(1) + FunctionCode(1) + Address(2) + Value(2)

        if (frame.Length < headerLen + payloadLen)
        {
            request = null;
            return false;
        }

        var transactionId = frame.Unpack(0);
        if (frame.Unpack(2) != 0)
        {
            request = null;
            return false;
        }

        var deviceAddress = frame[6];
        var fnCode = frame[7];

        // Only the single-register write code is accepted here.
        if (!ModbusWriteSingleFunction.TryParse(fnCode, out var function))
        {
            request = null;
            return false;
        }

        if (frame.Length >= headerLen + payloadLen)
        {
            var address = frame.Unpack(8);
            var value = frame.Unpack(10);
            request = new ModbusWriteSingleRequest(deviceAddress, function, address, value, transactionId);
            return true;
        }

        request = null;
        return false;
    }
}

internal static class BITExtension
{
    /// <summary>
    /// Combines two bytes big-endian, so 0x12 at index and 0x34 at index+1 give 0x1234. The method
    /// does no bounds check, so index+1 must lie inside source.
    /// </summary>
    internal static ushort Unpack(this byte[] source, int index)
    {
        var data = source[index++] << 8;
        data |= source[index];

        return (ushort)data;
    }
}
