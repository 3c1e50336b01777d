namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of InputAnalogAPI and its items; the texts stand in InputAnalogAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class InputAnalogAPIDescription
    {
    }
}
