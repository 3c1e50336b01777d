/*
 * Copies time, comment, explosive type, ID, location and place from a parsed notification into the
 * neutron-probing event it is given and returns that same instance; it reads only these six fields
 * and creates no object.
 */
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class NeutronProbingConverter : ITypeConverter<NotificationEvent, INeutronProbingEvent>
{
    public INeutronProbingEvent Convert(
        NotificationEvent source, 
        INeutronProbingEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Comment = source.Comment;
        destination.ExplosiveType = source.ExplosiveType;
        destination.ID = source.ID;
        destination.Location = source.Location;
        destination.Place = source.Place;
        return destination;
    }
}
