namespace Brivimex.LogicalDevice.Resources
{
    /// <summary>
    /// Titles of InputReaderAPI and its items; the texts stand in InputReaderAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class InputReaderAPITitle
    {
    }
}
