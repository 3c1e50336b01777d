namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Description of AccessPointAPI; the text stands in AccessPointAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointAPIDescription
    {
    }
}
