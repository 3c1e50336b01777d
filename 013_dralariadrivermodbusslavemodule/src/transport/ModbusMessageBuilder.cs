/*
 * Builds Modbus TCP response frames as byte arrays. Each public method first assembles a PDU and
 * then puts a seven-byte MBAP header from BuildMbapHeader in front of it. The header carries the
 * transaction id, a zero protocol id, a length and the unit address. Read responses carry a byte
 * count and the data, write responses echo the address and value big-endian, and error responses
 * set the high bit of the function code.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.modbus_slave.module.transport;

public static class ModbusMessageBuilder
{
    private const ushort ProtocolId = 0;

    public static byte[] BuildReadResponse(ModbusReadResponse response)
    {
        // The count byte is Data.Length cast to byte, so two registers give 4 data bytes, a count
        // of 0x04 and a PDU of 6 bytes.
        var pdu = new List<byte>
        {
            (byte)response.Function.Code,
            (byte)response.Data.Length
        };
        pdu.AddRange(response.Data);

        var mbap = BuildMbapHeader(response.DeviceAddress, pdu.Count, response.TransactionId);

        var frame = new List<byte>();
        frame.AddRange(mbap);
        frame.AddRange(pdu);

        return frame.ToArray();
    }

    public static byte[] BuildWriteSingleResponse(ModbusWriteSingleResponse response)
    {
        var pdu = new byte[]
        {
            (byte)response.Function.Code,
            (byte)(response.Address >> 8), (byte)(response.Address & 0xFF),
            (byte)(response.Value >> 8), (byte)(response.Value & 0xFF)
        };

        var mbap = BuildMbapHeader(response.DeviceAddress, pdu.Length, response.TransactionId);

        var frame = new List<byte>();
        frame.AddRange(mbap);
        frame.AddRange(pdu);

        return frame.ToArray();
    }

    public static byte[] BuildErrorResponse(byte slaveId, byte originalFunctionCode, byte errorCode, ushort transactionId)
    {
        // The high bit marks an exception reply, so 0x03 becomes 0x83.
        var errorFn = (byte)(originalFunctionCode | 0x80);
        var pdu = new byte[] { errorFn, errorCode };

        return BuildMbapHeader(slaveId, pdu.Length, transactionId).Concat(pdu).ToArray();
    }

    private static byte[] BuildMbapHeader(byte deviceAddress, int pduLength, ushort transactionId)
    {
        var buf = new byte[7];
        BinaryPrimitives.WriteUInt16BigEndian(buf.AsSpan(0), transactionId);
        BinaryPrimitives.WriteUInt16BigEndian(buf.AsSpan(2), ProtocolId);
        // The length counts the unit id byte plus the PDU, so a 6-byte read PDU gives 7.
        BinaryPrimitives.WriteUInt16BigEndian(buf.AsSpan(4), (ushort)(pduLength + 1));
        buf[6] = deviceAddress;
        return buf;
    }
}
