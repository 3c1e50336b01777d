/*
 * Configuration for one instance: Sdn, Din, a name, a driver id and its root devices, which are
 * empty by default.
 */
using System.Collections.Generic;

namespace dralaria.driver.bastion3.module.api;

public class BastionInstanceConfig
{
    public int Sdn { get; set; }
    public int Din { get; set; }
    public string Name { get; set; }
    public List<BastionDeviceConfig> RootDevices { get; set; }
        = new();
    public int DriverId { get; set; }
}
