namespace dralaria.driver.satel_ethma.module.impl.Constants;

/// <summary>  
/// Represents a static class that contains common event names for the Satel Ethma driver.  
/// </summary>  
internal static class CommonSatelEthmaEvents
{
    /// <summary>
    /// Generic event names that share values with DdiConst.EVENT_INFO and EVENT_ERROR.
    /// </summary>
    internal const string INFO = "INFO";
    internal const string ERROR = "ERROR";
}
