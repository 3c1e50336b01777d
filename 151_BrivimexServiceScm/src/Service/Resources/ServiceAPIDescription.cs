namespace Brivimex.Service.Scm.Service.Resources
{
    /// <summary>
    /// Descriptions of the service endpoint, its commands and events; the texts stand in ServiceAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class ServiceAPIDescription
    {
    }
}
