/*
 * Registers the Rubezh Strazh services and adapts the driver's root to the data pipeline. StrazhDi
 * adds the timestamp database context and a scoped device controller. It also adds a transient
 * factory data processor and unit factory, then passes them to the base service setup. The
 * processor supplies only data consumers. Its data providers and control readers are not
 * supported.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.adapter.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using dralaria.boilerplate.data.service;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using AutoMapper;
using Microsoft.Extensions.Localization;
using dralaria.boilerplate.data;

namespace dralaria.driver.rubezh_strazh.module.services
{
    public class StrazhDi : IDiModule {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration) {            
            CommonServices.AddDbContext<RubezhStrazhContext>(services, configuration);
            Services.AddBaseServices(services
                    .AddScoped<IDeviceController, RubezhDriver>()
                    .AddTransient<IFactoryDataProcessor, RubezhFactoryDataProcessor>()
                    .AddTransient<IUnitFactory, RubezhStrazhFactory>()
            );
        }
    }

    internal class RubezhFactoryDataProcessor(IDriverContext driverContext) : IFactoryDataProcessor {
        private readonly IDriverContext _driverContext = driverContext;

        public string AsmName => "dralaria.driver.rubezh_strazh";

        public IDataConsumer? CreateConsumer(string uid)
        {
            // A controller that is not a RubezhDriver yields null. A RubezhDriver whose root is
            // not an IDataConsumer throws instead.
            return _driverContext.GetDeviceController(uid) is RubezhDriver driver 
                    ? (driver.GetRoot(uid) as IDataConsumer ?? throw new InvalidOperationException($"Device {uid} not found"))
                    : null;
        }

        public IDataProvider<TData> CreateDataProvider<TData>(string uid) 
        {
            // Callers receive NotSupportedException for every uid. The same holds for control
            // readers below.
            throw new NotSupportedException();
        }

        public IControlReader? CreateControlReader(string uid)
        {
            throw new NotSupportedException();
        }
    }
}
