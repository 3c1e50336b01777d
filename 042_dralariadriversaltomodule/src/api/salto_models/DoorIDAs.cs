/*
 * Chooses whether a door is identified by name or external id.
 */
namespace dralaria.driver.salto.module.api.salto_models;

internal enum DoorIDAs
{
    DoorName = 0,
    ExtDoorID = 1
}
