/*
 * Panel and device units, each with a fixed internal type and unit kind plus the IPanel or IDevice
 * marker that the driver's command matching relies on.
 */
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.oblerex.module.units;

internal class PanelUnit(string uid, string name, ISettings settings)
    : IxrarenUnit(uid, DriverConsts.PANEL, name, UnitType.Controller, settings), IPanel;

internal class DeviceUnit(string uid, string name, ISettings settings)
    : IxrarenUnit(uid, DriverConsts.DEVICE, name, UnitType.Sensor, settings), IDevice;
