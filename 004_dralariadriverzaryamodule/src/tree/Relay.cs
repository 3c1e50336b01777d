/*
 * Output unit built on BaseIO, so its relay status codes map through BaseIO's table. It also
 * declares two relay string constants.
 */
using System;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.tree;

internal class Relay(string uid, string name, ISettings settings) : BaseIO(uid, name, RELAY, settings, dralaria.primitives.consts.UnitType.OUT) {
    public const string RELAY = "ZARYA_RELAY";

    public const string
        RELAY_OPEN = "relayOpen",
        RELAY_CLOSE = "relayClose";

    internal override int ZaryaType => throw new NotImplementedException();
}
