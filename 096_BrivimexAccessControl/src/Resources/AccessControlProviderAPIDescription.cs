namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Descriptions of AccessControlProviderAPI and its items; the texts stand in AccessControlProviderAPIDescription.resx, embedded under this class's
    /// full name.
    /// </summary>
    public class AccessControlProviderAPIDescription
    {
    }
}
