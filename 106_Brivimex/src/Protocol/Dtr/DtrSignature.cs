using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr
{
    /// <summary>
    /// Identifies a DTR reader on its USB bridge: the product id that picks its driver and the
    /// serial number the driver opens it by.
    /// </summary>
    public readonly record struct DtrSignature(
        [property: JsonProperty(PropertyName = "pid")] ushort PID,
        [property: JsonProperty(PropertyName = "serial")] string Serial);
}
