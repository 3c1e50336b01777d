namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of InputLogicalAPI and its items; the texts stand in InputLogicalAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class InputLogicalAPITitle
    {
    }
}
