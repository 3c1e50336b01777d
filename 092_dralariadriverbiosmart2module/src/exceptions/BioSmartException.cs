/*
 * Exception carrying an SDK error code together with the controller's IP, port and serial number.
 * All four values are also written into the base message.
 */
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.biosmart2.module.exceptions;

public class BioSmartException : CoreException
{
    public int ErrorCode { get; }

    public string ControllerIp { get; }

    public ushort ControllerPort { get; }

    public uint SerialNumber { get; }
    /// <summary>
    /// The properties are get-only and are set once here from the constructor arguments.
    /// </summary>
    public BioSmartException(string controllerIp, ushort controllerPort, int errorCode, uint serial) : base($"Something wrong. ErrorCode = {errorCode}, IP = {controllerIp}, Port = {controllerPort}, SerialNumber = {serial}")
    {
        ErrorCode = errorCode;
        ControllerIp = controllerIp;
        ControllerPort = controllerPort;
        SerialNumber = serial;
    }
}
