/*
 * Describes a device as a tree: its address, type string, free-form settings and nested child
 * devices, with each defaulting to empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.perco.module.services.api.models;

public class DeviceOutput
{
    public int Address { get; set; }
    public string DeviceType { get; set; } = "";
    public IDictionary<string, dynamic> Settings { get; set; } = new Dictionary<string, dynamic>();
    public IEnumerable<DeviceOutput> Children { get; set; } = Enumerable.Empty<DeviceOutput>();

}
