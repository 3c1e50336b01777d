/*
 * Registers this driver's AutoMapper maps, each handled by a custom converter rather than by
 * member matching. Incoming events map in two stages: an EventEnvelope first becomes a flat
 * NotificationEvent, and that record is then mapped to whichever sensor event interface the caller
 * asks for. An SsoiTree maps to an IUnit through SsoiConfigConverter.
 */
using dralaria.driver.integral.module.api;
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using dralaria.primitives.poco.interfaces;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class IntegralProfile : Profile
{
    public IntegralProfile()
    {
        CreateMap<EventEnvelope, NotificationEvent>()
            .ConvertUsing<EventEnvelopeConverter>();

        CreateMap<SsoiTree, IUnit>()
            .ConvertUsing<SsoiConfigConverter>();

        // A new sensor kind needs both its converter class and a map line here; without one,
        // mapping to that interface has no configured map.
        CreateMap<NotificationEvent, IAccessControlEvent>()
            .ConvertUsing<AccessControlConverter>();
        CreateMap<NotificationEvent, IRadiationMonitoringEvent>()
            .ConvertUsing<RadiationMonitoringConverter>();
        CreateMap<NotificationEvent, IFireAlarmEvent>()
            .ConvertUsing<FireAlarmConverter>();
        CreateMap<NotificationEvent, IGasAnalysisEvent>()
            .ConvertUsing<GasAnalysisConverter>();
        CreateMap<NotificationEvent, IIntroscopyEvent>()
            .ConvertUsing<IntroscopyConverter>();
        CreateMap<NotificationEvent, IMetalDetectorEvent>()
            .ConvertUsing<MetalDetectorConverter>();
        CreateMap<NotificationEvent, INeutronProbingEvent>()
            .ConvertUsing<NeutronProbingConverter>();
        CreateMap<NotificationEvent, ISteamDetectorEvent>()
            .ConvertUsing<SteamDetectorConverter>();
        CreateMap<NotificationEvent, IVideoSurveillanceEvent>()
            .ConvertUsing<VideoSurveillanceConverter>();
        CreateMap<NotificationEvent, IVehicleInspectionSystemEvent>()
            .ConvertUsing<VehicleInspectionSystemConverter>();
    }
}
