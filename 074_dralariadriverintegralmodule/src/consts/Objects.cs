namespace dralaria.driver.integral.module.consts;

internal static class Objects
{
    /// <summary>
    /// The resource id of a unit type's name: the type in lower case.
    /// </summary>
    internal static string GetLocalizerObjectIDByType(string internalType) => internalType.ToLower();
}
