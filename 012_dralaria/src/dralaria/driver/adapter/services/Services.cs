using Microsoft.Extensions.DependencyInjection;
using MediatR;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.map;
using dralaria.driver.adapter.poco;
using dralaria.primitives.service.interfaces;
using SharpUtils;
using dralaria.brivirio.module.services;

namespace dralaria.driver.adapter.services
{
    /// <summary>
    /// Registers what a run module's DeviceAdapter rests on: its IAdapterServices, the core API, the
    /// core id generator, the SPR parser, the adapter's mapping profile and its MediatR handlers.
    /// </summary>
    public static class Services
    {
        #region register method

        public static IServiceCollection AddBaseServices(this IServiceCollection services)
        {
            services.AddTransient(typeof(IAdapterServices<>), typeof(AdapterServices<>))
                .AddTransient<ICoreApi, Core>()
                .AddTransient<IUidGenerator<TreeBase>, InidGenerator>()
                .AddSingleton<SprParser>()
                .AddAutoMapper(typeof(ProfileDriverGeneric))
                .AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<DeviceAdapter>());
            return services;
        }

        #endregion
    }
}
