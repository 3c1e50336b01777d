namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of AccessVerificationAPI and its items; the texts stand in AccessVerificationAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class AccessVerificationAPIDescription
    {
    }
}
