using System.Text.Json.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.Auth;

/// <summary>
/// AuthDetailsDealer
/// </summary>
public record AuthDetailsDealer
{
    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or Sets EmailAddress
    /// </summary>
    public string EmailAddress { get; set; }

    /// <summary>
    /// Gets or Sets PhoneNumber
    /// </summary>
    public string PhoneNumber { get; set; }

    /// <summary>
    /// Gets or Sets Website
    /// </summary>
    public string Website { get; set; }

    /// <summary>
    /// Every contact field starts empty, so a reply without dealer details still gives non-null
    /// strings; an explicit JSON null still overrides this.
    /// </summary>
    public AuthDetailsDealer()
    {
        Name = string.Empty;
        EmailAddress = string.Empty;
        PhoneNumber = string.Empty;
        Website = string.Empty;
    }
}
