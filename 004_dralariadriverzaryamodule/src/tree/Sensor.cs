using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.tree;

internal class Sensor(string uid, string name, ISettings settings) : BaseIO(uid, name, SENSOR, settings, dralaria.primitives.consts.UnitType.SENSOR) {
    public const string SENSOR = "ZARYA_SENSOR";

    internal override int ZaryaType => 7;
}
