using dralaria.primitives;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.lpa.module.exceptions;

/// <summary>
/// Thrown when action with id not implemented
/// </summary>
public class ActionNotImplemented : CoreException
{
    #region Public methods

    /// <summary>
    /// ActionNotImplemented class constructor
    /// </summary>
    public ActionNotImplemented(string actionId, string internalType) : base(
        $"ActionId = {actionId} not implemented perform action for unit with InternalType = {internalType}", 
        CoreError.DRIVER_ERROR)
    {
    }

    #endregion  
}
