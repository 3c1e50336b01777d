using System.Text.Json.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.Auth;

/// <summary>
/// AuthDetailsInstallation
/// </summary>
public record AuthDetailsInstallation
{
    /// <summary>
    /// Gets or Sets HostName
    /// </summary>
    public string HostName { get; set; }

    /// <summary>
    /// Gets or Sets WebServerPort
    /// </summary>
    public int WebServerPort { get; set; }

    /// <summary>
    /// Gets or Sets ManagementPort
    /// </summary>
    public int ManagementPort { get; set; }

    /// <summary>
    /// Only HostName gets a default; WebServerPort and ManagementPort stay 0 when the reply omits
    /// them.
    /// </summary>
    public AuthDetailsInstallation()
    {
        HostName = string.Empty;
    }
}
