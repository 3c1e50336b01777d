using dralaria.primitives;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.lpa.module.exceptions;

/// <summary>
/// Thrown when unit not found
/// </summary>
public class UnitNotFoundException : CoreException
{
    #region Public methods

    /// <summary>
    /// UnitNotFoundException class constructor
    /// </summary>
    /// <param name="objectId">Object id</param>
    public UnitNotFoundException(string objectId) : base(
        $"Not found unit with ObjectId = {objectId}. Need to download configuration", 
        CoreError.DRIVER_ERROR)
    {
    }

    #endregion
}
