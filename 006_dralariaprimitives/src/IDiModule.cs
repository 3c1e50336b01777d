/*
 * Contract for a module that adds its services to a DI collection, reading configuration.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.primitives;

public interface IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config);
}
