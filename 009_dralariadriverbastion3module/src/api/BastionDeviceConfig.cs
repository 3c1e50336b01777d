using System.Collections.Generic;

namespace dralaria.driver.bastion3.module.api;

/// <summary>
/// One device of a driver instance as the server lists it, with the devices whose parent it is.
/// </summary>
public class BastionDeviceConfig
{
    public int Sdn { get; set; }
    public int ParentSdn { get; set; }
    public string Name { get; set; }
    public int Type { get; set; }
    public int Address { get; set; }
    public bool IsActive { get; set; }
    public List<BastionDeviceConfig> Children { get; set; }
        = new();
}
