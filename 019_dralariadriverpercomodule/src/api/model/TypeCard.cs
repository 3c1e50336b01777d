/*
 * Card format codes 0 to 2, plus an int-backed copy of AccessMode.
 */
namespace dralaria.driver.perco.module.api.model;
public enum TypeCard {
    Simple = 0x00,
    W26 = 0x01,
    Universal = 0x02
}

public enum AccessMode : int {
    Open = 0x00,
    Control = 0x01,
    Close = 0x02,
    Guard = 0x03,
}
