namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of OutputLedAPI and its items; the texts stand in OutputLedAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class OutputLedAPITitle
    {
    }
}
