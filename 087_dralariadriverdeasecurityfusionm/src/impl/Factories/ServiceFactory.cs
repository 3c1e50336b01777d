/*
 * Resolves the action or update service registered for a device type from the dependency injection
 * container. The device argument only serves to infer T and is never read. GetRequiredService
 * throws when nothing is registered for that type.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace dralaria.driver.dea_security_fusion.module.impl.Factories
{
    public class ServiceFactory : IServiceFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public ServiceFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public IActionService<T> GetActionService<T>(T deviceBase)
            where T : DeviceBase
        {
            return _serviceProvider.GetRequiredService<IActionService<T>>();
        }

        public IUpdateService<T> GetUpdateService<T>(T deviceBase)
            where T : DeviceBase
        {
            return _serviceProvider.GetRequiredService<IUpdateService<T>>();
        }
    }
}
