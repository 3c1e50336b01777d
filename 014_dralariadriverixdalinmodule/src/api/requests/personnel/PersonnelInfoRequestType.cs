/*
 * Names the ways personnel information can be requested, with EncodeNumber as the only one.
 */
namespace dralaria.driver.ixdalin.module.api.requests.personnel;

public enum PersonnelInfoRequestType
{
    EncodeNumber
}
