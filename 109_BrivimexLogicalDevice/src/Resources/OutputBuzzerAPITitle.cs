namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of OutputBuzzerAPI and its items; the texts stand in OutputBuzzerAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class OutputBuzzerAPITitle
    {
    }
}
