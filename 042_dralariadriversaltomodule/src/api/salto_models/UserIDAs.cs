/*
 * Chooses whether a user is identified by name, external id or card serial number.
 */
namespace dralaria.driver.salto.module.api.salto_models;

internal enum UserIDAs
{
    UserName = 0,
    ExtUserID = 1,
    CardSerialNumber = 2
}
