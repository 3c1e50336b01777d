namespace Brivimex.Service.Scm.ServiceInstance.Resources
{
    /// <summary>
    /// Titles of the service instance endpoint and its command; the texts stand in ServiceInstanceAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class ServiceInstanceAPITitle
    {
    }
}
