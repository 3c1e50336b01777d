/*
 * Copies time, picture, measures, category, account and ID from a parsed notification into the
 * radiation-monitoring event it is given and returns it. Measures is filled from the item keyed
 * mesures in the envelope converter.
 */
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class RadiationMonitoringConverter : ITypeConverter<NotificationEvent, IRadiationMonitoringEvent> 
{
    public IRadiationMonitoringEvent Convert(
        NotificationEvent source, 
        IRadiationMonitoringEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Picture = source.Picture;
        destination.Measures = source.Measures;
        destination.Category = source.Category;
        destination.Account = source.Account;
        destination.ID = source.ID;

        return destination;
    }
}
