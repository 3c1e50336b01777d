namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Description of AccessPointDoorAPI; the text stands in AccessPointDoorAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointDoorAPIDescription
    {
    }
}
