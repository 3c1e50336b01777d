using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart.module.api;
using dralaria.driver.biosmart.module.consts;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.biosmart.module.service;

/// <inheritdoc cref="IDiModule"/>
public class BiosmartDI : IDiModule
{
    /// <include file='service.xml' path='Service/Method[@name="ConfigureServices"]/*' />
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection(BiosmartConsts.ASM_NAME).Exists())
            return;
        // A context factory is registered, so callers create and dispose their own contexts, and
        // each creation runs the schema steps.
        CommonServices.AddDbContextFactory<BiosmartContext>(services, config);
        
        //в одном сервисе, где анализируем и достаем пользователя и регистрируем события достуа
        services.AddScoped<IDeviceController, BiosmartDriver>();

        // The repository is scoped, so one instance is shared within a scope together with the
        // scoped driver.
        services.AddScoped<IBiosmartRepository, BiosmartRepository>();
        services.AddTransient<IUnitFactory, BiosmartFactory>();
        services.AddTransient<IFactoryDataProcessor, BiosmartDPFactory>();

        //движок HTTP запросов - только один на один устройствоб транзиентный
        services.AddTransient<ISmarthubApi, SmarthubApi>();
        // The hub API and its client are transient, so every resolution gets a new instance and no
        // state is shared between devices.
        services.AddTransient<SmartHubClient>();
    }
}
