// Stand-in for NModbus's factory: masters over a connected TCP or UDP client, and over a serial
// port (NModbus.Serial's extensions).
using System.IO.Ports;
using System.Net.Sockets;

namespace NModbus
{
    /// <summary>
    /// A function service of the slave side; the masters here serve the built-in function codes only.
    /// </summary>
    public interface IModbusFunctionService
    {
    }

    public class ModbusFactory
    {
        internal IModbusLogger? Logger { get; }

        public ModbusFactory(IEnumerable<IModbusFunctionService>? functionServices = null, bool includeBuiltIn = true,
            IModbusLogger? logger = null) => Logger = logger;

        public IModbusMaster CreateMaster(TcpClient client) => new ModbusMaster(new TcpTransport(client.GetStream(), Logger));

        public IModbusMaster CreateMaster(UdpClient client) => new ModbusMaster(new UdpTransport(client, Logger));
    }
}

namespace NModbus.Serial
{
    public static class ModbusFactoryExtensions
    {
        public static IModbusMaster CreateRtuMaster(this ModbusFactory factory, SerialPort port) =>
            new ModbusMaster(new SerialTransport(port.BaseStream, false, factory.Logger));

        public static IModbusMaster CreateAsciiMaster(this ModbusFactory factory, SerialPort port) =>
            new ModbusMaster(new SerialTransport(port.BaseStream, true, factory.Logger));
    }
}
