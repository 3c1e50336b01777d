using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.salto.module.units;

/// <summary>
/// Represents a smart card encoder/programmer device.
/// </summary>
internal class Encoder(string uid,
    string name,
    ISettings param) :
    IxrarenUnit(
        uid,
        consts.SaltoTypes.ENCODER,
        name,
        UnitType.Lock,
        param)
{
    /// <summary> Unique identifier of the encoder within the Salto server. </summary>
    public string EncoderId => Settings.Get("encoder_id", "");

    /// <summary>
    /// IP Address or hostname of the encoder.
    /// </summary>
    public string IpAddress => Settings.Get("encoder_ip", "");

    /// <summary> Device description </summary>
    public string Description => Settings.Get("encoder_description", "");
}
