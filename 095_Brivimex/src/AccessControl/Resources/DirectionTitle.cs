namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Titles of the Direction values; the texts stand in DirectionTitle.resx, embedded under this class's full name.
    /// </summary>
    public class DirectionTitle
    {
    }
}
