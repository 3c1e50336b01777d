namespace Brivimex.Service.LicenseManager.Resources
{
    /// <summary>
    /// Descriptions of LicenseProviderAPI and its items; the texts stand in LicenseProviderAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class LicenseProviderAPIDescription
    {
    }
}
