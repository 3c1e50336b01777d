/*
 * Copies the comment, name, time and place of a parsed notification onto the access-control event
 * it is given and returns that same instance; every other field of the destination is left as it
 * was.
 */
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class AccessControlConverter : ITypeConverter<NotificationEvent, IAccessControlEvent>
{
    public IAccessControlEvent Convert(
        NotificationEvent source, 
        IAccessControlEvent destination,
        ResolutionContext context)
    {
        destination.Comment = source.Comment;
        destination.Name = source.Name;
        destination.Time = source.Time;
        destination.Place = source.Place;

        return destination;
    }
}
