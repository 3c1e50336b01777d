namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of InputTextAPI and its items; the texts stand in InputTextAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class InputTextAPIDescription
    {
    }
}
