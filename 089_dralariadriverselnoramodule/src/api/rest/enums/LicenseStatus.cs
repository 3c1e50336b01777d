/*
 * License states with explicit values 0 to 3, so reordering keeps numbers.
 */
namespace dralaria.driver.selnora.module.api.rest.enums;

public enum LicenseStatus
{
    Expired = 0,

    Trial = 1,

    Licensed = 2,

    ExpiredGracePeriod = 3
}//LicenseStatus
