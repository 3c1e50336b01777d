namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Descriptions of AccessControlStorageAPI and its items; the texts stand in AccessControlStorageAPIDescription.resx, embedded under this class's
    /// full name.
    /// </summary>
    public class AccessControlStorageAPIDescription
    {
    }
}
