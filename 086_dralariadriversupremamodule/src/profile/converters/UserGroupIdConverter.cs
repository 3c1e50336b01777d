/*
 * Converts an API user group reference into a WSUserGroupId, copying id and name only when
 * AutoMapper supplies no destination.
 */
using AutoMapper;
using dralaria.driver.suprema.module.api;

namespace dralaria.driver.suprema.module.profile.converters;

public class UserGroupIdConverter : ITypeConverter<User_group_id7, WSUserGroupId>
{
    public WSUserGroupId Convert(User_group_id7 source, WSUserGroupId destination, ResolutionContext context)
    {
        // A null source gives null; a supplied destination comes back unmodified.
        if (source == null)
            return null;
        if (source != null && destination == null)
        {
            return new WSUserGroupId
            {
                Id = source.Id,
                Name = source.Name
            };
        }
        return destination;
    }
}
