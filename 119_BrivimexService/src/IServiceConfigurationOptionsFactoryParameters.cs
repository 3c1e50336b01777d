/*
 * Supplies a configuration file path and is generic over the configuration type.
 */
namespace Brivimex.Service
{
   public interface IServiceConfigurationOptionsFactoryParameters<TConfiguration>
   {
      string ConfigurationFilePath { get; }
   }
}
