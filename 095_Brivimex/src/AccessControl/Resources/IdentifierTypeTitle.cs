namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Titles of the IdentifierType values; the texts stand in IdentifierTypeTitle.resx, embedded under this class's full name.
    /// </summary>
    public class IdentifierTypeTitle
    {
    }
}
