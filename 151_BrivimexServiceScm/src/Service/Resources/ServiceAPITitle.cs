namespace Brivimex.Service.Scm.Service.Resources
{
    /// <summary>
    /// Titles of the service endpoint, its commands and events; the texts stand in ServiceAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class ServiceAPITitle
    {
    }
}
