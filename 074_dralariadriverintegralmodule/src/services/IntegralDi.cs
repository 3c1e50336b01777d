using dralaria.driver.integral.module.api;
using dralaria.driver.integral.module.devices;
using dralaria.driver.integral.module.devices.childs;
using dralaria.driver.integral.module.interfaces;
using dralaria.driver.integral.module.map;
using dralaria.driver.integral.module.server;
using dralaria.driver.integral.module.services;
using dralaria.driver.integral.module.utils;
using dralaria.lib.driver;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.media;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.integral.module.services;

public class IntegralDi : IDiModule
{
    public void Bind(IDralariaHost host, IConfiguration config)
    {
        host.Services.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<IntegralDi>());

        host.Services.Configure<IntegralOptions>(opt => config.GetSection("dralaria.driver.integral").Bind(opt));
        host.Services.AddAutoMapper(typeof(IDiModule), typeof(IntegralDi));
        host.Services.AddSingleton<IPixelCalculator, PixelCalculator>();

        host.Services.AddFactory<IntegralFactory>();
        host.Services.AddDevice<IIntegralEndpoint, IntegralEndpoint>();
        host.Services.AddDevice<IIntegralConsumer, IntegralConsumer>();
        host.Services.AddDevice<IIntegralProducer, IntegralProducer>();
        host.Services.AddDevice<IEventServer, EventServer>();
        host.Services.AddDevice<IIntegralAdapter, IntegralAdapter>();

        host.RegisterAssembly(typeof(IntegralTree));
        host.Services.AddSingleton(sp => new IntegralTree(sp));
        host.Services.AddChild<AccessControlModule>();
        host.Services.AddChild<FireAlarmModule>();
        host.Services.AddChild<GasAnalysisModule>();
        host.Services.AddChild<IntroscopyModule>();
        host.Services.AddChild<MetalDetectorModule>();
        host.Services.AddChild<NeutronProbingModule>();
        host.Services.AddChild<RadiationMonitoringModule>();
        host.Services.AddChild<SteamDetectorModule>();
        host.Services.AddChild<VideoSurveillanceModule>();
        host.Services.AddChild<VehicleInspectionModule>();
    }
}
