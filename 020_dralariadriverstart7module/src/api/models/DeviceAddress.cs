/*
 * A value record of one device's option, id, level, type, numbers, name and IP.
 */
using dralaria.driver.start7.module.transport.models;

namespace dralaria.driver.start7.module.api.models;


public record struct DeviceAddress(Int32 Option, Int32 Id, Int32 Level, Int32 Type, Int32 Num1, Int32 Num2, Int32 Num3, string Name, string Ip);
