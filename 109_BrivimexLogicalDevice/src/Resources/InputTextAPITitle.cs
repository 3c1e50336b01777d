namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of InputTextAPI and its items; the texts stand in InputTextAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class InputTextAPITitle
    {
    }
}
