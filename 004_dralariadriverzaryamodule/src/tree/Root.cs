/*
 * Root unit built directly on IxrarenUnit from a parameter dictionary. Its constants are parameter
 * keys, some of which RootExtension and UnitExtension read.
 */
using System.Collections.Generic;
using dralaria.primitives.poco;

namespace dralaria.driver.zarya.module.tree;

internal class Root(string uid, string internalType, string name, dralaria.primitives.consts.UnitType type,
    IDictionary<string, object>? @params) : IxrarenUnit(uid, internalType, name, type, @params) {
    internal const string CONFIG_GUID_PRM = "config_guid";

    internal const string VERSION_PRM = "version";

    internal const string ADDRESS_PRM = "address";

    internal const string EVENT_PORT_PRM = "event_port";
}
