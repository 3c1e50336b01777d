namespace dralaria.driver.lpa.module.extensions;

/// <summary>
/// Builds identifiers by prefixing a numeric id, so 7 becomes "TERMINAL_7"; ids of different kinds
/// never collide because each prefix is distinct.
/// </summary>
public static class LpaIdExtensions
{
    /// <summary>
    /// Extension to get terminal id
    /// </summary>
    /// <param name="id"> id value</param>
    /// <returns>Terminal id</returns>
    public static string ToTerminalId(this int id) => $"TERMINAL_{id}";
    
    /// <summary>
    /// Extension to get panel id
    /// </summary>
    /// <param name="id"> id value</param>
    /// <returns>Panel id</returns>
    public static string ToPanelId(this int id) => $"PANEL_{id}";

    /// <summary>
    /// Extension to get server id
    /// </summary>
    /// <param name="id"> id value</param>
    /// <returns>Server id</returns>
    public static string ToServerId(this int id) => $"SERVER_{id}";
    
    
    /// <summary>
    /// Extension to get zone id
    /// </summary>
    /// <param name="id"> id value</param>
    /// <returns>Zone id</returns>
    public static string ToZoneId(this int id) => $"ZONE_{id}";
}
