namespace Brivimex.LogicalDevice.PnP.Resources
{
    /// <summary>
    /// Title of LogicalDevicePnPAPI; the text stands in LogicalDevicePnPAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class LogicalDevicePnPAPITitle
    {
    }
}
