/*
 * Detector unit on BaseIO, so its codes follow BaseIO's 20–23 mapping, and it has the same
 * ZaryaType value as Sensor.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.tree;

internal class LampSensor(string uid, string name, ISettings settings) : BaseIO(uid, name, LAMP_SENSOR, settings, dralaria.primitives.consts.UnitType.DETECTOR) {
    public const string LAMP_SENSOR = "ZARYA_LAMP_SENSOR";

    internal override int ZaryaType => 7;
}
