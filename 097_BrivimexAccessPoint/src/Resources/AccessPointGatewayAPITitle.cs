namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Title of AccessPointGatewayAPI; the text stands in AccessPointGatewayAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointGatewayAPITitle
    {
    }
}
