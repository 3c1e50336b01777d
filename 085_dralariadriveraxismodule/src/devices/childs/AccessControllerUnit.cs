/*
 * Controller unit that reads its Axis token and name from settings. An empty or absent axis_name
 * falls back to the constructor's name, and the chosen name then replaces the base Name.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.axis.module.devices.childs;

public class AccessControllerUnit : IxrarenUnit
{
    public string AxisToken { get; set; } = string.Empty;
    public string AxisName { get; set; } = string.Empty;

    public AccessControllerUnit(string uid, string internalType, string name, UnitType type, ISettings settings) :
        base(uid, internalType, name, type, settings)
    {
        AxisToken = settings.Get<string>("token", "");
        AxisName = settings.Get<string>("axis_name", "");
        if (AxisName == "")
        {
            AxisName = name;
        }
        Name = AxisName;

    }

}
