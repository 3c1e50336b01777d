using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.perco.module
{
    public partial class PercoDi
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // Registers every MediatR handler found in this assembly.
            services.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<PercoDi>());
            // Options are bound from the "dralaria.driver.perco" configuration section; keys
            // missing there keep the record defaults.
            services.Configure<PercoOptions>(opt => configuration.GetSection("dralaria.driver.perco").Bind(opt));
        }
    }
}
