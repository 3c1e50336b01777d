/*
 * Copies time, account, ID, picture and result from a parsed notification into the introscopy
 * event it is given and returns that same instance, leaving its other fields untouched.
 */
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class IntroscopyConverter : ITypeConverter<NotificationEvent, IIntroscopyEvent>
{
    public IIntroscopyEvent Convert(
        NotificationEvent source, 
        IIntroscopyEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Account = source.Account;
        destination.ID = source.ID;
        destination.Picture = source.Picture;
        destination.Result = source.Result;

        return destination;
    }
}
