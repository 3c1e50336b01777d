/*
 * Describes a child device by address, model, serial and class; all are init-only except Active,
 * which stays settable.
 */
namespace dralaria.driver.integral.module.interfaces;

public interface ISsoiChild
{
    public string Address   { get; init; }
    public string Model     { get; init; }
    public string Serial    { get; init; }
    public bool   Active    { get; set; }
    public int    DeviceClass    { get; init; }
}
