/*
 * Exception types for FTDI driver failures, all derived from FtdiException so a caller can catch
 * one base type. Every subclass has a parameterless constructor that fixes its message, so the
 * type, not the text, tells which failure happened. ThrowIfError in the sibling Xtensions class
 * maps each error value of FT_STATUS to one of these. FtdiBufferSizeException,
 * FtdiIncorrectDeviceException and FtdiInvalidBitmodeException have no case there.
 */
using System;

namespace Brivimex.FTDI.Exceptions
{
    /// <summary>
    /// Base type. Its constructor is the only one here that takes a message, and each subclass
    /// passes a fixed string to it.
    /// </summary>
    public class FtdiException : System.Exception
    {
        public FtdiException(string message) : base(message) {}
    }

    public class FtdiInvalidHandleException: FtdiException
    {
        public FtdiInvalidHandleException() : base("Invalid handle for FTDI device") {}
    }

    public class FtdiDeviceNotFoundException : FtdiException
    {
        public FtdiDeviceNotFoundException() : base("FTDI device not found") { }
    }

    /// <summary>
    /// FtdiDevice.Open catches this and FtdiDeviceNotFoundException without rethrowing, and leaves
    /// the handle zero. When other FtdiDevice methods raise it, it propagates to the caller.
    /// </summary>
    public class FtdiDeviceNotOpenedException : FtdiException
    {
        public FtdiDeviceNotOpenedException() : base("FTDI device not opened") { }
    }

    public class FtdiIoErrorException : FtdiException
    {
        public FtdiIoErrorException() : base("FTDI device IO error") { }
    }

    public class FtdiInsufficientResourcesException : FtdiException
    {
        public FtdiInsufficientResourcesException() : base("Insufficient resources") { }
    }

    public class FtdiInvalidParameterException : FtdiException
    {
        public FtdiInvalidParameterException() : base("Invalid parameter for FTD2XX function call") { }
    }

    public class FtdiInvalidBaudrateException : FtdiException
    {
        public FtdiInvalidBaudrateException() : base("Invalid baudrate for FTDI device") { }
    }

    public class FtdiDeviceNotOpenedForEraseException : FtdiException
    {
        public FtdiDeviceNotOpenedForEraseException() : base("FTDI device not opened for erase") { }
    }

    public class FtdiDeviceNotOpenedForWriteException : FtdiException
    {
        public FtdiDeviceNotOpenedForWriteException() : base("FTDI device not opened for write") { }
    }

    public class FtdiFailedToWriteDeviceException : FtdiException
    {
        public FtdiFailedToWriteDeviceException() : base("Failed to write to FTDI device") { }
    }

    public class FtdiEepromReadFailedException : FtdiException
    {
        public FtdiEepromReadFailedException() : base("Failed to read FTDI device EEPROM") { }
    }
    
    public class FtdiEepromWriteFailedException : FtdiException
    {
        public FtdiEepromWriteFailedException() : base("Failed to write FTDI device EEPROM") { }
    }

    public class FtdiEepromEraseFailedException : FtdiException
    {
        public FtdiEepromEraseFailedException() : base("Failed to erase FTDI device EEPROM") { }
    }

    public class FtdiEepromNotPresentException : FtdiException
    {
        public FtdiEepromNotPresentException() : base("No EEPROM fitted to FTDI device") { }
    }

    public class FtdiEepromNotProgrammedException : FtdiException
    {
        public FtdiEepromNotProgrammedException() : base("FTDI device EEPROM not programmed") { }
    }
    
    public class FtdiInvalidArgumentsException : FtdiException
    {
        public FtdiInvalidArgumentsException() : base("Invalid arguments for FTD2XX function call") { }
    }
    
    /// <summary>
    /// Thrown only for FT_OTHER_ERROR. A status number with no case in ThrowIfError does not raise
    /// this; it is returned unchanged.
    /// </summary>
    public class FtdiOtherErrorException : FtdiException
    {
        public FtdiOtherErrorException() : base("An unexpected error has occurred when trying to communicate with the FTDI device") { }
    }
        
    /// <summary>
    /// No shown code throws this or the two types below, and none of them matches a case in
    /// ThrowIfError.
    /// </summary>
    public class FtdiBufferSizeException : FtdiException
    {
        public FtdiBufferSizeException() : base("The supplied buffer is not big enough") { }
    }
    
    public class FtdiIncorrectDeviceException : FtdiException
    {
        public FtdiIncorrectDeviceException() : base("The current device type does not match the EEPROM structure") { }
    }

    public class FtdiInvalidBitmodeException : FtdiException
    {
        public FtdiInvalidBitmodeException() : base("The requested bit mode is not valid for the current device") { }
    }
}
