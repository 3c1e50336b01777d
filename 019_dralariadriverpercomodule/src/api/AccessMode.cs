/*
 * Byte-sized access modes, numbered 0 to 3, for an access point.
 */
using dralaria.driver.perco.module.api.model.v2.service;
using System.Runtime.CompilerServices;

namespace dralaria.driver.perco.module.api;
public enum AccessMode : byte {
    Open = 0,
    Control = 1,
    Close = 2,
    Guard = 3,
}
