/*
 * Entity pairing a device id with its last recorded event id.
 */
namespace dralaria.driver.norrinix.module.model;

public class SphinxDevice
{
    public string Id { get; set; }
    public int LastEventId { get; set; }
}
