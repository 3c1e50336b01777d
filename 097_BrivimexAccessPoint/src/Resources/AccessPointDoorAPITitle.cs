namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Title of AccessPointDoorAPI; the text stands in AccessPointDoorAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointDoorAPITitle
    {
    }
}
