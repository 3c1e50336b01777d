namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of InputAnalogAPI and its items; the texts stand in InputAnalogAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class InputAnalogAPITitle
    {
    }
}
