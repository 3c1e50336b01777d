/*
 * Reports invalid settings as a driver error with a fixed message naming no particular setting.
 */
using dralaria.primitives;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.lpa.module.exceptions;

public class NotValidSettingsException : CoreException
{
    public NotValidSettingsException() : 
        base("Invalid settings error", CoreError.DRIVER_ERROR)
    {
    }
}
