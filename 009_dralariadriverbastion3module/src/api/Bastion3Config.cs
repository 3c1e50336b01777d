/*
 * Top-level configuration holding the list of hosts, empty by default.
 */
using System.Collections.Generic;

namespace dralaria.driver.bastion3.module.api;

public class Bastion3Config
{
    public List<BastionHostConfig> Hosts { get; set; }
        = new List<BastionHostConfig>();
}
