namespace dralaria.driver.rubezh_r3_nt.module.models.extensions;

internal static class CommandExtensions
{
    /// <summary>
    /// The server's name of the command an action sends.
    /// </summary>
    internal static string GetCommandName(this string actionId) => actionId switch
    {
        DriverConstants.ACTION_ENABLE_REGION_GUARD => "ENABLE_REGION_GUARD",
        DriverConstants.ACTION_DISABLE_REGION_GUARD => "DISABLE_REGION_GUARD",
        _ => throw new NotSupportedException($"Unknown command: {actionId}")
    };
}
