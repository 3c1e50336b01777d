using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Request to get device numerical parameters.
/// </summary>
/// <remarks>
/// <para>See <see cref="Body" /></para>
/// <![CDATA[Message: XBGetNumericalHWParams]]>
/// </remarks>
public class NumericalHWParamsBody : RequestBody
{
    /// <summary>
    /// Request to get device numerical parameters.
    /// </summary>
    [XmlElement]
    public NumericalHWParams GetNumericalHWParams;

    /// <summary>
    /// Requests parameters of every device; Devices is left null.
    /// </summary>
    public NumericalHWParamsBody()
    {
        GetNumericalHWParams = new()
        {
            ForAllDevices = true
        };
    }

    /// <summary>
    /// ForAllDevices false requires Devices, so exactly the given device is listed.
    /// </summary>
    public NumericalHWParamsBody(int devId)
    {
        GetNumericalHWParams = new()
        {
            ForAllDevices = false,
            Devices = [devId]
        };
    }

    /// <remarks>
    /// <![CDATA[Message: XBGetNumericalHWParams]]>
    /// </remarks>
    public class NumericalHWParams
    {
        [XmlArrayItem("ID")]
        public List<int> Devices;

        /// <summary>
        /// Request for all of the devices.
        /// 1 - for all devices.
        /// 0 - for some devices. In this case, <see cref="Devices" /> must exist.
        /// </summary>
        [XmlElement]
        public bool ForAllDevices;
    }
}
