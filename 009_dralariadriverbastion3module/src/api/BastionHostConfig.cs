/*
 * Configuration for one host: a socket id, a name and its instances, empty by default.
 */
using System.Collections.Generic;

namespace dralaria.driver.bastion3.module.api;

public class BastionHostConfig
{
    public int SocketId { get; set; }
    public string Name { get; set; }
    public List<BastionInstanceConfig> Instances { get; set; }
        = new();
}
