/*
 * Lists three link kinds: person, access level and timezone.
 */
namespace dralaria.driver.rubezh_08.module.services.api.models;

public enum RubezhLinkType
{
    PersonLink,
    AccessLevelLink,
    TimezoneLink
}
