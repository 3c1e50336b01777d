namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Description of AccessPointTurnstileAPI; the text stands in AccessPointTurnstileAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointTurnstileAPIDescription
    {
    }
}
