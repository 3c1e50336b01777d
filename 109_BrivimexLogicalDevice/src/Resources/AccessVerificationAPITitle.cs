namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of AccessVerificationAPI and its items; the texts stand in AccessVerificationAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class AccessVerificationAPITitle
    {
    }
}
