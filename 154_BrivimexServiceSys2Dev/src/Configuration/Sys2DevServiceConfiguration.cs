/*
 * Service configuration type that defines no settings, only a parameterless constructor.
 */
namespace Brivimex.Service.Sys2Dev.Configuration
{
    public class Sys2DevServiceConfiguration
    {
        public Sys2DevServiceConfiguration()
        {
        }
    }
}
