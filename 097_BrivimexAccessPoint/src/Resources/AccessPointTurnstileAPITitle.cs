namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Title of AccessPointTurnstileAPI; the text stands in AccessPointTurnstileAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointTurnstileAPITitle
    {
    }
}
