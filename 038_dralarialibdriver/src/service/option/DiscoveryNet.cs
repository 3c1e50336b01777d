/*
 * Discovery options: IPv4 subnets, each an address and mask kept as strings.
 */
namespace dralaria.lib.driver.service.option;

public class DiscoveryNet
{
    public SubnetAddress[] IPv4 { get; set; }
}

public class SubnetAddress
{
    public string Address { get; set; }
    public string Mask { get; set; }
}
