/*
 * ID point unit that reads its Axis token and name from settings. Unlike the sibling units, it
 * keeps an empty axis_name and leaves Name as it was passed to the base.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.axis.module.devices.childs;

public class IdpointUnit : IxrarenUnit
{
    public string AxisToken { get; set; } = string.Empty;
    public string AxisName { get; set; } = string.Empty;

    public IdpointUnit(string uid, string internalType, string name, UnitType type, ISettings settings) :
        base(uid, internalType, name, type, settings)
    {
        AxisToken = settings.Get<string>("token", "");
        AxisName = settings.Get<string>("axis_name", "");
    }
}
