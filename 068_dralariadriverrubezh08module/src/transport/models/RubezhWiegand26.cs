/*
 * Pairs a Wiegand-26 facility byte with its 16-bit card code.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

public record struct RubezhWiegand26(byte Facility, ushort Code);
