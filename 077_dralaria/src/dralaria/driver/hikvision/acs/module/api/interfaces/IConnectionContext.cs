/*
 * Exposes what a session with one device carries: its SDK user id, serial, alarm channel and
 * abilities.
 */
using dralaria.driver.hikvision.acs.module.api.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary>
/// Connection context
/// </summary>
internal interface IConnectionContext
{
    int UserId { get; }
    string DeviceSerial { get; }
    int AlarmChannelId { get; }
    DeviceAbilityData DeviceAbilities { get;}
}
