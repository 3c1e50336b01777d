/*
 * Copies an API timezone's hour, half and sign flags into a new WSTimezone when AutoMapper
 * supplies no destination object.
 */
using AutoMapper;
using dralaria.driver.suprema.module.api;

namespace dralaria.driver.suprema.module.profile.converters;

public class TimezoneConverter : ITypeConverter<Timezone, WSTimezone>
{
    public WSTimezone Convert(Timezone source, WSTimezone destination, ResolutionContext context)
    {
        if (source == null)
            return null;
        if (source != null && destination == null)
        {
            return new WSTimezone
            {
                Half = source.Half,
                Hour = source.Hour,
                Negative = source.Negative,
            };
        }
        // An existing destination is returned as is, not updated from the source.
        return destination;
    }
}
