namespace Brivimex.AccessPoint.Resources
{
    /// <summary>
    /// Description of AccessPointGatewayAPI; the text stands in AccessPointGatewayAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class AccessPointGatewayAPIDescription
    {
    }
}
