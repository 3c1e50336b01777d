using dralaria.primitives;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.lpa.module.exceptions;

/// <summary>
/// Thrown when attempt play empty message
/// </summary>
public class AttemptPlayEmptyMessageException : CoreException
{
    #region Public methods

    /// <summary>
    /// AttemptPlayEmptyMessageException class constructor
    /// </summary>
    public AttemptPlayEmptyMessageException() : base(
        $"It's impossible to play empty message", 
        CoreError.DRIVER_ERROR)
    {
    }

    #endregion
}
