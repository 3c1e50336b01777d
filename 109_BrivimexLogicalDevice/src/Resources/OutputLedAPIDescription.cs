namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of OutputLedAPI and its items; the texts stand in OutputLedAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class OutputLedAPIDescription
    {
    }
}
