/*
 * Builds NModbus masters from root settings and converts between 16-bit register arrays and typed
 * numbers. Register words are packed big-endian into a buffer sized to the target type, optionally
 * reversed, then reordered by format through ToFormattedValue; ToRawData runs the same steps
 * backwards. Unknown enum values throw CoreException tagged EXTERNAL.
 */
using NModbus;
using NModbus.Serial;
using System.Net.Sockets;
using dralaria.driver.modbus.utils;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.interfaces.units;
using System.Globalization;
using System.Numerics;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using dralaria.primitives.server.exceptions;
using IO = System.IO.Ports;

namespace dralaria.driver.modbus.module.extensions;

public static partial class ModbusExtensions
{
    /// <summary>
    /// Each arm is an immediately invoked lambda so it can run statements; the port or socket is
    /// opened here, so connection failures throw from this call.
    /// </summary>
    public static IModbusMaster CreateMaster(this ModbusFactory factory, RootSettings rootSettings) =>
        rootSettings.ConnectionType switch
        {
            ConnectionType.Com => ((Func<IModbusMaster>)(() =>
            {
                ComSettings s = rootSettings.ComSettings;
                // Framing is fixed at 8 data bits, no parity and one stop bit; only port name and
                // baud rate come from settings.
                IO.SerialPort port = new IO.SerialPort
                {
                    PortName = s.ComPort,
                    BaudRate = s.ComBaudRate,
                    DataBits = 8,
                    Parity = IO.Parity.None,
                    StopBits = IO.StopBits.One
                };

                port.Open();

                // Any transport type other than its default value gives an RTU master; the default
                // gives ASCII.
                return rootSettings.ComSettings.ComTransportType != default
                    ? factory.CreateRtuMaster(port)
                    : factory.CreateAsciiMaster(port);
            }))(),

            ConnectionType.Udp => ((Func<IModbusMaster>)(() =>
            {
                EthernetSettings s = rootSettings.EthernetSettings;
                UdpClient client = new UdpClient();
                client.Connect(s.IpAddress, s.Port);

                return factory.CreateMaster(client);
            }))(),

            ConnectionType.Tcp => ((Func<IModbusMaster>)(() =>
            {
                EthernetSettings s = rootSettings.EthernetSettings;
                TcpClient client = new TcpClient();
                client.Connect(s.IpAddress, s.Port);

                return factory.CreateMaster(client);
            }))(),

            _ => throw new CoreException($"Unsupported connection type. {rootSettings.ConnectionType}", exceptionName: primitives.CoreError.EXTERNAL)
        };

    /// <summary>
    /// Format0 returns the value unchanged, Format1 applies SwapNeighboringWords, Int4Format2
    /// applies MirrorSwap, and Int4Format3 applies MirrorSwap then SwapNeighboringWords; other
    /// formats, such as an Int2 format above 1, throw.
    /// </summary>
    public static T ToFormattedValue<T>(this T value, IInterpretable interpretable) where T : INumber<T> => interpretable.InterpretationFormat switch
    {
        InterpretationFormat.Int2Format0 or InterpretationFormat.Int4Format0 => value,

        InterpretationFormat.Int2Format1 or InterpretationFormat.Int4Format1 =>
            value.SwapNeighboringWords(),

        InterpretationFormat.Int4Format2 =>
            value.MirrorSwap(),

        InterpretationFormat.Int4Format3 =>
            value.MirrorSwap().SwapNeighboringWords(),

        _ => throw new CoreException($"Unknown interpretation format. Format: {interpretable.InterpretationFormat}", exceptionName: primitives.CoreError.EXTERNAL)
    };

    /// <summary>
    /// Registers per value: one for 16-bit types, two for 32-bit integers and float.
    /// </summary>
    public static ushort GetInterpretationSize(this IInterpretable interpretable) => interpretable.InterpretationType switch
    {
        InterpretationType.Int2 or InterpretationType.UInt2 => 1,
        InterpretationType.Int4 or InterpretationType.UInt4 or InterpretationType.Float => 2,

        _ => throw new CoreException($"Unknown interpretation type. Type: {interpretable.InterpretationType}", exceptionName: primitives.CoreError.EXTERNAL)
    };

    /// <summary>
    /// Every type that is not 32-bit, including unrecognized ones, maps to int2_format.
    /// </summary>
    public static string GetInterpretationFormatParamName(this InterpretationType type) => type switch
    {
        InterpretationType.Int4 or InterpretationType.UInt4 or InterpretationType.Float => "int4_format",
        _ => "int2_format"
    };

    /// <summary>
    /// Float uses the invariant culture, so the decimal separator is always a dot.
    /// </summary>
    public static string ValueToString(this IInterpretable interpretable, ushort[] data) => interpretable.InterpretationType switch
    {
        InterpretationType.Int2 =>
            ToInterpretedNumber<short>(data, interpretable)
                .ToString(),

        InterpretationType.UInt2 =>
            ToInterpretedNumber<ushort>(data, interpretable)
                .ToString(),

        InterpretationType.Int4 =>
            ToInterpretedNumber<int>(data, interpretable)
                .ToString(),

        InterpretationType.UInt4 =>
            ToInterpretedNumber<uint>(data, interpretable)
                .ToString(),

        InterpretationType.Float =>
            ToInterpretedNumber<float>(data, interpretable)
                .ToString(CultureInfo.InvariantCulture),

        _ => throw new CoreException($"Unknown interpretation type. Type: {interpretable.InterpretationType}", exceptionName: primitives.CoreError.EXTERNAL)
    };

    /// <summary>
    /// The number the registers hold: their bytes in wire order (big-endian words), reversed into
    /// the machine's order where the register says so, then reordered by its format.
    /// </summary>
    public static T ToInterpretedNumber<T>(this ushort[] data, IInterpretable interpretable) where T : INumber<T>
    {
        var raw = new byte[Unsafe.SizeOf<T>()];
        // Too few registers throws and extra ones are ignored; e.g. one register for a float gives
        // 2 < 4 and throws.
        if (data.Length * 2 < raw.Length)
            throw new CoreException($"{data.Length} registers hold no {typeof(T).Name}", exceptionName: primitives.CoreError.EXTERNAL);
        // High byte first per register: [0x1234, 0x5678] gives bytes 12 34 56 78.
        for (int i = 0; i < raw.Length / 2; i++)
            BinaryPrimitives.WriteUInt16BigEndian(raw.AsSpan(i * 2), data[i]);
        if (interpretable.Reverse)
            raw.ReverseBytes();
        // The buffer is read in machine byte order, and the format reordering applies to that
        // number.
        return Unsafe.ReadUnaligned<T>(ref raw[0]).ToFormattedValue(interpretable);
    }

    /// <summary>
    /// The registers that hold the number, the reverse of ToInterpretedNumber.
    /// </summary>
    public static ushort[] ToRawData<T>(this T value, IInterpretable interpretable) where T : INumber<T>
    {
        var raw = new byte[Unsafe.SizeOf<T>()];
        Unsafe.WriteUnaligned(ref raw[0], value.ToFormattedValue(interpretable));
        if (interpretable.Reverse)
            raw.ReverseBytes();
        // The result always has SizeOf<T>/2 registers, e.g. two for an int.
        return Enumerable.Range(0, raw.Length / 2).Select(i => BinaryPrimitives.ReadUInt16BigEndian(raw.AsSpan(i * 2))).ToArray();
    }
}
