namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Title of AccessPointAPI; the text stands in AccessPointAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointAPITitle
    {
    }
}
