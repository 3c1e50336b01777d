/*
 * One device with nested child devices, forming a tree; InternalType starts as Type but can be
 * changed separately.
 */
using System.Collections.Generic;

namespace dralaria.driver.rubezh_r3.module.models;

public record InternalDevice(string Guid, string ClassGuid, string Name, string Type, IReadOnlyCollection<InternalDevice> Devices)
{
    public string InternalType { get; set; } = Type;
}
