namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of OutputLogicalAPI and its items; the texts stand in OutputLogicalAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class OutputLogicalAPIDescription
    {
    }
}
