namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of OutputLogicalAPI and its items; the texts stand in OutputLogicalAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class OutputLogicalAPITitle
    {
    }
}
