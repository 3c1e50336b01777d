/*
 * Turns the status code returned by each driver call into an exception, so a call and its check
 * can be written as one expression.
 */
namespace Brivimex.FTDI.Exceptions
{
    // ReSharper disable once InconsistentNaming
    public static class Xtensions
    {
        /// <summary>
        /// Returns its argument unchanged when no case matches, FT_OK included, so a successful
        /// call can be chained. Each error member throws the exception named after it; for example
        /// FT_IO_ERROR (4) gives FtdiIoErrorException. A number outside the enum, such as 17, also
        /// falls through and is returned as if it were not an error.
        /// </summary>
        public static FT_STATUS ThrowIfError(this FT_STATUS @this)
        {
            switch (@this)
            {
                case FT_STATUS.FT_INVALID_HANDLE: throw new FtdiInvalidHandleException();
                case FT_STATUS.FT_DEVICE_NOT_FOUND: throw new FtdiDeviceNotFoundException();
                case FT_STATUS.FT_DEVICE_NOT_OPENED: throw new FtdiDeviceNotOpenedException();
                case FT_STATUS.FT_IO_ERROR: throw new FtdiIoErrorException();
                case FT_STATUS.FT_INSUFFICIENT_RESOURCES: throw new FtdiInsufficientResourcesException();
                case FT_STATUS.FT_INVALID_PARAMETER: throw new FtdiInvalidParameterException();
                case FT_STATUS.FT_INVALID_BAUD_RATE: throw new FtdiInvalidBaudrateException();
                case FT_STATUS.FT_DEVICE_NOT_OPENED_FOR_ERASE: throw new FtdiDeviceNotOpenedForEraseException();
                case FT_STATUS.FT_DEVICE_NOT_OPENED_FOR_WRITE: throw new FtdiDeviceNotOpenedForWriteException();
                case FT_STATUS.FT_FAILED_TO_WRITE_DEVICE: throw new FtdiFailedToWriteDeviceException();
                case FT_STATUS.FT_EEPROM_READ_FAILED: throw new FtdiEepromReadFailedException();
                case FT_STATUS.FT_EEPROM_WRITE_FAILED: throw new FtdiEepromWriteFailedException();
                case FT_STATUS.FT_EEPROM_ERASE_FAILED: throw new FtdiEepromEraseFailedException();
                case FT_STATUS.FT_EEPROM_NOT_PRESENT: throw new FtdiEepromNotPresentException();
                case FT_STATUS.FT_EEPROM_NOT_PROGRAMMED: throw new FtdiEepromNotProgrammedException();
                case FT_STATUS.FT_INVALID_ARGS: throw new FtdiInvalidArgumentsException();
                case FT_STATUS.FT_OTHER_ERROR: throw new FtdiOtherErrorException();
            }

            return @this;
        }
    }
}
