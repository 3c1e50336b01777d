namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Titles of AccessControlProviderAPI and its items; the texts stand in AccessControlProviderAPITitle.resx, embedded under this class's
    /// full name.
    /// </summary>
    public class AccessControlProviderAPITitle
    {
    }
}
