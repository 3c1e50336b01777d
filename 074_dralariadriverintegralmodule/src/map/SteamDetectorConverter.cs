/*
 * AutoMapper converter that fills a given steam-detector event from a notification, copying time,
 * account, ID, measures and picture and leaving every other member of the destination as it was.
 */
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class SteamDetectorConverter : ITypeConverter<NotificationEvent, ISteamDetectorEvent>
{
    public ISteamDetectorEvent Convert(
        NotificationEvent source, 
        ISteamDetectorEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Account = source.Account;
        destination.ID = source.ID;
        destination.Measures = source.Measures;
        destination.Picture = source.Picture;

        return destination;
    }
}
