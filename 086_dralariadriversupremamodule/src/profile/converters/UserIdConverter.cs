/*
 * Turns an API user reference into a WSUserId with its id, name and photo flag, building it only
 * when no destination exists.
 */
using AutoMapper;
using dralaria.driver.suprema.module.api;

namespace dralaria.driver.suprema.module.profile.converters;

public class UserIdConverter : ITypeConverter<User_id7, WSUserId>
{
    public WSUserId Convert(User_id7 source, WSUserId destination, ResolutionContext context)
    {
        if (source == null)
            return null;
        if (source != null && destination == null)
        {
            return new WSUserId
            {
                UserId = source.User_id,
                Name = source.Name,
                PhotoExists = source.Photo_exists
            };
        }
        // Reached only with a non-null destination, which is returned without copying anything.
        return destination;
    }
}
