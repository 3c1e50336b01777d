namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of InputLogicalAPI and its items; the texts stand in InputLogicalAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class InputLogicalAPIDescription
    {
    }
}
