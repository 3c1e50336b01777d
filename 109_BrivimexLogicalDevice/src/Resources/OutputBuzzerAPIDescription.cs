namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of OutputBuzzerAPI and its items; the texts stand in OutputBuzzerAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class OutputBuzzerAPIDescription
    {
    }
}
