namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Descriptions of InputReaderAPI and its items; the texts stand in InputReaderAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class InputReaderAPIDescription
    {
    }
}
