
/*
 * Small holders: a connection result with its message, and pairings of a parsed pult or device
 * with its port or pult and with the matching tree object. For devices that object is null when no
 * match exists.
 */
namespace RunModule
{
    internal record struct ConnectionMessage(bool Connection, string Message);

    class TreePultInfo(DeviceListParser.Port port, DeviceListParser.Pult pult, Pult intellectPult)
    {
        internal DeviceListParser.Port Port { get; private set; } = port;
        internal DeviceListParser.Pult Pult { get; private set; } = pult;
        internal Pult IntellectPult { get; private set; } = intellectPult;
    }

    class TreeDeviceInfo(DeviceListParser.Pult pult, DeviceListParser.Device device, DeviceBase intellectDevice)
    {
        internal DeviceListParser.Pult Pult { get; private set; } = pult;
        internal DeviceListParser.Device Device { get; private set; } = device;
        internal DeviceBase IntellectDevice { get; private set; } = intellectDevice;
    }
}
