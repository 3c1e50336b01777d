using dralaria.primitives;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.lpa.module.exceptions;

/// <summary>
/// Thrown when attempt play audio file with empty audio file name
/// </summary>
public class AudioFileEmptyNameException : CoreException
{
    #region Public methods

    /// <summary>
    /// AudioFileEmptyNameException class constructor
    /// </summary>
    public AudioFileEmptyNameException() : base(
        $"Audio file with empty name", 
        CoreError.DRIVER_ERROR)
    {
    }

    #endregion  
}
