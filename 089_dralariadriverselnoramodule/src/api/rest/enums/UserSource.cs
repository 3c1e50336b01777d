/*
 * User origin kinds numbered 0 to 2; Local is the zero default.
 */
namespace dralaria.driver.selnora.module.api.rest.enums;

public enum UserSource
{
    Local,

    LDAP,

    Other
}//UserSource
