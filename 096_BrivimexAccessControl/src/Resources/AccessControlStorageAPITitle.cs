namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Titles of AccessControlStorageAPI and its items; the texts stand in AccessControlStorageAPITitle.resx, embedded under this class's
    /// full name.
    /// </summary>
    public class AccessControlStorageAPITitle
    {
    }
}
