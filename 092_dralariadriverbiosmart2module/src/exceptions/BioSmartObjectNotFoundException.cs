/*
 * Exception for a unit that could not be found by serial number. The serial is kept in
 * SerialNumber and in the message.
 */
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.biosmart2.module.exceptions;

public class BioSmartObjectNotFoundException : CoreException
{
    public uint SerialNumber { get; }

    public BioSmartObjectNotFoundException(uint serialNumber) : base($"Not found biosmart object with SerialNumber = {serialNumber}")
    {
        SerialNumber = serialNumber;
    }
}
