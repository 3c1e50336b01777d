namespace Brivimex.Service.LicenseManager.Resources
{
    /// <summary>
    /// Titles of LicenseProviderAPI and its items; the texts stand in LicenseProviderAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class LicenseProviderAPITitle
    {
    }
}
