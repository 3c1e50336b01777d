namespace dralaria.driver.selnora.module.api.rest.api.user.enums;

/// <summary>
/// Describe user card type
/// </summary>
public enum CredentialType
{
    /// <summary>
    /// Numbered from zero in order, so inserting a member shifts every later value.
    /// </summary>
    PinOnly,

    CardAndPin,

    STIDGreen,

    MobileCredential,

    QRCode,

    StidCredential
}
