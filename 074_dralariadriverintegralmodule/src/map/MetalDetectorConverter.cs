/*
 * Copies account, ID, picture and time from a parsed notification into the metal-detector event it
 * is given and returns that instance; string values missing from the message arrive as empty
 * strings.
 */
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class MetalDetectorConverter : ITypeConverter<NotificationEvent, IMetalDetectorEvent>
{
    public IMetalDetectorEvent Convert(
        NotificationEvent source, 
        IMetalDetectorEvent destination,
        ResolutionContext context)
    {
        destination.Account = source.Account;
        destination.ID = source.ID;
        destination.Picture = source.Picture;
        destination.Time = source.Time;

        return destination;
    }
}
