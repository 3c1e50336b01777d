using dralaria.driver.selnora.module.interfaces;
using System.Text.Json.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.Auth;

/// <summary>
/// AuthDetailsResponse
/// </summary>
public record AuthDetailsResponse : BaseResponse
{
    /// <summary>
    /// Gets or Sets Administrator
    /// </summary>
    public AuthDetailsAdministrator Administrator { get; set; }

    /// <summary>
    /// Gets or Sets Dealer
    /// </summary>
    public AuthDetailsDealer Dealer { get; set; }

    /// <summary>
    /// Gets or Sets Installation
    /// </summary>
    public AuthDetailsInstallation Installation { get; set; }

    /// <summary>
    /// Gets or Sets License
    /// </summary>
    public AuthDetailsLicense License { get; set; }

    /// <summary>
    /// Gets or Sets LastBackup
    /// </summary>
    public DateTime? LastBackup { get; set; }

    /// <summary>
    /// Gets or Sets BackupWarning
    /// </summary>
    public bool BackupWarning { get; set; }

    /// <summary>
    /// Gets or Sets BackupNotice
    /// </summary>
    public bool BackupNotice { get; set; }

    /// <summary>
    /// Gets or Sets MultiTenantMode
    /// </summary>
    public bool MultiTenantMode { get; set; }

    /// <summary>
    /// Gets or Sets LdapEnabled
    /// </summary>
    public bool LdapEnabled { get; set; }

    /// <summary>
    /// Gets or Sets SoftwareVersion
    /// </summary>
    public string SoftwareVersion { get; set; }

    /// <summary>
    /// Gets or Sets TenantId
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// Gets or Sets DefaultSiteCode
    /// </summary>
    public int? DefaultSiteCode { get; set; }

    /// <summary>
    /// Only SoftwareVersion gets a default. Administrator, Dealer, Installation and License stay
    /// null when the reply omits them, so check them before use. LastBackup, TenantId and
    /// DefaultSiteCode also stay null when absent, and the flags default to false.
    /// </summary>
    public AuthDetailsResponse()
    {
        SoftwareVersion = string.Empty;
    }
}
