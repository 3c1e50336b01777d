/*
 * Copies time, category, comment and zone from a parsed notification into the fire-alarm event it
 * is given and returns that same instance; no other fields are set.
 */
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class FireAlarmConverter : ITypeConverter<NotificationEvent, IFireAlarmEvent> 
{
    public IFireAlarmEvent Convert(
        NotificationEvent source, 
        IFireAlarmEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Category = source.Category;
        destination.Comment  = source.Comment;
        destination.Zone = source.Zone;

        return destination;
    }
}
