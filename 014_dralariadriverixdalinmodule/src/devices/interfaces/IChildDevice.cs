/*
 * Combines the database identity of a child device and its event-information switch with its type,
 * address, connection flag and settings.
 */
using dralaria.driver.ixdalin.module.api.enums;
using System.Collections.Generic;

namespace dralaria.driver.ixdalin.module.devices.interfaces;

public interface IChildDevice : IDBChild, IAdditionalEventInfo
{
    /// <summary>
    /// Type is the only get-only member, so only the implementing class decides it.
    /// </summary>
    DeviceType Type { get; }
    int ID { get; set; }
    string IPAddress { get; set; }
    bool IsConnected { get; set; }
    string Uid { get; set; }
    IDictionary<string, object> Settings { get; set; }
}
