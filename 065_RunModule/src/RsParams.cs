/*
 * Carries the serial port name and baud rate that the serial transport uses to open its port.
 */
using Microsoft.Extensions.Configuration;

namespace RunModule
{
    class RsParams
    {
        internal readonly string PortName;
        internal readonly int BaudRate;

        internal RsParams(string portName, int baudRate)
        {
            this.PortName = portName;
            this.BaudRate = baudRate;
        }
    }
}
